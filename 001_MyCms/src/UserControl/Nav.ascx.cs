/*
 * Binds the navigation entries returned by NavBll.Query to rpNav on the first request only.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MyCms.BLL;
using MyCms.Models;

namespace MyCms.UserControl
{
    public class Nav : System.Web.UI.UserControl
    {
        protected Repeater rpNav;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                List<Models.Nav> navs = navBll.Query();
                rpNav.DataSource = navs;
                rpNav.DataBind();
            }
        }
        /// <summary>
        /// Field initializers run at construction, so navBll exists before Page_Load uses it even
        /// though it is declared below.
        /// </summary>
        NavBll navBll = new NavBll();
    }
}
