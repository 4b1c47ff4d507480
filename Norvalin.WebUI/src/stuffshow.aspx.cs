/*
 * Public detail page for one ingredient record, chosen by the "id" query value. With a positive id
 * on the first request it binds the side lists (recently viewed items from the cookie, plus hot
 * and top recipes), then writes the record's text into Literals as markup, shows its picture if
 * the file exists, and sets the meta tags. A missing or zero id binds nothing.
 */
using System;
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
using System.IO;

namespace Norvalin.WebUI
{
    public class stuffshow : System.Web.UI.Page
    {
        protected Repeater rptRecently, rptTJ, rptDJPH, rptLNPH;
        protected Label lblPath;
        protected Literal ltlcId;
        protected Image imgPic;
        protected Literal ltlName, ltlNickName, ltlTips, ltlContent, ltlNutritionalAnalysis, ltlRelatedGroups, ltlGramsFood;
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric id becomes 0, and the page binds no data.
            int xId = WebUtils.StrToInt(Request.QueryString["id"] ?? "", 0);
            if (xId > 0)
            {
                if (!IsPostBack)
                {
                    getData();
                    getModel(xId);
                }
            }
        }

        private void setHtmlMeta(string TleStr, string keyw, string desp)
        {
            WebUtils.AddMetaTag("Keywords", keyw, this.Page, true);
            WebUtils.AddMetaTag("Description", desp, this.Page, false);
            WebUtils.AddMetaTag("Title", TleStr, this.Page, true);
        }

        private void getData()
        {
            string strw = " 1=1 ";
            // A positive id in ltlcId limits all three recipe lists to that category and shows its
            // name in lblPath.
            if (WebUtils.StrToInt(ltlcId.Text, 0) > 0)
            {
                string pStr = "";
                try
                {
                    // A category with no record throws on .Name; the exception is swallowed and
                    // the path stays empty.
                    pStr = Norvalin.BLL.Spos.SposCategory.GetModel(WebUtils.StrToInt(ltlcId.Text, 0)).Name;
                }
                catch { }
                lblPath.Text = pStr;
                strw += " And CategoryIDs='" + ltlcId.Text + "'";
            }
            rptRecently.DataSource = DataAgent.getRecentlydt();
            rptRecently.DataBind();
            rptDJPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "ChkHot", 10, 1, true, true, strw);
            rptDJPH.DataBind();

            rptLNPH.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic,Content", "BrowseHot", 10, 1, true, true, strw);
            rptLNPH.DataBind();

            // The top list reuses the same filter and adds IsTop=1.
            rptTJ.DataSource = Norvalin.BLL.Common.Common.GetdDataListByPage("Spos", "ID,Title,Pic", "ID", 10, 1, true, true, strw + " And IsTop=1");
            rptTJ.DataBind();
        }

        private void getModel(int xId)
        {
            Norvalin.Model.Spos.SposStuff SModel = Norvalin.BLL.Spos.SposStuff.GetModel(xId);
            if (SModel != null)
            {
                ltlName.Text = SModel.Name;
                // Optional fields add a line only when they are non-blank.
                if (SModel.NickName.Trim().Length > 0) ltlNickName.Text = "<br />别名：" + SModel.NickName;
                if (SModel.Tips.Trim().Length > 0) ltlTips.Text = "<br />大概使用量：" + SModel.Tips;
                if (SModel.Content.Length > 0) ltlContent.Text = "&nbsp;&nbsp;&nbsp;&nbsp;" + SModel.Content + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (SModel.NutritionalAnalysis.Length > 0) ltlNutritionalAnalysis.Text = "<span>营养素：</span>" + SModel.NutritionalAnalysis + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (SModel.RelatedGroups.Length > 0) ltlRelatedGroups.Text = "<span>需要或适合人群：</span>" + SModel.RelatedGroups + "<p>&nbsp;</p><p>&nbsp;</p>";
                if (SModel.GramsFood.Length > 0) ltlGramsFood.Text = "<span>相生相克：</span>" + SModel.GramsFood + "<p>&nbsp;</p><p>&nbsp;</p>";

                string picname = SModel.Pic;
                // The picture is shown only when its file exists at the mapped path; the URL is
                // the SitePath setting plus the stored path.
                if (File.Exists(Server.MapPath(picname)))
                {
                    imgPic.ImageUrl = ConfigurationManager.AppSettings["SitePath"] + SModel.Pic;
                    imgPic.ToolTip = SModel.Name + "," + SModel.NickName;
                    imgPic.Visible = true;
                }

                // The title is the name plus the nickname. The description is the title followed
                // by the plain-text content, cut to 200 characters; for example, a 10-character
                // title and 300 characters of text keep only the first 200.
                string strtil = SModel.Name;
                if (SModel.NickName.Trim().Length > 0) strtil += "，" + SModel.NickName;
                string strcs = strtil + WebUtils.NoHTML(SModel.Content);
                if (strcs.Length > 200) strcs = strcs.Substring(0, 200);
                setHtmlMeta(strtil, strtil, strcs);
            }
        }
    }
}
