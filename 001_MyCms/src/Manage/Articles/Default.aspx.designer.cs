namespace MyCms.Manage.Articles
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Repeater rpList;
    }
}
