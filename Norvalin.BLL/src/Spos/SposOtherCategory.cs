/*
 * Static facade for Spos other-category records. Add, update, delete, single fetch and both list
 * forms are relayed unchanged to one shared data-access SposOtherCategory.
 */
using System.Collections.Generic;
using System.Data;

namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:SposOtherCategory
    /// </summary>
    public static class SposOtherCategory
    {
        /// <summary>
        /// One instance per application domain, made before first use and shared by all calls.
        /// </summary>
        private static readonly Norvalin.DAL.Spos.SposOtherCategory dal = new Norvalin.DAL.Spos.SposOtherCategory();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Spos.SposOtherCategory model)
        {
            // Returns the new row's ID as reported by the data layer.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Spos.SposOtherCategory model)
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
        public static Norvalin.Model.Spos.SposOtherCategory GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public static DataSet GetAllList()
        {
            // Empty condition string; the result is returned as a DataSet.
            return dal.GetList("");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Spos.SposOtherCategory> GetModelList(string strWhere)
        {
            // Typed models for a caller-supplied condition string, which is passed through
            // unchanged.
            return dal.GetListArray(strWhere);
        }
    }
}
