/*
 * Admin master page holding MapTitle, a title string that content pages set through their typed
 * Master property in their own Page_Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MyCms.Manage.Master
{
    public partial class AdminMP : System.Web.UI.MasterPage
    {
        public string MapTitle
        {
            get;
            set;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
