/*
 * Entity for an administrator account; UserBll compares Password with SecretHelper.Encrypt of the
 * typed password, so rows must hold that form.
 */
namespace MyCms.Models
{
    public class User
    {
        public int UserID
        {
            get;
            set;
        }
        public string LoginID
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }
        public int Role
        {
            get;
            set;
        }
    }
}
