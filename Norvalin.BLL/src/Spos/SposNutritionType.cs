/*
 * Static facade for nutrition type records. It forwards add, update, delete, fetch by ID and a
 * filtered list to one shared data-access object, created once before first use.
 */
using System.Collections.Generic;

namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:SposNutritionType
    /// </summary>
    public static class SposNutritionType
    {
        private static readonly Norvalin.DAL.Spos.SposNutritionType dal = new Norvalin.DAL.Spos.SposNutritionType();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Spos.SposNutritionType model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Spos.SposNutritionType model)
        {
            // Forwards the whole model; the data layer decides which columns get written.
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
        public static Norvalin.Model.Spos.SposNutritionType GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Spos.SposNutritionType> GetModelList(string strWhere)
        {
            // Only a typed list is offered here, with no DataSet variant; strWhere is forwarded
            // without change.
            return dal.GetListArray(strWhere);
        }
    }
}
