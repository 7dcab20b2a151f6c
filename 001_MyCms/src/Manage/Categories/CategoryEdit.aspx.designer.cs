namespace MyCms.Manage.Categories
{
    public partial class CategoryEdit
    {
        protected global::System.Web.UI.WebControls.TextBox tbCategoryName;
        protected global::System.Web.UI.WebControls.TextBox tbDescription;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
