/*
 * Lists stuff type rows one page at a time and deletes them. The page number lives only in the
 * query string. getData reads it, asks for that page plus a total count, and fills the repeater,
 * the counters and the page drop-down. Choosing a page redirects to a new URL instead of reusing
 * the posted view. A delete reloads the list through getData on the page number still in the URL.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    /// <summary>
    /// 食谱原料分类列表：分页、删除
    /// </summary>
    public class SposStuffType : Norvalin.WebUI.Common.AdminPageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Repeater rptData;
        protected Label lblCount, lblPageIndex, lblPageCount;
        protected Xzq.WebLive.AspNetPager Pager1;
        protected DropDownList ddlPage;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Keeps browsers from reusing a stored copy of the list, which could still show
            // deleted rows.
            Response.Cache.SetNoStore();
            // Postbacks skip this load, so lbtnDelete_Click calls getData itself after a change.
            if (!IsPostBack)
            {
                getData();
            }
        }

        private void getData()
        {
            // A missing or non-numeric page gives 1, so "?page=abc" shows page 1. Values such as 0
            // or a page past the end pass through unchanged.
            int xId = WebUtils.StrToInt(Request.QueryString["page"], 1);
            int RecordCount = 0;
            // The returned set has the page's rows in its first table, which the repeater binds
            // to. Its second table carries the total row count in a Total column.
            DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage("SposStuffType", "ID,ParentID,Name,SortID", "SortID", Pager1.PageSize, xId, true, false, "");
            // With no row in the count table, RecordCount stays 0. The cast needs Total to come
            // back as an int.
            if (ds.Tables[1].Rows.Count > 0) RecordCount = (int)ds.Tables[1].Rows[0]["Total"];
            // PageCount is derived from RecordCount, so RecordCount is set first. With 23 records
            // and 10 per page, PageCount is 3 and the drop-down gets 1 to 3.
            Pager1.RecordCount = RecordCount;
            lblCount.Text = RecordCount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = xId.ToString();
            ddlPage.Items.Clear();
            for (int i = 1; i <= Pager1.PageCount; i++)
            {
                ddlPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            try
            {
                // FindByValue gives null when xId is outside 1..PageCount, for example "?page=9"
                // with 3 pages or a table with no rows. The catch swallows the resulting exception
                // and leaves the default selection.
                ddlPage.Items.FindByValue(xId.ToString()).Selected = true;
            }
            catch { }
            rptData.DataSource = ds;
            rptData.DataBind();
        }

        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only page survives this redirect; any other query parameter is dropped.
            Response.Redirect(Request.CurrentExecutionFilePath + "?page=" + ddlPage.SelectedValue);
        }

        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            // A non-numeric CommandArgument gives 0, which skips the delete entirely.
            int xId = WebUtils.StrToInt((sender as LinkButton).CommandArgument, 0);
            if (xId > 0)
            {
                try
                {
                    Norvalin.BLL.Spos.SposStuffType.Delete(xId);
                    WebUtils.Alert(this.Page, "删除食谱原料分类成功！", false);
                    // An exception from either Delete or this reload lands in the catch and shows
                    // the failure alert.
                    getData();
                }
                catch { WebUtils.Alert(this.Page, "失败了，请重新操作！", false); }
            }
        }
    }
}
