namespace MyCms.Manage
{
    public partial class Head
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
