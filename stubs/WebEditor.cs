// 替代品：DotNetTextBox.WebEditor 富文本编辑器（无注册源提供该控件），此处为多行文本框。
using System.Web.UI.WebControls;

namespace DotNetTextBox
{
    /// <summary>
    /// 多行文本编辑框
    /// </summary>
    public class WebEditor : TextBox
    {
        public WebEditor()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
