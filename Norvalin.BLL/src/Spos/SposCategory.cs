/*
 * Static facade for Spos category records. It passes add, update, delete, single fetch and list
 * queries straight to one shared data-access SposCategory made before first use.
 */
using System.Collections.Generic;
using System.Data;

namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:SposCategory
    /// </summary>
    public static class SposCategory
    {
        private static readonly Norvalin.DAL.Spos.SposCategory dal = new Norvalin.DAL.Spos.SposCategory();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Spos.SposCategory model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Spos.SposCategory model)
        {
            dal.Update(model);
        }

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
        public static Norvalin.Model.Spos.SposCategory GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public static DataSet GetAllList()
        {
            // Sends an empty condition string, and the data layer's GetList decides what that
            // selects. The result comes back as a DataSet rather than as models.
            return dal.GetList("");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Spos.SposCategory> GetModelList(string strWhere)
        {
            // strWhere reaches the data layer unchanged; the caller supplies its whole content.
            return dal.GetListArray(strWhere);
        }
    }
}
