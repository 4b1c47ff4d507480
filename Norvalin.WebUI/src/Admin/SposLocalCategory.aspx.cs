/*
 * Paged list of recipe region categories with a name filter and delete links. The filter text and
 * page number travel in the t and page query values. Search and page changes therefore redirect,
 * and getData rebuilds the list, the pager labels and the page dropdown from those values on the
 * next first load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Norvalin.BLL.Common;
using Norvalin.WebUI.Common;
using Norvalin.BLL;
using Norvalin.BLL.Spos;

namespace Norvalin.WebUI.Admin
{
    public partial class SposLocalCategory : AdminPageBase
    {
        private string tag = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();

            // Read on every request, postbacks included, because GetTitleTag and the re-bind after
            // a delete both use it.
            tag = Request.QueryString["t"] ?? "";
            if (!IsPostBack) {
                getData();
            }
        }

        #region 功能函数

        /// <summary>
        /// 获取数据
        /// </summary>
        private void getData()
        {
            int tPageIndex = 1;

            try {
                // A missing or non-numeric page value leaves page 1.
                tPageIndex = int.Parse(Request.QueryString["page"]);
            } catch {
            }

            int rowCount = 0;
            string tWhere = " 1=1 ";
            if (tag.Trim().Length > 0) {
                // Quotes are doubled so the name filter stays inside the SQL string literal.
                tWhere += " And Name like '%" + tag.Replace("'", "''") + "%'";
                txtTag.Text = tag;
            }

            DataSet ds = BLL.Common.Common.GetdDataListByPage("SposLocalCategory", "ID,ParentID,Name,SortID", "SortID", Pager1.PageSize, tPageIndex, true, false, tWhere);

            // The second result table carries the total row count in a Total column; no row means
            // 0. The pager uses this count to compute PageCount.
            if (ds.Tables[1].Rows.Count > 0) rowCount = (int)ds.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = rowCount;
            lblCount.Text = rowCount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = tPageIndex.ToString();

            ddlPage.Items.Clear();
            for (int j = 1; j <= Pager1.PageCount; j++) {
                ddlPage.Items.Add(new ListItem(j.ToString(), j.ToString()));
            }

            try {
                // FindByValue returns null when the requested page is beyond PageCount; the
                // resulting exception is swallowed, so no page is selected.
                ddlPage.Items.FindByValue(tPageIndex.ToString()).Selected = true;
            } catch {
            }

            rptData.DataSource = ds;
            rptData.DataBind();
        }

        /// <summary>
        /// 选择分页
        /// </summary>
        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Response.Redirect(Request.CurrentExecutionFilePath + "?page=" + ddlPage.SelectedValue + "&t=" + HttpUtility.UrlEncode(txtTag.Text));
        }

        /// <summary>
        /// 关键字查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Omitting page sends a new search back to page 1.
            Response.Redirect(Request.CurrentExecutionFilePath + "?t=" + HttpUtility.UrlEncode(txtTag.Text));
        }

        /// <summary>
        /// 设置关键字
        /// </summary>
        protected string GetTitleTag(string T)
        {
            if (tag.Trim().Length > 0) {
                // Every case-sensitive occurrence of the tag in T is wrapped in red; only the tag
                // itself is HTML-encoded.
                string rTitle = T.Replace(tag.Trim(), "<font color='red'>" + HttpUtility.HtmlEncode(tag.Trim()) + "</font>");
                return rTitle;
            } else {
                return T;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            int tUid = 0;
            try {
                // The row's ID comes from the button's CommandArgument; a value that does not
                // parse leaves 0, and nothing is deleted.
                tUid = int.Parse(((LinkButton)sender).CommandArgument);
            } catch {
            }

            if (tUid > 0) {
                try {
                    BLL.Spos.SposLocalCategory.Delete(tUid);
                    WebUtils.Alert(this.Page, "删除食谱地区分类成功！", false);
                    getData();
                } catch {
                    WebUtils.Alert(this.Page, "失败了，请重新操作！", false);
                }
            }
        }

        #endregion
    }
}
