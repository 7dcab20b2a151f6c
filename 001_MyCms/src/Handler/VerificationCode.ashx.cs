/*
 * Creates a four-character verification code, keeps it in the session under VerificationCode for
 * the comment handler, and returns it drawn on a 121×40 PNG image.
 */
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace MyCms.Handler
{
    /// <summary>
    /// VerificationCode 的摘要说明
    /// </summary>
    public class VerificationCode : IHttpHandler, IRequiresSessionState
    {

        public void ProcessRequest(HttpContext context)
        {
            int codeLength = 4;
            //可选验证码字符串
            char[] charResult = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

            StringBuilder resultStr = new StringBuilder();
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[codeLength];
                rng.GetBytes(buffer);
                for (int i = 0; i < codeLength; i++)
                {
                    // Each random byte picks a character by remainder: byte 200 gives 200 % 36 =
                    // 20, which is K.
                    resultStr.Append(charResult[buffer[i] % charResult.Length]);
                }
            }
            // The code is stored before any drawing starts, so a failure while drawing still
            // replaces any earlier session code.
            string code = resultStr.ToString();
            //保存到session中
            context.Session["VerificationCode"] = code;
            //获取验证码
            using (Bitmap bmp = new Bitmap(121, 40))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (Brush textBrush = new SolidBrush(Color.FromArgb(79, 137, 205)))
                using (Font font = new Font("MS Sans Serif", 26, FontStyle.Strikeout, GraphicsUnit.Pixel))
                {
                    g.Clear(Color.FromArgb(197, 227, 240));
                    g.DrawString(code, font, textBrush, new Point(18,6));
                }
                // The image goes to a MemoryStream first because GDI+ needs a seekable stream to
                // save a PNG, and the response output stream is not seekable.
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    context.Response.ContentType = "image/png";
                    ms.WriteTo(context.Response.OutputStream);
                }
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
