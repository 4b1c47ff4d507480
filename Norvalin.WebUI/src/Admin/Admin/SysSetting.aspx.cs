/*
 * Admin page for viewing and editing the site and database settings kept in the root Web.config,
 * and for attaching a SQL Server database file. On first load getData tests the current default
 * connection, reads each appSettings and connection-string value through WebConf into the form,
 * and splits the connection string into server, user, password and database boxes. btnSubmit_Click
 * writes every box back one key at a time and rebuilds the connection string in the same key order
 * getData parses. It then calls getData so the form shows what was stored. lbtnFJ_Click uses the
 * unsaved form values to run sp_attach_db against master.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Norvalin.BLL.Common;
using Norvalin.WebUI.Common;
using Norvalin.BLL;

namespace Norvalin.WebUI.Admin.Admin
{
    public partial class SysSetting : AdminPageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the form; on postbacks the boxes keep the user's edits,
            // which btnSubmit_Click then reads.
            if (!IsPostBack) {
                getData();
            }
        }

        #region 功能函数

        /// <summary>
        /// 获取数据
        /// </summary>
        private void getData()
        {
            // Opening a connection with the current ConnStringDefault is the attach check: success
            // shows the attached marker, and any exception (unreachable server, missing database,
            // missing setting) shows the not-attached text.
            try {
                SqlConnection tConn = new SqlConnection(ConfigurationManager.ConnectionStrings["ConnStringDefault"].ConnectionString);
                tConn.Open();
                lblDataMsg.Text = "<font color='red'>已附加</a>";
                tConn.Close();
            } catch {
                lblDataMsg.Text = "未附加";
            }

            // Both XPath templates are passed to WebConf together with a separate key name; the
            // first addresses appSettings entries by key, the second addresses connectionStrings
            // entries by name.
            String path = "/configuration/appSettings/add[@key='?']";
            String path2 = "/configuration/connectionStrings/add[@name='?']";

            // Default kept when the dataType read fails, so the SQL radio button is checked in
            // that case.
            string dataType = "sql";

            //站点名称
            try {
                // Each read has its own try, so a missing key leaves only that box unchanged and
                // does not stop the later reads. Server.MapPath("../../") resolves two folders
                // above this page, the site root that holds Web.config.
                txtSiteName.Text = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path, "Title", "value");
            } catch {
            }
            //网址
            try {
                txtUrl.Text = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path, "SitePath", "value");
            } catch {
            }
            //关键字
            try {
                txtKeywords.Text = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path, "Keywords", "value");
            } catch {
            }
            //描述
            try {
                txtDescription.Text = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path, "Description", "value");
            } catch {
            }

            //数据库路径
            try {
                txtdataAccPath.Text = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path, "dataAccPath", "value");
            } catch {
            }

            //数据库类型
            try {
                dataType = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path, "dataType", "value");
            } catch {
            }
            // The comparison ignores case: "SQL" or "sql" checks SQL, and any other stored value,
            // not only "access", checks Access.
            if (dataType.ToLower() == "sql") {
                rbtnSQL.Checked = true;
                rbtnAccess.Checked = false;
            } else {
                rbtnSQL.Checked = false;
                rbtnAccess.Checked = true;
            }

            string tDbString = "";
            //连接数据库字符串
            try {
                tDbString = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path2, "ConnStringDefault", "connectionString");
            } catch {
            }

            //数据库路径
            try {
                txtDataPath.Text = WebConf.ConfigGetString(Server.MapPath("../../") + "Web.config",
                    path, "dataPath", "value");
            } catch {
            }

            if (tDbString.IndexOf("server=") >= 0) {
                String str1 = tDbString.Substring(tDbString.IndexOf("server=") + 7);
                if (str1.IndexOf(";") >= 0)
                    txtDataIP.Text = str1.Substring(0, str1.IndexOf(";"));
            }
            if (tDbString.IndexOf("uid=") >= 0) {
                String str2 = tDbString.Substring(tDbString.IndexOf("uid=") + 4);
                if (str2.IndexOf(";") >= 0)
                    txtDataUserID.Text = str2.Substring(0, str2.IndexOf(";"));
            }
            if (tDbString.IndexOf("pwd=") >= 0) {
                String str3 = tDbString.Substring(tDbString.IndexOf("pwd=") + 4);
                if (str3.IndexOf(";") >= 0)
                    txtDataPassword.Text = str3.Substring(0, str3.IndexOf(";"));
               
            }
            if (tDbString.IndexOf("database=") >= 0) {
                String str4 = tDbString.Substring(tDbString.IndexOf("database=") + 9);
                if (str4.IndexOf(";") >= 0)
                    txtDataBase.Text = str4.Substring(0, str4.IndexOf(";"));
            }
        }

        /// <summary>
        /// 提交修改
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            String path = "/configuration/appSettings/add[@key='?']";
            String path2 = "/configuration/connectionStrings/add[@name='?']";
            // Stays true only if every write below succeeds; the writes are independent, so a
            // failure part way leaves the earlier keys already changed in Web.config.
            bool saved = true;

            //修改网站标题
            try {
                WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                    path, "Title", "value", txtSiteName.Text);
            } catch {
                saved = false;
            }

            //修改网站地址
            try {
                WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                    path, "SitePath", "value", txtUrl.Text);
            } catch {
                saved = false;
            }

            //修改关键字
            try {
                WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                    path, "Keywords", "value", txtKeywords.Text);
            } catch {
                saved = false;
            }

            //修改描述
            try {
                WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                    path, "Description", "value", txtDescription.Text);
            } catch {
                saved = false;
            }

            //修改数据库路径
            try {
                WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                    path, "dataAccPath", "value", txtdataAccPath.Text);
            } catch {
                saved = false;
            }

            //修改数据库类型
            if (rbtnSQL.Checked) {
                try {
                    WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                        path, "dataType", "value", "sql");
                } catch {
                    saved = false;
                }
            } else {
                try {
                    WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                        path, "dataType", "value", "access");
                } catch {
                    saved = false;
                }
            }

            // Built in the same order with a ';' after every field, so getData's search for the
            // next ';' finds each value again. Only the IP is trimmed.
            string tDbString = "server="
                + txtDataIP.Text.Trim() + ";uid="
                + txtDataUserID.Text + ";pwd="
                + txtDataPassword.Text + ";database="
                + txtDataBase.Text + ";";

            //修改连接数据库字符串
            try {
                WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                    path2, "ConnStringDefault", "connectionString", tDbString);
            } catch {
                saved = false;
            }

            //修改数据库路径
            try {
                WebConf.ConfigEdit(Server.MapPath("../../") + "Web.config",
                    path, "dataPath", "value", txtDataPath.Text);
            } catch {
                saved = false;
            }

            WebUtils.Alert(this.Page, saved ? "修改成功！" : "失败了，请重新操作！", false);
            // Reloads from Web.config so the form and the attach label reflect what was actually
            // written.
            getData();
        }

        /// <summary>
        /// 附加数据库
        /// </summary>
        protected void lbtnFJ_Click(object sender, EventArgs e)
        {
            // txtDataPath is taken relative to the site root, two folders above this page.
            String mdfPath = Server.MapPath("../../" + txtDataPath.Text);

            try {
                string sql = String.Empty;

                if (System.IO.File.Exists(mdfPath)) {
                    // The database name is fixed as sp, and single quotes are doubled for the
                    // T-SQL literals. The log path replaces "Data.MDF" case-sensitively, e.g.
                    // D:\db\SpData.MDF becomes D:\db\SpLog.LDF. A file name without that text
                    // gives the same path for both files.
                    sql = "EXEC sp_attach_db   @dbname   =   N'sp',   @filename1   =   '" + mdfPath.Replace("'", "''") + "',@filename2='"
                        + mdfPath.Replace("Data.MDF", "Log.LDF").Replace("'", "''") + "'";
                    // Connects to master with the IP, user and password currently in the form, not
                    // the saved connection string, so a database can be attached before the
                    // settings are submitted.
                    using (SqlConnection conn = new SqlConnection(String.Format("Data Source={0};Initial Catalog=master;User ID={1};PWD={2}",
                        txtDataIP.Text.Trim(), txtDataUserID.Text.Trim(), txtDataPassword.Text.Trim()))) {
                        lock (conn) {
                            conn.Open();
                            SqlCommand cmd = new SqlCommand(sql, conn);
                            cmd.ExecuteNonQuery();
                        }
                    }
                } else {
                    // Returns before the success alert and leaves the attach label as it was.
                    WebUtils.Alert(this.Page, "数据库文件不存在！", false);
                    return;
                }

                WebUtils.Alert(this.Page, "成功附加数据库文件！", false);
                lblDataMsg.Text = "<font color='red'>已附加</a>";
            } catch {
                // Any connection or command failure lands here and leaves the label unchanged.
                WebUtils.Alert(this.Page, "失败!请检查数据库服务相关信息,如IP等！", false);
            }
        }
        #endregion
    }
}
