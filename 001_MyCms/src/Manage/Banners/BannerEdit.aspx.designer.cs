namespace MyCms.Manage.Banners
{
    public partial class BannerEdit
    {
        protected global::System.Web.UI.WebControls.TextBox tbBannerName;
        protected global::System.Web.UI.WebControls.TextBox tbUrl;
        protected global::System.Web.UI.WebControls.TextBox tbTarget;
        protected global::System.Web.UI.WebControls.TextBox tbSort;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
