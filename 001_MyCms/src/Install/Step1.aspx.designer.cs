namespace MyCms.Install
{
    public partial class Step1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox tbDBAddress;

        protected global::System.Web.UI.WebControls.TextBox tbDBName;

        protected global::System.Web.UI.WebControls.TextBox tbDBLoginID;

        protected global::System.Web.UI.WebControls.TextBox tbDBPassword;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Literal ltInfo;
    }
}
