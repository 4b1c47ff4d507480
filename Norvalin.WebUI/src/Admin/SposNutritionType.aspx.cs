/*
 * Admin list of nutrition types with a name search and paging. The search term comes from the "t"
 * query value and the page from "page". The search button and page list redirect with those values
 * instead of rebinding, so getData always works from the URL. getData fetches one page plus a
 * total count, fills the pager labels and page list, and binds the repeater; GetTitleTag
 * highlights the term for the markup, and delete rebinds after removing a row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.BLL.Spos;
using Norvalin.Model.Spos;
using Norvalin.BLL.Common;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public class SposNutritionType : Norvalin.WebUI.Common.AdminPageBase
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox txtTag;
        protected Button btnSearch;
        protected Repeater rptData;
        protected Label lblCount, lblPageIndex, lblPageCount;
        protected Xzq.WebLive.AspNetPager Pager1;
        protected DropDownList ddlPage;
        /// <summary>
        /// Set on every request in Page_Load, before any handler runs, so getData and GetTitleTag
        /// also see it on postbacks.
        /// </summary>
        string tag = "";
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
            int xId = 1;
            try
            {
                // A missing or invalid page value keeps page 1.
                xId = int.Parse(Request.QueryString["page"]);
            }
            catch { }
            int RecordCount = 0;
            string WhereStr = " 1=1 ";
            if (tag.Trim().Length > 0)
            {
                // Doubling single quotes keeps the term inside the SQL string literal; for
                // example, a'b becomes a''b.
                WhereStr += " And Name like '%" + tag.Replace("'", "''") + "%'";
                txtTag.Text = tag;
            }

            DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage(
                      "SposNutritionType",
                      "ID,ParentID,Name,SortID",
                      "SortID",
                      Pager1.PageSize,
                      xId,
                      true,
                      false, WhereStr);
            // The second table carries the total row count in its Total column; if that table is
            // empty, the count stays 0.
            if (ds.Tables[1].Rows.Count > 0) RecordCount = (int)ds.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = RecordCount;
            lblCount.Text = RecordCount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = xId.ToString();
            ddlPage.Items.Clear();
            // PageCount is derived by the pager from the RecordCount just assigned and its
            // PageSize.
            for (int i = 1; i <= Pager1.PageCount; i++)
            {
                ddlPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            try
            {
                // When the page number is beyond the page count, FindByValue finds nothing, the
                // exception is swallowed, and no item is selected.
                ddlPage.Items.FindByValue(xId.ToString()).Selected = true;
            }
            catch { }
            rptData.DataSource = ds;
            rptData.DataBind();
        }

        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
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
                // Wraps each exact, case-sensitive occurrence of the trimmed term in red font
                // markup.
                string retStr = T.Replace(tag.Trim(), "<font color='red'>" + HttpUtility.HtmlEncode(tag.Trim()) + "</font>");
                return retStr;
            }
            else
            {
                return T;
            }
        }

        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            int xId = 0;
            try
            {
                // The clicked button's command argument carries the row id; if it cannot be read,
                // xId stays 0 and nothing is deleted.
                xId = int.Parse((sender as LinkButton).CommandArgument);
            }
            catch { }
            if (xId > 0)
            {
                try
                {
                    Norvalin.BLL.Spos.SposNutritionType.Delete(xId);
                    WebUtils.Alert(this.Page, "删除食谱营养素分类成功！", false);
                    // Rebinding reads the page and the search term from the query string again, so
                    // the view stays where it was.
                    getData();
                }
                catch { WebUtils.Alert(this.Page, "失败了，请重新操作！", false); }
            }
        }
    }
}
