/*
 * Keeps the signed-in administrator in session state under "UserInfo". Login runs the typed
 * password through SecretHelper.Encrypt, finds a Users row matching both the login ID and that
 * value, and stores the entity only on a match. UserInfo and IsLogin read the entity back, and
 * Logout removes it. ChangePassword works on the database alone, so the session copy keeps its old
 * Password.
 */
using System.Linq;
using System.Web;
using Common;
using MyCms.Models;

namespace MyCms.BLL
{
    public class UserBll
    {
        /// <summary>
        /// 当前登录的管理员，保存在Session中
        /// </summary>
        public static User UserInfo
        {
            get
            {
                return HttpContext.Current.Session["UserInfo"] as User;
            }
        }

        public static bool IsLogin
        {
            get
            {
                return UserInfo != null;
            }
        }

        public static bool Login(string loginId, string password)
        {
            //数据库中保存的是密码的散列值
            password = SecretHelper.Encrypt(password);
            using (var db = new MyCmsEntities())
            {
                var user = db.Users.FirstOrDefault(u => u.LoginID == loginId && u.Password == password);
                if (user != null)
                {
                    HttpContext.Current.Session["UserInfo"] = user;
                }
                return user != null;
            }
        }

        public static void Logout()
        {
            HttpContext.Current.Session.Remove("UserInfo");
        }

        public static bool ChangePassword(int userId, string oldPassword, string newPassword)
        {
            oldPassword = SecretHelper.Encrypt(oldPassword);
            using (var db = new MyCmsEntities())
            {
                // A wrong old password or an unknown userId finds no row, so nothing is saved and
                // false is returned.
                var user = db.Users.FirstOrDefault(u => u.UserID == userId && u.Password == oldPassword);
                if (user != null)
                {
                    user.Password = SecretHelper.Encrypt(newPassword);
                    db.SaveChanges();
                }
                return user != null;
            }
        }
    }
}
