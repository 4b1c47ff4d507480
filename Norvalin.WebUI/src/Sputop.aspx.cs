/*
 * Public recipe ranking page that shares the search page's layout and row helpers. Its condition
 * is fixed at " 1=1 ", so every recipe is listed. The paged main list passes "ChkHot" where the
 * search page passes "ID". The three side lists and the recent list are filled the same way as on
 * the search page.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.BLL.Spos;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI
{
    public partial class sputop : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getData();
            }
        }

        /// <summary>
        /// 设置Html的Meta内容
        /// </summary>
        /// <param name="TleStr">标题字符串</param>
        private void setHtmlMeta(string TleStr)
        {
            WebUtils.AddMetaTag("Keywords", TleStr, this.Page,true);
            WebUtils.AddMetaTag("Description", TleStr, this.Page,true);
            WebUtils.AddMetaTag("Title", TleStr, this.Page,true);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        private void getData()
        {
            // With no filter, " 1=1 " selects every recipe and still lets "And IsTop=1" be
            // appended below.
            string strSql = " 1=1 ";
            setHtmlMeta("食谱排行");
            lblPath.Text = "食谱排行";

            getListData(strSql);

            // The recent list takes no condition.
            rptRecently.DataSource = DataAgent.getRecentlydt();
            rptRecently.DataBind();
            #region 推荐菜式
            rptDJPH.DataSource = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ChkHot", 10, 1, true, true, strSql);
            rptDJPH.DataBind();

            #endregion

            #region 家常菜式排行
            rptLNPH.DataSource = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "BrowseHot", 10, 1, true, true, strSql);
            rptLNPH.DataBind();
            #endregion
            // No parentheses are needed here because the base condition contains no Or.
            rptTJ.DataSource = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 10, 1, true, true, strSql + " And IsTop=1");
            rptTJ.DataBind();
        }


        private void getListData(string strSql)
        {
            int CurrentPage = 1;

            // A missing or non-numeric page value falls back to 1.
            CurrentPage = WebUtils.StrToInt(Request.QueryString["page"] ?? "", 1);
            int AllCount = 0;
            // Same call as the search page's main list, except that "ChkHot" takes the place of
            // "ID".
            DataSet ds = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,MakeMethods,CategoryName,LocalCategoryName,SposFunctionCategoryName,OtherCategoryName", "ChkHot", Pager1.PageSize, CurrentPage, true, true, strSql);
            // The second result table carries the total in "Total". With no row, the count stays
            // 0.
            if (ds.Tables[1].Rows.Count > 0) AllCount = (int)ds.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = AllCount;
            lblCount.Text = AllCount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = CurrentPage.ToString();
            rptListData.DataSource = ds;
            rptListData.DataBind();
        }

        protected string GetPicUrl(string pU)
        {
            string pUrl;
            if (pU.Trim().Length > 0)
            {
                pUrl = pU.Trim();
                // The existence check joins the stored path to the physical folder of "./" by
                // plain string concatenation. The search page instead maps the path itself. Blank
                // or missing files give the placeholder, and both results carry the SitePath
                // prefix.
                if (System.IO.File.Exists(Server.MapPath("./")+pUrl))
                    return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + pU.Trim();
                else
                    return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
            }
            else
                return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
        }

        protected string setCategoryString(string CategoryName, string LocalCategoryName, string SposFunctionCategoryName, string OtherCategoryName)
        {
            // Joins the non-blank names with full-width commas, cuts the last comma and wraps the
            // rest in brackets with a non-breaking space. "Soup" and "Sichuan" give
            // "[Soup，Sichuan]&nbsp;", and all-blank input gives "".
            string tn = "";
            if (CategoryName.Trim().Length > 0)
                tn = tn + CategoryName + "，";

            if (LocalCategoryName.Trim().Length > 0)
                tn = tn + LocalCategoryName + "，";

            if (SposFunctionCategoryName.Trim().Length > 0)
                tn = tn + SposFunctionCategoryName + "，";

            if (OtherCategoryName.Trim().Length > 0)
                tn = tn + OtherCategoryName + "，";

            if (tn.Trim().Length > 0)
                tn = "[" + tn.Substring(0, tn.Length - 1) + "]&nbsp;";

            return tn;
        }
    }
}
