namespace MyCms.Manage.Banners
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Repeater rpBanners;
    }
}
