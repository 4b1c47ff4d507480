/*
 * Lets the signed-in admin change their password and, optionally, their account name. On first
 * load, getData copies the admin ID and account name from the Admin_cook_AdminID and
 * Admin_cook_AdminName cookies into lblID, lblUserName and txtUserName. On submit, the old and new
 * passwords are both encrypted with DEncrypt.Encrypt, and an Admin row is looked up by lblUserName
 * and the encrypted old password. The update runs only if that row's ID equals lblID. Both cookies
 * are then rewritten with a 31-day expiry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Norvalin.WebUI.Common;
using LTP.Common.DEncrypt;
using Norvalin.Model.Admin;
using System.Collections.Generic;

namespace Norvalin.WebUI.Admin.Admin
{
    public partial class UpdatePassword : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Cache.SetNoStore();
            // The labels are filled only on the first request; on postback btnSubmit_Click relies
            // on them keeping the values from that first load.
            if (!IsPostBack)
            {
                getData();
            }
        }
        private void getData()
        {
            // A missing cookie makes the indexer return null, so .Value throws and the catch
            // supplies "0" or an empty name; with those values the lookup in btnSubmit_Click finds
            // no matching row.
            try { lblID.Text = System.Web.HttpContext.Current.Request.Cookies["Admin_cook_AdminID"].Value; }
            catch { lblID.Text = "0"; }
            try { txtUserName.Text = System.Web.HttpContext.Current.Request.Cookies["Admin_cook_AdminName"].Value; }
            catch { txtUserName.Text = ""; }
            try { lblUserName.Text = System.Web.HttpContext.Current.Request.Cookies["Admin_cook_AdminName"].Value; }
            catch { lblUserName.Text = ""; }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtnewPassword.Text.Trim().Length > 0)
            {
                // Passwords are compared in encrypted form, so the stored Password column must
                // hold this same encryption of the trimmed text.
                string newpwd = DEncrypt.Encrypt(txtnewPassword.Text.Trim());
                string oldpwd = DEncrypt.Encrypt(txtoldPassword.Text.Trim());
                List<Norvalin.Model.Admin.Admin> ml = Norvalin.BLL.Admin.Admin.GetModelList(" Account='" + lblUserName.Text.Trim().Replace("'", "''") + "' And Password='" + oldpwd.Replace("'", "''") + "'");
                if (ml.Count > 0)
                {
                    // The matched row must belong to the admin ID taken from the cookie; a label
                    // that does not parse becomes -123.
                    if (ml[0].ID == WebUtils.StrToInt(lblID.Text.Trim(), -123))
                    {
                        Norvalin.Model.Admin.Admin dModel = new Norvalin.Model.Admin.Admin();
                        // The account is taken from the editable txtUserName, while the lookup
                        // used lblUserName, so the name can be changed together with the password.
                        dModel.Account = txtUserName.Text.Trim();
                        dModel.Password = newpwd;
                        dModel.ID = WebUtils.StrToInt(lblID.Text, 0);
                        try
                        {
                            Norvalin.BLL.Admin.Admin.Update(dModel);
                            // The cookies are reissued so that the next load of getData shows the
                            // possibly renamed account.
                            HttpCookie cookieName = new HttpCookie("Admin_cook_AdminName");
                            HttpCookie cookieID = new HttpCookie("Admin_cook_AdminID");

                            cookieName.Value = txtUserName.Text.Trim();
                            cookieID.Value = lblID.Text;

                            cookieName.Expires = DateTime.Now.AddDays(31);
                            cookieID.Expires = DateTime.Now.AddDays(31);

                            Response.Cookies.Add(cookieName);
                            Response.Cookies.Add(cookieID);
                            WebUtils.Alert(this.Page, "修改密码成功！", false);
                        }
                        catch
                        {
                            WebUtils.Alert(this.Page, "失败了，请重新添加！", false);
                        }
                    }
                    else { WebUtils.Alert(this.Page, "失败了，旧密码错误！", false); }
                }
                else { WebUtils.Alert(this.Page, "失败了，旧密码错误！", false); }
            }
            else
            {
                WebUtils.Alert(this.Page, "新密码不能为空！", false);
            }
        }
    }
}
