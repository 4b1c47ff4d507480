/*
 * Static facade for nutrition records: add, update, delete and fetch by ID go straight to one
 * shared data-access SposNutrition. No list method is offered here.
 */
namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:SposNutrition
    /// </summary>
    public static class SposNutrition
    {
        private static readonly Norvalin.DAL.Spos.SposNutrition dal = new Norvalin.DAL.Spos.SposNutrition();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Spos.SposNutrition model)
        {
            // Returns the ID reported by the data layer for the inserted row.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Spos.SposNutrition model)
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
        public static Norvalin.Model.Spos.SposNutrition GetModel(int ID)
        {
            // The result comes from the data layer as is; nothing here handles a missing record.
            return dal.GetModel(ID);
        }
    }
}
