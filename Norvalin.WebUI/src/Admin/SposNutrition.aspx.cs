/*
 * Admin list of SposNutrition rows with name search and paging. The t and page query values drive
 * getData, which filters on Name, orders by SortID and binds one page plus count labels and a page
 * drop-down. Searching and paging redirect with new query values, so binding happens on a fresh
 * GET or after a delete.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.WebUI.Common;
using Norvalin.BLL.Common;
using Norvalin.BLL.Spos;
using Norvalin.Model;
namespace Norvalin.WebUI.Admin
{
    public class SposNutrition : AdminPageBase
    {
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
        /// <summary>
        /// Search text from the t query value, refreshed on every load and used by GetTitleTag
        /// during binding.
        /// </summary>
        private string tag;
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            tag = Request.QueryString["t"] == null ? "" : Request.QueryString["t"];

            if (!this.IsPostBack)
            {
                // Postbacks are not bound here; the search and page handlers redirect instead.
                getData();
            }
        }
        private void getData()
        {
            #region 分页
            int currentPageIndex = 1;//设置起始页
            // A missing or non-numeric page value falls back to 1.
            currentPageIndex = WebUtils.StrToInt(Request.QueryString["page"] == null ? "" : Request.QueryString["page"], 1);
            #endregion
            int totalCount = 0;//总数
            string strWhere = " 1=1 ";
            if (tag.Trim().Length > 0)
            {
                // This list searches the Name column. Single quotes are doubled to keep the tag
                // inside the SQL string literal.
                strWhere = strWhere + " And Name like '%" + tag.Replace("'", "''") + "%'";
                txtTag.Text = tag;
            }//组合搜索条件strWhere                                       

            // Ordered by SortID, and the second flag is passed as false, unlike the other admin
            // lists.
            DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage("SposNutrition", "ID,SposNutritionTypeID,Name,SortID", "SortID", Pager1.PageSize, currentPageIndex, true, false, strWhere);
            // The total comes from the second table and stays 0 when that table is empty.
            if (ds.Tables[1].Rows.Count > 0) totalCount = (int)ds.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = totalCount;
            lblCount.Text = totalCount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = currentPageIndex.ToString();
            ddlPage.Items.Clear();
            for (int i = 1; i <= Pager1.PageCount; i++)
            {
                ddlPage.Items.Add(new ListItem(i.ToString(), i.ToString()));
            }
            try
            {
                // A page value beyond PageCount makes FindByValue return null. The exception is
                // caught, leaving no item selected.
                ddlPage.Items.FindByValue(currentPageIndex.ToString()).Selected = true;
            }
            catch { }

            rptData.DataSource = ds;
            rptData.DataBind();
        }
        protected void ddlPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The search text is carried along, so the Name filter is kept across pages.
            Response.Redirect(Request.CurrentExecutionFilePath + "?page=" + ddlPage.SelectedValue + "&t=" + HttpUtility.UrlEncode(txtTag.Text));
        }
        /// <summary>
        /// 查询
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // No page value is passed, so a new search shows page 1.
            Response.Redirect(Request.CurrentExecutionFilePath + "?t=" + HttpUtility.UrlEncode(txtTag.Text));
        }
        /// <summary>
        /// ＊＊＊＊返回对应标记处理后的字符(修改红色)
        /// </summary>
        protected string GetTitleTag(string T)
        {
            if (tag.Trim().Length > 0)
            {
                // Case-sensitive ordinal replacement: with tag "Fe", "Fe" is highlighted but "fe"
                // is not.
                string temp = T.Replace(tag.Trim(), "<font color='red'>" + HttpUtility.HtmlEncode(tag.Trim()) + "</font>");
                return temp;
            }
            else
            {
                return T;
            }
        }
        protected void lbtnDelete_Click(object sender, EventArgs e)
        {
            int Id = 0;
            // A non-numeric CommandArgument becomes 0, and the delete is skipped.
            Id = WebUtils.StrToInt(((LinkButton)sender).CommandArgument, 0);
            if (Id > 0)
            {
                try
                {
                    Norvalin.BLL.Spos.SposNutrition.Delete(Id);
                    WebUtils.Alert(this.Page, "删除食谱营养素分类成功！", false);
                    // Rebinding is needed because Page_Load skips getData on postback.
                    getData();
                }
                catch 
                {
                    WebUtils.Alert(this.Page, "失败了，请重新操作！", false);
                }
            }
        }
    }
}
