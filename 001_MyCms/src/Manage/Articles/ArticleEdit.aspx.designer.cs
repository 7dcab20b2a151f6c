namespace MyCms.Manage.Articles
{
    public partial class ArticleEdit
    {
        protected global::System.Web.UI.WebControls.TextBox tbTitle;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategoryID;
        protected global::System.Web.UI.WebControls.TextBox tbKeywords;
        protected global::System.Web.UI.WebControls.TextBox tbDescription;
        protected global::CKEditor.NET.CKEditorControl ckeAContent;
        protected global::System.Web.UI.WebControls.CheckBox chkIsTop;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
