namespace MyCms.Manage.Navs
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Repeater rpNavs;
    }
}
