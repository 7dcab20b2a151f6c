namespace MyCms.Manage
{
    public partial class Notice
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
