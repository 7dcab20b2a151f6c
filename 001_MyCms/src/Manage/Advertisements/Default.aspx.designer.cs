namespace MyCms.Manage.Advertisements
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.TextBox tbAd1;
        protected global::System.Web.UI.WebControls.TextBox tbAd2;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
