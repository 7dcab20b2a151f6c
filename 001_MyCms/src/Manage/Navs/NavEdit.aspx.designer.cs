namespace MyCms.Manage.Navs
{
    public partial class NavEdit
    {
        protected global::System.Web.UI.WebControls.TextBox tbNavText;
        protected global::System.Web.UI.WebControls.TextBox tbNavUrl;
        protected global::System.Web.UI.WebControls.TextBox tbTarget;
        protected global::System.Web.UI.WebControls.TextBox tbSort;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
