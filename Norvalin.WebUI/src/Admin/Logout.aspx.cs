/*
 * Logs an administrator out by sending the name, ID and ticket cookies again with empty values and
 * an expiry of one day ago, which makes the browser delete them, and then sends the user to the
 * logon page.
 */
using System;
using Norvalin.BLL.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Norvalin.WebUI.Admin
{
    public partial class Logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            HttpCookie cookieName = new HttpCookie("Admin_cook_AdminName");
            HttpCookie cookieID = new HttpCookie("Admin_cook_AdminID");
            HttpCookie cookieTicket = new HttpCookie("Admin_cook_Ticket");

            cookieName.Expires = DateTime.Now.AddDays(-1);
            cookieID.Expires = DateTime.Now.AddDays(-1);
            cookieTicket.Expires = DateTime.Now.AddDays(-1);
            Response.Cookies.Add(cookieName);
            Response.Cookies.Add(cookieID);
            Response.Cookies.Add(cookieTicket);
            // Redirect ends the response here, so the expired cookies must be added before it.
            Response.Redirect("Logon.aspx");
        }
    }
}
