// 替代品：Xzq.WebLive.AspNetPager 分页控件（无注册源提供该控件）。
// 按 RecordCount 与 PageSize 算出页数，输出指向本页的页码链接，查询串中的 page 为页号，其余参数保留。
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Xzq.WebLive
{
    /// <summary>
    /// 分页控件
    /// </summary>
    public class AspNetPager : WebControl
    {
        public int PageSize
        {
            get { return (int)(ViewState["PageSize"] ?? 10); }
            set { ViewState["PageSize"] = value; }
        }

        /// <summary>
        /// 记录总数，回发后仍保留
        /// </summary>
        public int RecordCount
        {
            get { return (int)(ViewState["RecordCount"] ?? 0); }
            set { ViewState["RecordCount"] = value; }
        }

        public int PageCount
        {
            get { return PageSize > 0 ? (RecordCount + PageSize - 1) / PageSize : 0; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            int current;
            int.TryParse(Page.Request.QueryString["page"], out current);
            StringBuilder query = new StringBuilder();
            foreach (string key in Page.Request.QueryString.AllKeys)
            {
                if (key != null && key != "page")
                {
                    query.Append(HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(Page.Request.QueryString[key]) + "&");
                }
            }
            writer.Write("<div class=\"pager\">");
            for (int i = 1; i <= PageCount; i++)
            {
                if (i == Math.Max(current, 1))
                    writer.Write("<span>" + i + "</span> ");
                else
                    writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(Page.Request.Path + "?" + query + "page=" + i) + "\">" + i + "</a> ");
            }
            writer.Write("</div>");
        }
    }
}
