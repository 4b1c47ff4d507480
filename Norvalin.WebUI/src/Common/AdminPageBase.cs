/*
 * Base page for admin screens. Its constructor checks the login before any page code runs. The
 * admin id cookie must parse, the ticket cookie must decrypt to that same id, and the id must
 * still exist; otherwise the request is redirected.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;

namespace Norvalin.WebUI.Common
{
    public class AdminPageBase : Page
    {
        public AdminPageBase()
        {
            int adminID = 0;
            try
            {
                // A missing cookie or a non-numeric value leaves the id at 0, which sends the
                // request to the logout page.
                adminID = int.Parse(System.Web.HttpContext.Current.Request.Cookies["Admin_cook_AdminID"].Value);
            }
            catch { }
            if (!HasTicket(adminID.ToString())) adminID = 0;
            if (adminID > 0)
            {
                if (!BLL.Admin.Admin.Exists(adminID))
                    System.Web.HttpContext.Current.Response.Redirect("../");
            }
            else
                System.Web.HttpContext.Current.Response.Redirect("~/Admin/Logout.aspx");
        }

        /// <summary>
        /// 登录时签发的票据（Cookie Admin_cook_Ticket）是否有效且属于该管理员ID
        /// </summary>
        public static bool HasTicket(string adminID)
        {
            // A missing cookie, or a value that fails to decrypt, throws and is treated as no
            // ticket.
            try
            {
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(HttpContext.Current.Request.Cookies["Admin_cook_Ticket"].Value);
                return !ticket.Expired && ticket.Name == adminID;
            }
            catch
            {
                return false;
            }
        }
    }
}
