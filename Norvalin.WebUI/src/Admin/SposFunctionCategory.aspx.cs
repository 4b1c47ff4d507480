/*
 * Pages through SposFunctionCategory rows, with an optional name filter, and deletes rows on
 * request. The "t" query value supplies the filter and "page" the page number. Searching or
 * picking a page redirects with a fresh query string instead of relying on postback state. The
 * repeater template calls GetTitleTag to mark the filter text inside each name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.Practices.EnterpriseLibrary.Caching;

using Norvalin.BLL;
using Norvalin.Model;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class SposFunctionCategory : AdminPageBase
    {
        /// <summary>
        /// Read from the query string on every request and used by getData and GetTitleTag.
        /// </summary>
        private String tag;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            tag = Request.QueryString["t"] ?? "";

            if (!IsPostBack)
            {
                getData();
            }
        }

        private void getData()
        {
            int pageIndex = 1;
            // The page defaults to 1 when the query value is missing or not a number.
            try { pageIndex = int.Parse(Request.QueryString["page"]); }
            catch { }

            int recordCount = 0;

            string strWhere = " 1=1 ";
            if (tag.Trim().Length > 0)
            {
                // Doubling single quotes keeps the filter inside its SQL string literal, so "it's"
                // becomes "it''s".
                strWhere += " And Name like '%" + tag.Replace("'", "''") + "%'";
                // Putting the filter back in the search box lets ddlPage's redirect keep it.
                txtTag.Text = tag;
            }

            DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage("SposFunctionCategory", "ID,ParentID,Name,SortID", "SortID", Pager1.PageSize, pageIndex, true, false, strWhere);
            // The total count is read from the second table's Total column, which must hold an
            // int.
            if (ds.Tables[1].Rows.Count > 0)
                recordCount = (int)ds.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = recordCount;

            lblCount.Text = recordCount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = pageIndex.ToString();

            ddlPage.Items.Clear();
            // One list entry per page; zero records give an empty list.
            for (int i = 1; i <= Pager1.PageCount; i++)
            {
                ddlPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            // A page number past the last page makes FindByValue return null; that exception is
            // ignored.
            try { ddlPage.Items.FindByValue(pageIndex.ToString()).Selected = true; }
            catch { }


            // Binding the DataSet uses its first table, which holds the current page's rows.
            rptData.DataSource = ds;
            rptData.DataBind();
        }

        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Response.Redirect(Request.CurrentExecutionFilePath + '?' + "page=" + ddlPage.SelectedValue + "&t=" + HttpUtility.UrlEncode(txtTag.Text));
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Leaving out the page value restarts the search at page 1.
            Response.Redirect(Request.CurrentExecutionFilePath + '?' + "t=" + HttpUtility.UrlEncode(txtTag.Text));
        }

        /// <summary>
        /// 词条块
        /// </summary>
        protected string GetTitleTag(string T)
        {
            if (tag.Trim().Length > 0)
            {
                // Wraps each case-sensitive match of the trimmed filter in red; for tag "tea",
                // "Green tea" becomes "Green <font color='red'>tea</font>".
                string arctitle = T.Replace(tag.Trim(), "<font color='red'>" + HttpUtility.HtmlEncode(tag.Trim()) + "</font>");
                return arctitle;
            }
            else
            {
                return T;
            }
        }

        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            int id = 0;
            // CommandArgument carries the row ID; when it can't be parsed, id stays 0 and no
            // delete happens.
            try { id = int.Parse((sender as LinkButton).CommandArgument); }
            catch { }

            if (id > 0)
            {
                try
                {
                    Norvalin.BLL.Spos.SposFunctionCategory.Delete(id);
                    WebUtils.Alert(Page, "删除食谱功能分类成功！", false);
                    // Reloads the list for the current query so the removed row no longer shows.
                    getData();
                }
                catch
                {
                    WebUtils.Alert(Page, "失败了，请重新操作！", false);
                }
            }
        }
    }
}
