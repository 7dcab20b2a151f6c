namespace MyCms.Manage.WebConfigs
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.TextBox tbSiteName;
        protected global::System.Web.UI.WebControls.TextBox tbMetaDescription;
        protected global::System.Web.UI.WebControls.TextBox tbMetaKeyword;
        protected global::System.Web.UI.WebControls.TextBox tbSiteAddress;
        protected global::System.Web.UI.WebControls.TextBox tbEmail;
        protected global::System.Web.UI.WebControls.TextBox tbNotice;
        protected global::System.Web.UI.WebControls.TextBox tbCopyRight;
        protected global::System.Web.UI.WebControls.CheckBox chkFlashOn;
        protected global::System.Web.UI.WebControls.CheckBox chkCommentAuto;
        protected global::System.Web.UI.WebControls.TextBox tbStatistic;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
