// 替代品：UNLV.IAP.WebControls.DropDownCheckList（无注册源提供该控件），此处为复选框列表。
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace UNLV.IAP.WebControls
{
    /// <summary>
    /// 可多选的复选框列表
    /// </summary>
    public class DropDownCheckList : CheckBoxList
    {
        /// <summary>
        /// 已选项的值，以 sep 连接
        /// </summary>
        public string SelectedValuesToString(string sep)
        {
            return Join(sep, true);
        }

        /// <summary>
        /// 已选项的文字，以 sep 连接
        /// </summary>
        public string SelectedLabelsToString(string sep)
        {
            return Join(sep, false);
        }

        /// <summary>
        /// 以逗号连接的已选值；赋值时选中其中列出的各项
        /// </summary>
        public override string Text
        {
            get { return SelectedValuesToString(","); }
            set
            {
                List<string> values = new List<string>((value ?? "").Split(','));
                foreach (ListItem item in Items)
                {
                    item.Selected = values.Contains(item.Value);
                }
            }
        }

        private string Join(string sep, bool byValue)
        {
            List<string> parts = new List<string>();
            foreach (ListItem item in Items)
            {
                if (item.Selected)
                {
                    parts.Add(byValue ? item.Value : item.Text);
                }
            }
            return String.Join(sep, parts.ToArray());
        }
    }
}
