/*
 * Static facade for Spos records: two counter bumps keyed by record ID, plus add, update, delete
 * and fetch by ID. All calls go to one shared data-access Spos, and nothing is checked here.
 */
namespace Norvalin.BLL.Spos
{
    /// <summary>
    /// 业务逻辑类:Spos
    /// </summary>
    public static class Spos
    {
        private static readonly Norvalin.DAL.Spos.Spos dal = new Norvalin.DAL.Spos.Spos();

        /// <summary>
        /// 浏览次数加一
        /// </summary>
        public static void setBrowseHot(int sId)
        {
            // Takes only the ID, so the caller can change the counter without loading or passing
            // the whole model.
            dal.setBrowseHot(sId);
        }

        /// <summary>
        /// 点击次数加一
        /// </summary>
        public static void setChkHot(int sId)
        {
            // Same pattern as setBrowseHot, applied to the other counter.
            dal.setChkHot(sId);
        }

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Spos.Spos model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Spos.Spos model)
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
        public static Norvalin.Model.Spos.Spos GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
    }
}
