namespace MyCms.Manage.Categories
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Repeater rpCategories;
    }
}
