// 替代件：CKEditor.NET 包在此不可得。这是一个多行文本框，Text 保存文章的 HTML。
using System.Web.UI.WebControls;

namespace CKEditor.NET
{
    public class CKEditorControl : TextBox
    {
        public CKEditorControl()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
