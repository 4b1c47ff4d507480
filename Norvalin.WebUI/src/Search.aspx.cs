/*
 * Public recipe search page. The space-separated terms in the "t" query value become a WHERE
 * condition that matches recipe titles and, through tag records, recipe ids. That one condition
 * filters the paged main list and all three side lists. The protected helpers highlight the terms
 * in titles and format each row's picture URL and category names.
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
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Norvalin.BLL.Spos;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI
{
    public partial class Search : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The raw query values are HTML-encoded before being shown in labels and literals.
                lblPath.Text = HttpUtility.HtmlEncode(Request.QueryString["t"] ?? "");
                ltlcId.Text = HttpUtility.HtmlEncode(Request.QueryString["cid"] ?? "");
                ltllId.Text = HttpUtility.HtmlEncode(Request.QueryString["lid"] ?? "");
                ltlfId.Text = HttpUtility.HtmlEncode(Request.QueryString["fid"] ?? "");
                ltloId.Text = HttpUtility.HtmlEncode(Request.QueryString["oid"] ?? "");

                getData();
            }
        }


        /// <summary>
        /// 设置Html的Meta内容
        /// </summary>
        /// <param name="TleStr">标题字符串</param>
        private void setHtmlMeta(string TleStr)
        {
            WebUtils.AddMetaTag("Keywords", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Description", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Title", TleStr, this.Page, true);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        private void getData()
        {
            // " 1=1 " is a true condition that "And ..." clauses can follow, so an empty search
            // matches every recipe.
            string strSql = " 1=1 ";
            string SqlStr = Request.QueryString["t"] ?? "";
            setHtmlMeta(SqlStr + "-食谱搜索");

            #region Tag标签搜索
            // Splits on single spaces. The empty pieces left by repeated spaces are skipped below.
            string[] str = SqlStr.Split(' ');
            if (str.Length > 0)
            { 
              string TagSql=" 1=1 ";
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i].Trim().Length > 0)
                    { 
                        // Every term must appear in the title, with quotes doubled inside the SQL
                        // literal. "beef soup" gives " 1=1 And Title like '%beef%'And Title like
                        // '%soup%'".
                        strSql = strSql + "And Title like '%" + str[i].Trim().Replace("'", "''") + "%'";
                        // The tag condition likewise requires every term, but on TagName.
                        TagSql = TagSql +"And TagName like '%" + str[i].Trim().Replace("'", "''") + "%'";
                    }
                }
                // Each matching tag row contributes the recipe id held in SposID.
                List<Norvalin.Model.Spos.SposTag> ListSposTag = Norvalin.BLL.Spos.SposTag.GetModelList(TagSql);
                if (ListSposTag.Count > 0)
                {
                    string TagIDStr = "";
                    for (int i = 0; i < ListSposTag.Count; i++)
                    {
                        // Ids are joined with commas and the trailing comma is cut off below.
                        // Duplicate ids are kept.
                        TagIDStr = TagIDStr + ListSposTag[i].SposID.ToString() + ",";
                    }
                    if (TagIDStr.Length > 0)
                    {
                        TagIDStr = TagIDStr.Substring(0, TagIDStr.Length - 1);
                        // SQL binds AND tighter than OR. The result is therefore: all terms in the
                        // title, or an id found through tags, or a title containing the whole
                        // trimmed search text.
                        strSql = strSql + " Or (ID in (" + TagIDStr + ") Or Title like '%" + SqlStr.Trim().Replace("'", "''") + "%')";
                    }
                }
            }
            #endregion

            getListData(strSql);


            // The recent list is the only list on the page that ignores the search.
            rptRecently.DataSource = DataAgent.getRecentlydt();
            rptRecently.DataBind();

            #region 推荐菜式
            // The side lists reuse the search condition, so they only show recipes that match it.
            rptDJPH.DataSource = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ChkHot", 10, 1, true, true, strSql);
            rptDJPH.DataBind();

            #endregion

            #region 家常菜式排行
            rptLNPH.DataSource = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "BrowseHot", 10, 1, true, true, strSql);
            rptLNPH.DataBind();
            #endregion

            // Wrapping the condition in parentheses makes "IsTop=1" apply to both sides of the Or.
            rptTJ.DataSource = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 10, 1, true, true, "(" + strSql + ") And IsTop=1");
            rptTJ.DataBind();
        }


        private void getListData(string strSql)
        {
            int CurrentPage = 1;

            // A missing or non-numeric page value falls back to 1.
            CurrentPage = WebUtils.StrToInt(Request.QueryString["page"] ?? "", 1);
            int AllCount = 0;
            DataSet ds = BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,MakeMethods,CategoryName,LocalCategoryName,SposFunctionCategoryName,OtherCategoryName", "ID", Pager1.PageSize, CurrentPage, true, true, strSql);
            // The second result table carries the total row count in its "Total" column. With no
            // row, the count stays 0.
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
            // A blank path, or a file that does not exist where the path maps from this page,
            // gives the placeholder image. Either way the URL is prefixed with the SitePath app
            // setting.
            if (pU.Trim().Length > 0)
            {
                pUrl = pU.Trim();
                if (System.IO.File.Exists(Server.MapPath(pUrl)))
                    return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + pU.Trim();
                else
                    return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
            }
            else
                return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
        }

        protected string GetTagTitle(string StrT)
        {
            // The title and each term are both HTML-encoded before matching, so the added font
            // tags are the only raw markup. With the term "beef", "beef stew" becomes "<font
            // color=\"Red\">beef</font> stew". Replace is case-sensitive.
            string title = HttpUtility.HtmlEncode(StrT);
            string SqlStr = Request.QueryString["t"] ?? "";

            #region Tag标签搜索
            string[] str = SqlStr.Split(' ');
            for (int j= 0; j < str.Length; j++)
                {
                    if (str[j].Trim().Length > 0)
                    {
                        string term = HttpUtility.HtmlEncode(str[j].Trim());
                        title = title.Replace(term, "<font color=\"Red\">" + term + "</font>");
                    }
                }
            #endregion
            return title;
        }

        protected string setCategoryString(string CategoryName, string LocalCategoryName, string SposFunctionCategoryName, string OtherCategoryName)
        {
            string tn = "";
            // Each non-blank name is followed by a full-width comma. The last comma is then cut
            // off and the result wrapped in brackets with a trailing non-breaking space, so "Soup"
            // and "Sichuan" give "[Soup，Sichuan]&nbsp;". When all names are blank the result is
            // "".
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
