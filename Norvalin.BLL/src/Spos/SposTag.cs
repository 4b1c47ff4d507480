/*
 * Static facade that adds, deletes and lists Spos tags through one shared data-access object. No
 * update or single fetch exists here.
 */
using System.Collections.Generic;

namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:SposTag
    /// </summary>
    public static class SposTag
    {
        private static readonly Norvalin.DAL.Spos.SposTag dal = new Norvalin.DAL.Spos.SposTag();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Spos.SposTag model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(int ID)
        {
            dal.Delete(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Spos.SposTag> GetModelList(string strWhere)
        {
            // The condition string is forwarded as is, and the list comes back unchanged.
            return dal.GetListArray(strWhere);
        }
    }
}
