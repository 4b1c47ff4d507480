/*
 * Admin sign-in page. On load, it sends the visitor straight to Default.aspx if the request
 * carries an Admin_cook_AdminID cookie that parses as an integer, passes AdminPageBase.HasTicket
 * and names an existing admin. On submit, it checks the session verification code. It then asks
 * Admin.AdminLogin for an ID using the trimmed user name and the DEncrypt.Encrypt form of the
 * password. On success it writes the name, ID and ticket cookies that the load check reads back,
 * then redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LTP.Common.DEncrypt;
using Norvalin.Model.Admin;
using Norvalin.BLL.Admin;
using Norvalin.WebUI.Common;

namespace Norvalin.WebUI.Admin
{
    public class Logon : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected TextBox txtCode;
        protected CheckBox cbCook;
        protected ImageButton ibtnSubmit;
        protected void Page_Load(object sender, EventArgs e)
        {
            string AdminID = Request.Cookies["Admin_cook_AdminID"] != null ? (Request.Cookies["Admin_cook_AdminID"].Value) : "";
            int _AdminID = 0;
            // All three conditions must hold. A missing cookie, a non-numeric value or a failed
            // HasTicket call leaves the form shown.
            if (AdminID != "" && int.TryParse(AdminID, out _AdminID) && AdminPageBase.HasTicket(AdminID))
            {
                if (Norvalin.BLL.Admin.Admin.Exists(_AdminID))
                    Response.Redirect("Default.aspx");
            }
        }
        protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
        {
            string code = Session["yzmcode"] as string;
            // The stored code is removed before the comparison, so each code serves one attempt
            // only. A second submit without a fresh code finds null and fails.
            Session.Remove("yzmcode");
            // The comparison ignores case, so "ab3k" matches "AB3K".
            if (code == null || string.Compare(code, txtCode.Text, true) != 0)
            {
                WebUtils.Alert(this.Page, "验证码错误！", false);
            }
            else
            {
                string Password = DEncrypt.Encrypt(txtPassword.Text.Trim());
                int id = Norvalin.BLL.Admin.Admin.AdminLogin(txtUserName.Text.Trim(), Password);
                // Any ID below 1 from AdminLogin counts as a failed sign-in.
                if (id < 1)
                    WebUtils.Alert(this.Page, "用户名或密码错误！", false);
                else
                {
                    HttpCookie cookName = new HttpCookie("Admin_cook_AdminName");
                    HttpCookie cookCount = new HttpCookie("Admin_cook_AdminID");
                    HttpCookie cookTicket = new HttpCookie("Admin_cook_Ticket");
                    cookName.Value = txtUserName.Text.Trim();
                    cookCount.Value = id.ToString();
                    // 31 * 24 * 60 = 44640 minutes, the same 31 days as the cookie expiry below.
                    // The ticket name is the admin ID, the same value stored in the ID cookie.
                    cookTicket.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(id.ToString(), cbCook.Checked, 31 * 24 * 60));
                    // When the box is unchecked no Expires is set, so all three cookies are
                    // session cookies.
                    if (cbCook.Checked == true)
                    {
                        cookName.Expires = System.DateTime.Now.AddDays(31);
                        cookCount.Expires = System.DateTime.Now.AddDays(31);
                        cookTicket.Expires = System.DateTime.Now.AddDays(31);
                    }
                    Response.Cookies.Add(cookName);
                    Response.Cookies.Add(cookCount);
                    Response.Cookies.Add(cookTicket);
                    Response.Redirect("Default.aspx");
                }
            }
        }
    }
}
