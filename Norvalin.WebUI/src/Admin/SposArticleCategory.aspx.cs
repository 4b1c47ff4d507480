/*
 * Lists article categories page by page, with an optional name filter, and deletes them. The
 * filter and the page number live only in the query string. Searching and changing page both
 * redirect to a new GET, and getData runs on that first load, so the list is always rebuilt from
 * the URL. GetTitleTag highlights the filter term inside a name for display.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.Model;
using Norvalin.BLL;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public partial class SposArticleCategory : Common.AdminPageBase
    {
        private string tag;
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            // Defaults to empty, so the later Trim calls never receive null.
            this.tag = Request.QueryString["t"] ?? "";
            if (!IsPostBack)
            {
                this.getData();
            }
        }

        private void getData()
        {
            int page = 1;
            try
            {
                // A missing or non-numeric page parameter leaves page at 1.
                page = int.Parse(Request.QueryString["page"]);
            }
            catch { }
            int count = 0;
            string strWhere = " 1=1 ";
            if (this.tag.Trim().Length > 0)
            {
                // Single quotes in the term are doubled before it goes into the LIKE pattern.
                strWhere += " And Name like '%" + this.tag.Replace("'", "''") + "%'";
                this.txtTag.Text = this.tag;
            }
            DataSet ds = BLL.Common.Common.GetdDataListByPage(
                "SposArticleCategory", "ID,ParentID,Name,SortID", "SortID", Pager1.PageSize, page, true, false, strWhere);
            // The second returned table holds the total record count in its Total column. If that
            // table has no row, the count stays 0.
            if (ds.Tables[1].Rows.Count > 0) count = (int)ds.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = count;
            lblCount.Text = count.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = page.ToString();
            this.ddlPage.Items.Clear();
            for (int i = 1; i <= Pager1.PageCount; i++)
            {
                this.ddlPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            try
            {
                // FindByValue returns null when page is outside 1..PageCount. The exception that
                // follows is swallowed, so the default selection stays.
                this.ddlPage.Items.FindByValue(page.ToString()).Selected = true;
            }
            catch { }
            this.rptData.DataSource = ds;
            this.rptData.DataBind();
        }

        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            Response.Redirect(Request.CurrentExecutionFilePath + "?page=" + this.ddlPage.SelectedValue + "&t=" + HttpUtility.UrlEncode(this.txtTag.Text));
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Leaves out page, so a new search always starts at page 1.
            Response.Redirect(Request.CurrentExecutionFilePath + "?t=" + HttpUtility.UrlEncode(this.txtTag.Text));
        }

        protected string GetTitleTag(string T)
        {
            if (this.tag.Trim().Length > 0)
            {
                // Replace is case-sensitive, so only occurrences in the exact same case get
                // wrapped.
                string State = T.Replace(this.tag.Trim(), "<font color='red'>" + HttpUtility.HtmlEncode(this.tag.Trim()) + "</font>");
                return State;
            }
            else
            {
                return T;
            }
        }

        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            int classID = 0;
            try
            {
                // The clicked button's CommandArgument carries the category id. An unparsable
                // value leaves 0, and nothing is deleted.
                classID = int.Parse(((LinkButton)sender).CommandArgument);
            }
            catch { }
            if (classID > 0)
            {
                try
                {
                    BLL.Article.SposArticleCategory.Delete(classID);
                    WebUtils.Alert(this.Page, "删除资讯分类成功！", false);
                    // Reloads the current page of the list so the deleted row no longer appears.
                    this.getData();
                }
                catch
                {
                    WebUtils.Alert(this.Page, "失败了，请重新操作！", false);
                }
            }
        }
    }
}
