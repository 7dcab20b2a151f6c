/*
 * Installer step that writes the database connection settings. It reads the Install/webconfig.txt
 * template, fills the four placeholders with the trimmed form values, overwrites web.config with
 * the result and moves on to Step2. An empty template or any exception is reported in ltInfo, and
 * the page stays put.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MyCms.BLL;
using MyCms.Models;
using System.Text.RegularExpressions;
using System.IO;

namespace MyCms.Install
{
    public partial class Step1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            string dbaddress = tbDBAddress.Text.Trim();
            string dbname = tbDBName.Text.Trim();
            string dbloginid = tbDBLoginID.Text.Trim();
            string dbpassword = tbDBPassword.Text.Trim();
            string text = string.Empty;
            string rootPath = Server.MapPath("~/");
            try
            {
                using (FileStream fsRead = new FileStream(rootPath + "Install/webconfig.txt", FileMode.Open))
                {
                    using (StreamReader sr = new StreamReader(fsRead))
                    {
                        text = sr.ReadToEnd();
                        if (text != string.Empty)
                        {
                            // IgnoreCase lets the template spell the placeholders in any letter
                            // case.
                            Regex r = new Regex("{DBAddress}", RegexOptions.IgnoreCase);
                            // Each $ is doubled because Regex.Replace treats $ as a substitution
                            // marker; a password like p$& would otherwise be written as
                            // p{DBPassword}.
                            text = r.Replace(text, dbaddress.Replace("$", "$$"));
                            r = new Regex("{DBName}", RegexOptions.IgnoreCase);
                            text = r.Replace(text, dbname.Replace("$", "$$"));
                            r = new Regex("{DBLoginID}", RegexOptions.IgnoreCase);
                            text = r.Replace(text, dbloginid.Replace("$", "$$"));
                            r = new Regex("{DBPassword}", RegexOptions.IgnoreCase);
                            text = r.Replace(text, dbpassword.Replace("$", "$$"));
                        }
                        else
                        {
                            ltInfo.Text = "出错了！<br />配置文件模板读取失败，请检查文件完整性和目录是否具有读写权限！";
                            return;
                        }
                    }
                    // False overwrites the existing web.config instead of appending to it, and
                    // changing that file makes ASP.NET restart the application.
                    using (StreamWriter sw = new StreamWriter(rootPath + "web.config", false))
                    {
                        sw.Write(text);
                    }
                    Response.Redirect("Step2.aspx");
                }
            }
            catch (Exception ex)
            {
                ltInfo.Text = "出错了！<br />" + ex.Message;
            }
        }
    }
}
