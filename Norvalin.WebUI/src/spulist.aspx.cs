/*
 * Public recipe catalogue. The cid, lid, fid and oid query values are copied into literals on the
 * first load, and getData turns the first one that applies into a category filter, a path label
 * and page meta tags. The same filter then feeds the paged main list in getListData and three
 * top-10 side lists, while the recent list is not filtered. GetPicUrl and setCategoryString format
 * each row during binding.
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
using Norvalin.WebUI.Common;
using Norvalin.BLL.Common;
using Norvalin.BLL.Spos;
using Norvalin.Model;
/// <summary>
/// 食谱目录
/// </summary>
namespace Norvalin.WebUI
{
    public class spulist : System.Web.UI.Page
    {
        protected Repeater rptRecently;
        protected Repeater rptTJ;
        protected Repeater rptDJPH;
        protected Repeater rptLNPH;
        protected Label lblPath;
        protected Literal ltlcId;
        protected Literal ltllId;
        protected Literal ltlfId;
        protected Literal ltloId;
        protected Repeater rptListData;
        protected Label lblCount;
        protected Label lblPageIndex;
        protected Label lblPageCount;
        protected Xzq.WebLive.AspNetPager Pager1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The raw query values are kept in literals, which getData parses again with
                // StrToInt.
                ltlcId.Text = Request.QueryString["cid"] == null ? "" : Request.QueryString["cid"];
                ltllId.Text = Request.QueryString["lid"] == null ? "" : Request.QueryString["lid"];
                ltlfId.Text = Request.QueryString["fid"] == null ? "" : Request.QueryString["fid"];
                ltloId.Text = Request.QueryString["oid"] == null ? "" : Request.QueryString["oid"];

                getData();
            }
        }
        /// <summary>
        /// Writes the same text into the Keywords, Description and Title meta tags.
        /// </summary>
        private void setHtmlMeta(string TleStr)
        {
            WebUtils.AddMetaTag("Keywords", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Description", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Title", TleStr, this.Page, true);
        }

        private void getData()
        {
            // Default meta text, overwritten below when a category filter applies.
            setHtmlMeta("最近更新");
            string strSql = " 1=1 ";
            string Temp;
            // Only one filter applies, checked in this order: cid above 0, then lid of 0 or more,
            // then fid above 0, then oid above 0. With no valid value, all recipes are listed.
            if (WebUtils.StrToInt(ltlcId.Text, 0) > 0)
            {
                //分类
                Temp = "";
                try
                {
                    // A failed lookup, including a missing category, leaves Temp empty, so the
                    // meta tags and path are blank.
                    Temp = SposCategory.GetModel(WebUtils.StrToInt(ltlcId.Text, 0)).Name;
                }
                catch { }
                setHtmlMeta(Temp);
                lblPath.Text = Temp;
                // The ID is matched between commas. For cid=7 the pattern '%,7,%' matches
                // ",3,7,12," but not ",17,". Because the value goes through StrToInt, only digits
                // enter the SQL.
                strSql = strSql + " And CategoryIDs like '%," + WebUtils.StrToInt(ltlcId.Text, 0) + ",%'";
            }
            else
                if (WebUtils.StrToInt(ltllId.Text, -1) >= 0)//以 0是排除空值
                {
                    //地方菜
                    Temp = "";
                    // lid=0 is accepted because a missing lid parses as -1 above. It selects every
                    // recipe with any local category, under a fixed label.
                    if (ltllId.Text == "0") Temp = "地方美食";
                    else
                    {
                        try
                        {
                            Temp = SposLocalCategory.GetModel(WebUtils.StrToInt(ltllId.Text, 0)).Name;
                        }
                        catch { }
                    }
                    setHtmlMeta(Temp);
                    lblPath.Text = Temp;
                    // For lid=0, any non-empty LocalCategoryIDs qualifies.
                    if (ltllId.Text == "0") strSql += " And LocalCategoryIDs<>''";
                    else
                        strSql = strSql + " And LocalCategoryIDs like '%," + WebUtils.StrToInt(ltllId.Text, 0) + ",%'";
                }
                else
                    if (WebUtils.StrToInt(ltlfId.Text, 0) > 0)
                    {
                        //功能分类
                        Temp = "";
                        try
                        {
                            Temp = SposFunctionCategory.GetModel(WebUtils.StrToInt(ltlfId.Text, 0)).Name;
                        }
                        catch { }
                        setHtmlMeta(Temp);
                        lblPath.Text = Temp;
                        strSql = strSql + " And SposFunctionCategoryIDs like '%," + WebUtils.StrToInt(ltlfId.Text, 0) + ",%'";
                    }
                    else
                        if (WebUtils.StrToInt(ltloId.Text, 0) > 0)
                        {
                            //其它分类
                            Temp = "";
                            try
                            {
                                Temp = SposOtherCategory.GetModel(WebUtils.StrToInt(ltloId.Text, 0)).Name;
                            }
                            catch { }
                            setHtmlMeta(Temp);
                            lblPath.Text = Temp;
                            strSql = strSql + " And OtherCategoryIDs like '%," + WebUtils.StrToInt(ltloId.Text, 0) + ",%'";
                        }

            // The main paged list uses the same filter as the side lists below.
            getListData(strSql);

            // The recent list comes from DataAgent.getRecentlydt and ignores the category filter.
            rptRecently.DataSource = DataAgent.getRecentlydt();
            rptRecently.DataBind();
            //单周热门
            rptDJPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ChkHot", 10, 1, true, true, strSql);
            // This and the next two lists reuse strSql, so they follow the chosen category. Each
            // takes 10 rows of page 1, ordered by ChkHot, BrowseHot and ID in turn, and the last
            // is limited to IsTop=1.
            rptDJPH.DataBind();
            //历年热门
            rptLNPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "BrowseHot", 10, 1, true, true, strSql);
            rptLNPH.DataBind();
            //近期推荐
            rptTJ.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 10, 1, true, true, strSql + " And IsTop=1");
            rptTJ.DataBind();

        }
        private void getListData(string strSql)
        {
            #region 分页
            int currentPageIndex = 1;//设置起始页
            // A missing or non-numeric page value falls back to 1.
            currentPageIndex = WebUtils.StrToInt(Request.QueryString["page"] == null ? "" : Request.QueryString["page"], 1);
            #endregion
            int totalCount = 0;//总数

            DataSet dt = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,MakeMethods,CategoryName,LocalCategoryName,SposFunctionCategoryName,OtherCategoryName", "ID", Pager1.PageSize, currentPageIndex, true, true, strSql);
            // The total comes from the second table and stays 0 when that table is empty. Unlike
            // the admin lists, no page drop-down is filled.
            if (dt.Tables[1].Rows.Count > 0) totalCount = (int)dt.Tables[1].Rows[0]["Total"];
            Pager1.RecordCount = totalCount;
            lblCount.Text = totalCount.ToString();
            lblPageCount.Text = Pager1.PageCount.ToString();
            lblPageIndex.Text = currentPageIndex.ToString();
            rptListData.DataSource = dt;
            rptListData.DataBind();
        }

        /// <summary>
        /// ＊＊＊＊返回图片地址，默认--images/nopic.jpg
        /// </summary>
        protected string GetPicUrl(string pU)
        {
            if (pU.Trim().Length > 0)
            {
                //先判断图片是否存在
                string Temp = pU.Trim();
                // The stored path is checked relative to the current page's directory on disk. If
                // it exists, the returned URL is built from the SitePath app setting instead.
                if (System.IO.File.Exists(Server.MapPath("./") + Temp))
                    return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + pU.Trim();
                else
                    return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
            }
            else return System.Configuration.ConfigurationManager.AppSettings["SitePath"] + "images/nopic.jpg";
        }
        protected string setCategoryString(string CategoryName, string LocalCategoryName, string SposFunctionCategoryName, string OtherCategoryName)
        {
            string tempStr = "";
            if (CategoryName.Trim().Length > 0) tempStr = tempStr + CategoryName + "，";
            if (LocalCategoryName.Trim().Length > 0) tempStr = tempStr + LocalCategoryName + "，";
            if (SposFunctionCategoryName.Trim().Length > 0) tempStr = tempStr + SposFunctionCategoryName + "，";
            if (OtherCategoryName.Trim().Length > 0) tempStr = tempStr + OtherCategoryName + "，";
            // Non-blank names are joined with full-width commas and wrapped in brackets plus a
            // non-breaking space. ("A", "", "C", "") gives "[A，C]&nbsp;", and all blanks give "".
            if (tempStr.Trim().Length > 0) tempStr = "[" + tempStr.Substring(0, tempStr.Length - 1) + "]&nbsp;";

            return tempStr;
        }
    }
}
