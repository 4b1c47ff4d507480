/*
 * Paged admin list of SposOtherCategory rows with a name search and a delete button per row. The
 * search term comes from query value t and the page number from page. Searching and changing page
 * both redirect back with new query values, so getData runs only on a first load or after a
 * delete. getData fetches one page of rows plus a total count, then fills the pager, labels, page
 * dropdown and repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Norvalin.WebUI.Common;
using Norvalin.BLL.Spos;

namespace Norvalin.WebUI.Admin
{
    public partial class SposOtherCategory : AdminPageBase
    {
        /// <summary>
        /// Read on every request because GetTitleTag uses it while the repeater binds.
        /// </summary>
        private string tag;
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
            int iPage = 1;
            try
            {
                // A missing or non-numeric page value leaves iPage at 1.
                iPage = int.Parse(Request.QueryString["page"]);
            }
            catch { }

            int iRecord = 0;
            string strWhere = " 1=1 ";
            if (tag.Trim().Length > 0)
            {
                // Quotes are doubled so the term stays inside the SQL string literal, e.g. a'b
                // becomes a''b.
                strWhere = strWhere + " And Name like '%" + tag.Replace("'", "''") + "%'";
                txtTag.Text = tag;
            }
            System.Data.DataSet xData = Norvalin.BLL.Common.Common.GetdDataListByPage(
                "SposOtherCategory",
                "ID,ParentID,Name,SortID",
                "SortID",
                Pager1.PageSize,
                iPage,
                true,
                false,
                strWhere);
            // The second table carries the row total in a Total column; the first holds the page
            // rows that the repeater binds.
            if (xData.Tables[1].Rows.Count > 0)
                iRecord = (int)xData.Tables[1].Rows[0]["Total"];

            Pager1.RecordCount = iRecord;
            lblCount.Text = iRecord.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = iPage.ToString();

            ddlPage.Items.Clear();
            // One entry per page, with the current page preselected; a page number beyond the
            // count finds no item, and that exception is swallowed.
            for (int i = 1; i <= Pager1.PageCount; i++)
            {
                ddlPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            try
            {
                ddlPage.Items.FindByValue(iPage.ToString()).Selected = true;
            }
            catch
            { }
            rptData.DataSource = xData;
            rptData.DataBind();
        }

        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the search box along so the filter survives a page change.
            Response.Redirect(Request.CurrentExecutionFilePath + "?page=" + ddlPage.SelectedValue + "&t=" + HttpUtility.UrlEncode(txtTag.Text));
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.CurrentExecutionFilePath + "?t=" + HttpUtility.UrlEncode(txtTag.Text));
        }

        protected string GetTitleTag(string T)
        {

            if (tag.Trim().Length > 0)
            {
                // Wraps every case-sensitive occurrence of the term in red; only the inserted term
                // is HTML-encoded, and T is otherwise returned as given.
                string strtemp = T.Replace(tag.Trim(), "<font color='red'>" + HttpUtility.HtmlEncode(tag.Trim()) + "</font>");
                return strtemp;
            }
            else
            {
                return T;
            }
        }

        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            int iId = 0;
            try
            {
                // The row id comes from the button's CommandArgument; 0 or an unparsable value
                // skips the delete, and a successful delete rebinds the current page.
                iId = int.Parse(((LinkButton)sender).CommandArgument);
            }
            catch
            { }
            if (iId > 0)
            {
                try
                {
                    Norvalin.BLL.Spos.SposOtherCategory.Delete(iId);
                    Norvalin.WebUI.Common.WebUtils.Alert(this.Page, "删除食谱主分类成功！", false);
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
