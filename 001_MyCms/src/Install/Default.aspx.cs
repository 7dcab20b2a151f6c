/*
 * Welcome page of the installer; its only action redirects to Step1, which writes the database
 * settings.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MyCms.BLL;
using MyCms.Models;

namespace MyCms.Install
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnBegin_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Install/Step1.aspx");
        }
    }
}
