/*
 * Static facade offering only delete, fetch by ID and a filtered list for SposStuff records.
 * Adding and updating are not exposed here.
 */
using System.Collections.Generic;

namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:SposStuff
    /// </summary>
    public static class SposStuff
    {
        private static readonly Norvalin.DAL.Spos.SposStuff dal = new Norvalin.DAL.Spos.SposStuff();

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(int ID)
        {
            dal.Delete(ID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static Norvalin.Model.Spos.SposStuff GetModel(int ID)
        {
            // Whatever the data layer returns for this ID is passed back as is.
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Spos.SposStuff> GetModelList(string strWhere)
        {
            // The condition string goes to the data layer without change.
            return dal.GetListArray(strWhere);
        }
    }
}
