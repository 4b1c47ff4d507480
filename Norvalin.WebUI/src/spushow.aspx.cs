/*
 * Public detail page for one Spos record, chosen by the id query value. On the first GET, getData
 * fills the side lists. getModel then loads the record, renders its fields into Literals and
 * builds the keyword and description meta tags. It also updates three view trackers: the recently
 * viewed cookie, a ChkHot count limited to once per record and address by a second cookie, and a
 * BrowseHot count raised on every such load. Postbacks and invalid ids render nothing from the
 * record.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using Norvalin.Model;
using Norvalin.BLL;
using Norvalin.WebUI.Common;
using System.Web.UI.WebControls;
using System.Configuration;

namespace Norvalin.WebUI
{
    public partial class spushow : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing, invalid or non-positive id skips all loading.
            int classID = Common.WebUtils.StrToInt(Request.QueryString["id"] ?? "", 0);
            if (classID > 0)
            {
                if (!IsPostBack)
                {
                    getData();
                    getModel(classID);
                }
            }
        }

        private void setHtmlMeta(string TleStr, string keyw, string desp)
        {
            Common.WebUtils.AddMetaTag("Keywords", keyw, this.Page, true);
            Common.WebUtils.AddMetaTag("Description", desp, this.Page, false);
            Common.WebUtils.AddMetaTag("Title", TleStr, this.Page, true);
        }

        private void getData()
        {
            string strWhere = " 1=1 ";
            // The side lists are narrowed to one category only when ltlcId's text parses to a
            // positive number. This class never sets that text itself.
            if (Common.WebUtils.StrToInt(ltlcId.Text, 0) > 0)
            {
                string pathStr = "";
                try
                {
                    // A missing category, or any error during the lookup, leaves the path label
                    // empty.
                    pathStr = Norvalin.BLL.Spos.SposCategory.GetModel(Common.WebUtils.StrToInt(ltlcId.Text, 0)).Name;
                }
                catch { }
                lblPath.Text = pathStr;
                strWhere += " And CategoryIDs='" + ltlcId.Text + "'";
            }
            this.rptRecently.DataSource = Common.DataAgent.getRecentlydt();
            this.rptRecently.DataBind();

            // Each of the three lists takes the first 10 rows: ordered by ChkHot, by BrowseHot,
            // and, for records with IsTop=1, by ID.
            this.rptDJPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ChkHot", 10, 1, true, true, strWhere);
            this.rptDJPH.DataBind();
            this.rptLNPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "BrowseHot", 10, 1, true, true, strWhere);
            this.rptLNPH.DataBind();
            this.rptTJ.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 10, 1, true, true, strWhere + " And IsTop=1");
            this.rptTJ.DataBind();
        }

        private void getModel(int xId)
        {
            Norvalin.Model.Spos.Spos dataInfo = Norvalin.BLL.Spos.Spos.GetModel(xId);
            if (dataInfo != null)
            {
                // setCook stamps the view with the current server time in a fixed, sortable
                // format.
                setCook(xId, dataInfo.Title, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                setChkCookAndSetChkhot(xId, Request.UserHostAddress);
                try
                {
                    // Unlike ChkHot, this count rises on every first load of the page. Failures
                    // are ignored so the page still renders.
                    Norvalin.BLL.Spos.Spos.setBrowseHot(xId);
                }
                catch { }
                this.ltlTitle.Text = dataInfo.Title;
                if (dataInfo.CategoryName.Length > 0)
                    this.ltlCategoryIDs.Text += dataInfo.CategoryName + "，";
                if (dataInfo.LocalCategoryName.Length > 0)
                    this.ltlCategoryIDs.Text += dataInfo.LocalCategoryName + "，";
                if (dataInfo.SposFunctionCategoryName.Length > 0)
                    this.ltlCategoryIDs.Text += dataInfo.SposFunctionCategoryName + "，";
                if (dataInfo.OtherCategoryName.Length > 0)
                    this.ltlCategoryIDs.Text += dataInfo.OtherCategoryName + "，";
                // Each category name was added with a trailing full-width comma. Once the label
                // prefix is in place, the last character, which is that final comma, is cut.
                // Example: names A and B end up as A，B after the prefix.
                if (ltlCategoryIDs.Text.Trim().Length > 0)
                {
                    ltlCategoryIDs.Text = "<br />类别：" + ltlCategoryIDs.Text.Trim();
                    ltlCategoryIDs.Text = ltlCategoryIDs.Text.Substring(0, ltlCategoryIDs.Text.Length - 1);
                }

                // A value of "0" is treated like an empty value, and the line stays hidden.
                if (dataInfo.FitSeason.Length > 0 && dataInfo.FitSeason != "0")
                    this.ltlFitSeason.Text = "<br />适合季节：" + dataInfo.FitSeason;
                if (dataInfo.FitTime.Length > 0 && dataInfo.FitTime != "0")
                    ltlFitTime.Text = "；" + dataInfo.FitTime;
                if (dataInfo.Taste.Length > 0)
                    ltlTaste.Text = "<br />口味：" + dataInfo.Taste;
                if (dataInfo.ProductionTime.Length > 0)
                    ltlProductionTime.Text = "<br />制作时间：" + dataInfo.ProductionTime;
                if (dataInfo.Content.Length > 0)
                    ltlContent.Text = dataInfo.Content + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (dataInfo.Features.Length > 0)
                    ltlFeatures.Text = dataInfo.Features + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (dataInfo.TogethersSposStuffIDs.Length > 0)
                    ltlTogethersSposStuffIDs.Text = "主料：" + dataInfo.TogethersSposStuffIDs + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (dataInfo.AccessoriesSposStuffIDs.Length > 0)
                    ltlAccessoriesSposStuffIDs.Text = "辅料：" + dataInfo.AccessoriesSposStuffIDs + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (dataInfo.SeasoningSposStuffIDs.Length > 0)
                    ltlSeasoningSposStuffIDs.Text = "调料：" + dataInfo.SeasoningSposStuffIDs + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (dataInfo.MakeMethods.Length > 0)
                    ltlMakeMethods.Text = "烹饪方法：<p>&nbsp;</p>" + dataInfo.MakeMethods + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (dataInfo.SposTechnology.Length > 0)
                    ltlSposTechnology.Text = "食谱工艺：<p>&nbsp;</p>" + dataInfo.SposTechnology + "<br/><br/>";
                if (dataInfo.OtherContent.Length > 0)
                    ltlOtherContent.Text = dataInfo.OtherContent + "<br/><br/>";
                string newImgs = dataInfo.Pic;
                // The picture is checked on disk next to this page but linked through the SitePath
                // app setting. It stays hidden when the file does not exist.
                if (File.Exists(this.Server.MapPath("./") + newImgs))
                {
                    this.imgPic.ImageUrl = System.Configuration.ConfigurationManager.AppSettings["SitePath"] + dataInfo.Pic;
                    this.imgPic.ToolTip = dataInfo.Title;
                    this.imgPic.Visible = true;
                }
                string strKeywords = dataInfo.Title + "，";

                List<Norvalin.Model.Spos.SposTag> dr =Norvalin.BLL.Spos.SposTag.GetModelList("SposID=" + dataInfo.ID);
                if (dr.Count > 0)
                {
                    for (int i = 0; i < dr.Count; i++)
                    {
                        strKeywords += dr[i].TagName + "，";
                    }
                }
                // Removes the trailing comma. Example: a title of Soup with tags hot and easy
                // gives Soup，hot，easy, and the tag line then shows hot，easy.
                strKeywords = strKeywords.Substring(0, strKeywords.Length - 1);
                if (strKeywords.Replace(dataInfo.Title + "，", "").Length > 0)
                    ltlTag.Text = "<br />关键词：" + strKeywords.Replace(dataInfo.Title + "，", "");
                // Keywords are cut to 100 characters and the description to 200. The description
                // is the title followed by WebUtils.NoHTML applied to the content and to the make
                // methods.
                if (strKeywords.Length > 100)
                    strKeywords = strKeywords.Substring(0, 100);
                string strDesc = dataInfo.Title + Common.WebUtils.NoHTML(dataInfo.Content) + Common.WebUtils.NoHTML(dataInfo.MakeMethods);
                if (strDesc.Length > 200)
                    strDesc = strDesc.Substring(0, 200);
                setHtmlMeta(dataInfo.Title, strKeywords, strDesc);
            }
        }

        /// <summary>
        /// Keeps a recently viewed list in the cookRecently cookie for 31 days. Entries have the
        /// form id|title|date, are joined by &amp;, are URL-encoded, and run newest first. If an
        /// entry with the same id and title already exists, the method returns early, so that
        /// entry's position and date are not refreshed. Otherwise the new entry is put in front of
        /// at most 9 older ones. Example: with 12 stored entries, entries 1 to 9 are kept and the
        /// new one goes first, giving 10.
        /// </summary>
        private void setCook(int xId, string xTitle, string xDate)
        {
            string cook = "";
            try
            {
                cook = Request.Cookies["cookRecently"].Value;
            }
            catch { }
            if (cook.Length > 0)
            {
                cook = HttpUtility.UrlDecode(cook);
                // Adding & in front lets the first entry match too, and it stops id 2 from
                // matching inside id 12.
                if (("&" + cook).IndexOf("&" + xId.ToString() + "|" + xTitle + "|") >= 0)
                { return; }
                else
                {
                    HttpCookie objCo = new HttpCookie("cookRecently");
                    objCo.Expires = System.DateTime.Now.AddDays(31);
                    //只保留最近浏览列表读取的10条
                    string[] entries = cook.Split('&');
                    if (entries.Length > 9) cook = string.Join("&", entries, 0, 9);
                    objCo.Value = HttpUtility.UrlEncode(xId.ToString() + "|" + xTitle + "|" + xDate + "&" + cook);
                    this.Response.Cookies.Add(objCo);
                }
            }
            else
            {
                HttpCookie objCo = new HttpCookie("cookRecently");
                objCo.Expires = System.DateTime.Now.AddDays(31);
                objCo.Value = HttpUtility.UrlEncode(xId.ToString() + "|" + xTitle + "|" + xDate);
                this.Response.Cookies.Add(objCo);
            }
        }

        /// <summary>
        /// Counts at most one ChkHot hit per record and address while the cookChk cookie lasts.
        /// Entries have the form id,number and are joined by |, where number is the value
        /// WebUtils.ConvertIP returns for the client address. A new pair is put in front and
        /// setChkHot is called. If the pair is already present, the method returns without
        /// counting.
        /// </summary>
        private void setChkCookAndSetChkhot(int xId, string xIP)
        {
            string cook = "";
            string longIP = Common.WebUtils.ConvertIP(xIP).ToString();
            string thevalue = xId + "," + longIP;
            try
            {
                cook = Request.Cookies["cookChk"].Value;
            }
            catch { }
            if (cook.Length > 0)
            {
                // Wrapping both sides in | makes the match exact, so 3,100 does not match inside
                // 13,100.
                if (("|" + cook + "|").IndexOf("|" + thevalue + "|") >= 0)
                { return; }
                else
                {
                    HttpCookie objCo = new HttpCookie("cookChk");
                    // The whole cookie is issued again with a new one-day expiry, so every stored
                    // pair lasts until one day after the most recent new pair.
                    objCo.Expires = System.DateTime.Now.AddDays(1);
                    objCo.Value = thevalue + "|" + cook;
                    this.Response.Cookies.Add(objCo);
                    try
                    {
                        Norvalin.BLL.Spos.Spos.setChkHot(xId);
                    }
                    catch { }
                }
            }
            else
            {
                HttpCookie objCo = new HttpCookie("cookChk");
                objCo.Expires = System.DateTime.Now.AddDays(1);
                objCo.Value = thevalue;
                this.Response.Cookies.Add(objCo);
                try
                {
                    Norvalin.BLL.Spos.Spos.setChkHot(xId);
                }
                catch { }
            }
        }
    }
}
