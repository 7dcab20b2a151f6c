namespace MyCms
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phFlash;

        protected global::System.Web.UI.WebControls.Repeater rpNews;

        protected global::System.Web.UI.WebControls.PlaceHolder phFlashJs;
    }
}
