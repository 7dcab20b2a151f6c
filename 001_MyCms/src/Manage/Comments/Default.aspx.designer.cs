namespace MyCms.Manage.Comments
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Repeater rpComments;
    }
}
