/*
 * Static facade for Spos local category records. It relays add, update, delete, fetch by ID and
 * two list forms to one shared data-access object, with no logic of its own.
 */
using System.Collections.Generic;
using System.Data;

namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:SposLocalCategory
    /// </summary>
    public static class SposLocalCategory
    {
        /// <summary>
        /// Static readonly, so it is created once before first use and reused by every call.
        /// </summary>
        private static readonly Norvalin.DAL.Spos.SposLocalCategory dal = new Norvalin.DAL.Spos.SposLocalCategory();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Spos.SposLocalCategory model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Spos.SposLocalCategory model)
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
        public static Norvalin.Model.Spos.SposLocalCategory GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public static DataSet GetAllList()
        {
            // Empty condition string; the DataSet comes straight from GetList without change.
            return dal.GetList("");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Spos.SposLocalCategory> GetModelList(string strWhere)
        {
            // Caller-built condition string, forwarded as is, with the typed list returned
            // untouched.
            return dal.GetListArray(strWhere);
        }
    }
}
