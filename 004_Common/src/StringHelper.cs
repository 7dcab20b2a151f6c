/*
 * Measures text width, counting multi-byte characters as two.
 */
using System.Text;

namespace Common
{
    public class StringHelper
    {
        public static int GetTextLength(string Text)
        {
            int nums=0;
            //检查每个字符的字节数，并计算总长度
            for (int i = 0; i < Text.Length; i++)
            {
                // Each char is encoded alone with the default code page, and any multi-byte result
                // counts 2, so "ab" plus one such char gives 4.
                byte[] byteString = Encoding.Default.GetBytes(Text.Substring(i, 1));
                //判断如果该字符字节数大于1，就是汉字
                if (byteString.Length > 1)
                {
                    nums = nums + 2;//汉字加2
                }
                else
                {
                    nums = nums + 1;//字母加1
                }

            }
            return nums;
        }
    }
}
