/*
 * Home page. On the first request it sets empty meta tags, injects a script that passes up to
 * three index-flagged recipes to a client-side image player in the master page's plA panel, and
 * binds each repeater to one query of the shared paging helper. GetTSContent, GetLPNameStr and
 * GetLCPNameStr are called from the markup to format text and links for the bound rows.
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
using Norvalin.Model.Spos;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI
{
    public class _Default : System.Web.UI.Page
    {
        protected Repeater rptTJ, rptDJPH, rptLNPH, rptJKZD, rptZSMW;
        protected Literal lblJJTJ;
        protected Repeater rptJJTJ, rptTS, rptTagChk, rptPicNew, rptDFMS, rptJMTP, rptJPXC, rptMRSS, rptMWYS, rptXSFW;
        protected Repeater rptpicLinks, rptfontLinks;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                setHtmlMeta("");
                SetADTOP();
                getData();
            }
        }

        private void setHtmlMeta(string TleStr)
        {
            WebUtils.AddMetaTag("Keywords", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Description", TleStr, this.Page, true);
            WebUtils.AddMetaTag("Title", TleStr, this.Page, true);
        }

        private void SetADTOP()
        {
            string FJSCRIPTStr = "";
            FJSCRIPTStr += "<script language=\"javascript\" type=\"text/javascript\">";
            // Asks for the first page of three rows where IsIndexPic=1, sorted on ID.
            DataSet ds = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 3, 1, true, true, " IsIndexPic=1");
            int mCount = ds.Tables[0].Rows.Count;
            // Caps the player at three items even if the helper returns more rows.
            if (mCount > 3) mCount = 3;
            for (int i = 0; i < mCount; i++)
            {
                // Each item passes the title (escaped for the script string), the detail page link
                // and the image path, the last two prefixed with the SitePath setting.
                FJSCRIPTStr += "PImgPlayer.addItem( \"" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["Title"].ToString()) + "\", \"" + ConfigurationManager.AppSettings["SitePath"] + "spushow.aspx?id=" + ds.Tables[0].Rows[i]["ID"].ToString() + "\", \"" + ConfigurationManager.AppSettings["SitePath"] + ds.Tables[0].Rows[i]["Pic"].ToString() + "\");";
            }
            // init comes after all addItem calls and passes the two element names and the 320 by
            // 240 size.
            FJSCRIPTStr += "PImgPlayer.init( \"imgADPlayer\", \"fontADPlayer\", 320, 240 );";
            FJSCRIPTStr += "</script>";
            // A Label writes its Text without encoding, so the script reaches the page as live
            // markup.
            Label lblM = new Label();
            lblM.Text = FJSCRIPTStr;
            (Master.FindControl("plA") as Panel).Controls.Add(lblM);
        }

        private void getData()
        {
            // Each list below makes one call: table, columns, sort field, row count, page 1, two
            // flags and a filter.
            rptTJ.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 11, 1, true, true, " IsTop=1");
            rptTJ.DataBind();

            rptPicNew.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 12, 1, true, true, " Pic<>''");
            rptPicNew.DataBind();

            rptTagChk.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("SposTag", "ID,SposID,TagName,SearchNum", "SearchNum", 20, 1, true, true, "");
            rptTagChk.DataBind();

            rptTS.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content,MakeMethods", "ID", 3, 1, true, true, "IsFeatures=1");
            rptTS.DataBind();

            rptJJTJ.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ID", 12, 1, true, true, "FitSeason like '%夏%'");
            rptJJTJ.DataBind();

            rptDJPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ChkHot", 10, 1, true, true, "");
            rptDJPH.DataBind();

            rptLNPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "BrowseHot", 10, 1, true, true, "");
            rptLNPH.DataBind();

            rptJKZD.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ID", 10, 1, true, true, "CategoryIDs like '%,6,%'");
            rptJKZD.DataBind();

            rptZSMW.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ID", 20, 1, true, true, "CategoryIDs like '%,1,%'");
            rptZSMW.DataBind();

            // Sorting on newid() returns a different random set of ten on each load.
            rptDFMS.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content,LocalCategoryIDs", "newid()", 10, 1, true, false, "LocalCategoryIDs<>''");
            rptDFMS.DataBind();

            rptJMTP.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content,LocalCategoryIDs", "ID", 10, 1, true, true, "CategoryIDs like '%,4,%'");
            rptJMTP.DataBind();

            rptJPXC.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content,LocalCategoryIDs", "ID", 10, 1, true, true, "CategoryIDs like '%,5,%'");
            rptJPXC.DataBind();

            rptMRSS.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content,LocalCategoryIDs", "ID", 10, 1, true, true, "SposFunctionCategoryIDs like '%,3,%'");
            rptMRSS.DataBind();

            rptMWYS.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content,LocalCategoryIDs", "ID", 10, 1, true, true, "SposFunctionCategoryIDs like '%,8,%'");
            rptMWYS.DataBind();

            rptXSFW.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ID", 10, 1, true, true, "CategoryIDs like '%,2,%'");
            rptXSFW.DataBind();

            // Links are split by IsPic into a list of up to ten logos and a list of up to sixteen
            // text links, both limited to visible rows.
            rptpicLinks.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("SiteLinks", "SiteName,SiteURL,SiteLogo", "SortID", 10, 1, true, false, "IsPic=1 And IsVisible=1");
            rptpicLinks.DataBind();

            rptfontLinks.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("SiteLinks", "SiteName,SiteURL,SiteLogo", "SortID", 16, 1, true, false, "IsPic=0 And IsVisible=1");
            rptfontLinks.DataBind();
        }

        protected string GetTSContent(string C, string M)
        {
            string str = "";
            // Uses the content's plain text when it is longer than five characters, otherwise the
            // method text, then cuts the result to 80 characters. For example, "<p>Hi</p>" gives
            // "Hi", which is too short, so M is used.
            if (WebUtils.NoHTML(C).Length > 5) str = WebUtils.NoHTML(C);
            else str = WebUtils.NoHTML(M);
            if (str.Length > 80) str = str.Substring(0, 80);
            return str;
        }

        protected string GetLPNameStr(int xId, string NStr, string NNStr)
        {
            // Builds a link to the list page for this local category. A non-empty nickname is
            // added in parentheses, with a suffix appended unless the nickname already contains 菜.
            string retStr = "<a href=\"" + ConfigurationManager.AppSettings["SitePath"] + "spulist.aspx?lid=" + xId + "\" title=\"" + NStr + "\">" + NStr;
            if (NNStr.Length > 0)
            {
                if (NNStr.IndexOf("菜") >= 0)
                    retStr += "(" + NNStr + ")";
                else retStr += "(" + NNStr + "食谱)";
            }

            return retStr + "</a>";
        }

        protected string GetLCPNameStr(string lxId)
        {
            string retStr = "";
            if (lxId.Trim().Length > 2)
            {
                // Expects a comma-wrapped list such as ",3,7,": dropping the first character
                // leaves "3,7,", which splits into "3", "7" and "", and the empty part is skipped
                // by the check below.
                string[] a = lxId.Substring(1, lxId.Length - 1).Split(',');
                for (int i = 0; i < a.Length; i++)
                {
                    if (WebUtils.StrToInt(a[i], 0) > 0)
                    {
                        Norvalin.Model.Spos.SposLocalCategory sModel = Norvalin.BLL.Spos.SposLocalCategory.GetModel(WebUtils.StrToInt(a[i], 0));
                        // Ids with no record are skipped without any output.
                        if (sModel != null)
                        {
                            retStr += "<a href=\"" + ConfigurationManager.AppSettings["SitePath"] + "spulist.aspx?lid=" + a[i] + "\" title=\"" + sModel.Name + "(" + sModel.NickName + ")\">[" + sModel.Name + "(" + sModel.NickName + ")]</a>";
                        }
                    }
                }
            }
            return retStr;
        }
    }
}
