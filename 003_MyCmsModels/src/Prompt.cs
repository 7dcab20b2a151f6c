/*
 * Keeps a login-timeout message in a static field that any code can reassign.
 */
namespace MyCms.Models
{
    public class Prompt
    {
        public static string TimeOut = "登陆超时，请按F5刷新后重新登陆。";
    }
}
