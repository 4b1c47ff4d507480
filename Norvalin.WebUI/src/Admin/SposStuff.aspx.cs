/*
 * Admin list of SposStuff rows with a name search, paging and a delete link on each row. Page_Load
 * reads the search term from query key t on every request, and getData builds the filter, fetches
 * one page, fills the count labels and page dropdown, and binds the repeater. Search and page
 * changes redirect back here with t and page in the query string, so each view is rebuilt from the
 * URL on a fresh GET.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public class SposStuff : Norvalin.WebUI.Common.AdminPageBase
    {
        /// <summary>
        /// Search term, empty when t is absent; it is set in Page_Load before any event handler
        /// runs, so getData and GetTitleTag see it on delete postbacks too.
        /// </summary>
        string tag;
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox txtTag;
        protected Button btnSearch;
        protected Repeater rptData;
        protected Label lblCount;
        protected Label lblPageIndex;
        protected Label lblPageCount;
        protected Xzq.WebLive.AspNetPager Pager1;
        protected DropDownList ddlPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            tag = Request.QueryString["t"] == null ? "" : Request.QueryString["t"];
            if (!IsPostBack)
            {
                getData();
            }
        }
        private void getData()
        {
            int iPage = 1;
            iPage = Norvalin.WebUI.Common.WebUtils.StrToInt(Request.QueryString["page"] == null ? "" : Request.QueryString["page"], 1);
            int icount = 0;

            // This always-true seed lets the name condition be appended with a leading And.
            string strWhere = " 1=1 ";
            if (tag.Trim().Length > 0)
            {
                // Doubling single quotes keeps the term inside the SQL literal, e.g. O'Neil
                // becomes O''Neil. The box is refilled so that a later page change carries the
                // term along.
                strWhere += " And Name like '%" + tag.Replace("'", "''") + "%'";
                txtTag.Text = tag;
            }
            DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage("SposStuff", "ID,SposStuffTypeID,Name,SortID", "SortID", Pager1.PageSize, iPage, true, false, strWhere);
            // The second table carries the total row count, and the repeater binds the first
            // table.
            if (ds.Tables[1].Rows.Count > 0)
                icount = (int)ds.Tables[1].Rows[0]["Total"];

            Pager1.RecordCount = icount;

            lblCount.Text = icount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = iPage.ToString();
            ddlPage.Items.Clear();
            for (int i = 1; i <= Pager1.PageCount; i++)
            {
                ddlPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            // FindByValue returns null when the requested page is past the last one, e.g. page=9
            // with 3 pages; the exception is swallowed and no item is marked selected.
            try
            {
                ddlPage.Items.FindByValue(iPage.ToString()).Selected = true;
            }
            catch
            { }

            rptData.DataSource = ds;
            rptData.DataBind();
        }

        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Response.Redirect(Request.CurrentExecutionFilePath + "?page=" + ddlPage.SelectedValue + "&t=" + HttpUtility.UrlEncode(txtTag.Text));
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The page key is dropped, so a new search restarts the paging.
            Response.Redirect(Request.CurrentExecutionFilePath + "?t=" + HttpUtility.UrlEncode(txtTag.Text));
        }
        /// <summary>
        /// 查找高亮显示
        /// </summary>
        protected string GetTitleTag(string T)
        {
            if (tag.Trim().Length > 0)
            {
                // Each case-sensitive occurrence of the trimmed term is wrapped; e.g. tag egg on
                // egg roll gives <font color='red'>egg</font> roll.
                string reStr = T.Replace(tag.Trim(), "<font color='red'>" + HttpUtility.HtmlEncode(tag.Trim()) + "</font>");
                return reStr;
            }
            else
                return T;
        }

        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            int xId = 0;
            xId = WebUtils.StrToInt(((LinkButton)sender).CommandArgument, 0);
            if (xId > 0)
            {
                try
                {
                    Norvalin.BLL.Spos.SposStuff.Delete(xId);

                    Norvalin.WebUI.Common.WebUtils.Alert(this.Page, "删除食谱营养素分类成功！", false);

                    // Postbacks skip getData in Page_Load, so the list is rebound here to drop the
                    // deleted row; on failure it is left as it was.
                    getData();
                }
                catch
                {
                    Norvalin.WebUI.Common.WebUtils.Alert(this.Page, "失败了，请重新操作！", false);
                }
            }

        }
    }
}
