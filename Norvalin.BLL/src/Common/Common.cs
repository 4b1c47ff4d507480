/*
 * Static facade over shared data-access helpers that take a table name. One returns the largest
 * sort number in a table; the other returns one page of rows with an optional total count.
 */
using System.Data;

namespace Norvalin.BLL.Common
{
    /// <summary>
    /// 业务逻辑类:Common
    /// </summary>
    public static class Common
    {
        private static readonly Norvalin.DAL.Common.Common dal = new Norvalin.DAL.Common.Common();

        /// <summary>
        /// 得到表中最大的排序号，表为空时返回9999
        /// </summary>
        public static int GetMaxSortID(string tabName)
        {
            return dal.GetMaxSortID(tabName);
        }

        /// <summary>
        /// 分页获取数据列表，IsReCount为真时第二个表返回总数Total
        /// </summary>
        public static DataSet GetdDataListByPage(string tblName, string fldName, string OrderfldName, int PageSize, int PageIndex, bool IsReCount, bool OrderType, string strWhere)
        {
            // All eight arguments go through unchanged and in the same order; table and column
            // names travel as plain strings.
            return dal.GetdDataListByPage(tblName, fldName, OrderfldName, PageSize, PageIndex, IsReCount, OrderType, strWhere);
        }
    }
}
