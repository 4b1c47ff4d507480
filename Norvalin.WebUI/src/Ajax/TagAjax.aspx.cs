/*
 * Answers an XML lookup of categories by matching query value t as a substring against
 * SposCategory names, writing each match as a Category element with its Name and ID. An empty or
 * missing t still returns an empty Categorys document, so callers always receive well-formed XML.
 */
using System;
using System.Collections;
using System.Web;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Norvalin.Model.Spos;

namespace Norvalin.WebUI.Ajax
{
    public class TagAjax : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            // gb2312 is used for both the content encoding and the Charset header so the bytes
            // match the encoding named in the XML declaration.
            Response.ContentEncoding = Encoding.GetEncoding("gb2312");
            string Tag = Request.QueryString["t"] ?? "";
            if (Tag.Trim() != "")
            {
                // Quotes are doubled before the term goes into the SQL like filter.
                IList<SposCategory> tags = Norvalin.BLL.Spos.SposCategory.GetModelList(" Name like '%" + Tag.Trim().Replace("'", "''") + "%'");
                StringBuilder x = new StringBuilder();
                x.AppendLine("<?xml version=\"1.0\" encoding=\"gb2312\" ?>");
                x.AppendLine("<Categorys>");
                foreach (SposCategory tagtag in tags)
                {
                    x.AppendLine("<Category>");
                    x.AppendLine("<Name>");
                    // Escape replaces <, >, &, quotes and apostrophes so a name cannot break the
                    // XML structure.
                    x.AppendLine(System.Security.SecurityElement.Escape(tagtag.Name.ToString()));
                    x.AppendLine("</Name>");
                    x.AppendLine("<ID>");
                    x.AppendLine(tagtag.ID.ToString());
                    x.AppendLine("</ID>");
                    x.AppendLine("</Category>");
                }
                x.AppendLine("</Categorys>");
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Charset = "gb2312";
                Response.Write(x.ToString());
                // Response.End stops the request here, so no page markup follows the XML.
                Response.End();
            }
            else
            {
                StringBuilder x = new StringBuilder();
                x.AppendLine("<?xml version=\"1.0\" encoding=\"gb2312\" ?>");
                x.AppendLine("<Categorys>");
                x.AppendLine("</Categorys>");
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Charset = "gb2312";
                Response.Write(x.ToString());
                Response.End();
            }
        }
    }
}
