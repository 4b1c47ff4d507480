/*
 * Static helpers for front-end pages. One builds a type's full path name by walking up its parent
 * chain one lookup at a time. The other reads the recently viewed list from a cookie into a
 * three-column table, using at most ten entries.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Norvalin.WebUI.Common
{
    public class DataAgent
    {
        #region 公用

        /// <summary>
        /// With "&gt;" as PathStr the result reads like "Parent&gt;Child"; an unknown id returns
        /// "&amp;nbsp;" so that a table cell does not collapse.
        /// </summary>
        public static string GetSposNutritionTypeNameById(int xId, string PathStr)
        {
            string retStr = "";
            getSposNutritionTypeF(xId, PathStr, "", out retStr);
            if (retStr.Length > 0) return retStr;
            else return "&nbsp;";
        }

        /// <summary>
        /// Each call puts the current name in front of the path built so far and recurses to the
        /// parent. It stops at a top-level type or a missing id, returning the path built up to
        /// that point. For example, id 7 named C with parent 3 named B, whose parent is 0, gives
        /// "B" + PathStr + "C".
        /// </summary>
        private static void getSposNutritionTypeF(int xId, string PathStr, string inStr, out string RetStr)
        {
            Norvalin.Model.Spos.SposNutritionType sModel = Norvalin.BLL.Spos.SposNutritionType.GetModel(xId);
            if (sModel == null) RetStr = inStr;
            else if (sModel.ParentID > 0)
            {
                if (inStr.Length > 0) RetStr = sModel.Name + PathStr + inStr;
                else RetStr = sModel.Name;
                getSposNutritionTypeF(sModel.ParentID, PathStr, RetStr, out RetStr);
            }
            else
            {
                if (inStr.Length > 0) RetStr = sModel.Name + PathStr + inStr;
                else RetStr = sModel.Name;
            }
        }

        /// <summary>
        /// 取得最近浏览菜谱表格
        /// </summary>
        public static DataTable getRecentlydt()
        {
            DataTable retdt = new DataTable();
            retdt.Columns.Add("ID");
            retdt.Columns.Add("Title");
            retdt.Columns.Add("CDate");
            string retStr = "";
            try
            {
                // A missing cookie throws inside the try, leaving retStr empty, so an empty table
                // is returned.
                retStr = HttpContext.Current.Request.Cookies["cookRecently"].Value;
            }
            catch { }

            retStr = HttpUtility.UrlDecode(retStr);
            if (retStr.Length > 0)
            {
                // Entries are separated by '&', and only the first ten are read.
                string[] RetStrArr = retStr.Split('&');
                if (RetStrArr.Length > 0)
                {
                    int j = RetStrArr.Length;
                    if (j > 10) j = 10;
                    for (int i = 0; i < j; i++)
                    {
                        if (RetStrArr[i].Trim().Length > 0)
                        {
                            string str = RetStrArr[i].Trim();
                            // An entry needs two separate bars with at least one character between
                            // them. For "15|Soup|x", the first bar is at 2 and the last at 7, so
                            // the title is "Soup", the ID is "15" and the date is "x". Bars inside
                            // the title stay part of it.
                            if (str.LastIndexOf('|') - str.IndexOf('|') > 1)
                            {
                                DataRow dr = retdt.NewRow();
                                dr["Title"] = str.Substring(str.IndexOf('|') + 1, str.LastIndexOf('|') - str.IndexOf('|') - 1);
                                dr["ID"] = str.Substring(0, str.IndexOf('|'));
                                dr["CDate"] = str.Substring(str.LastIndexOf('|') + 1);
                                retdt.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            return retdt;
        }
        #endregion
    }
}
