/*
 * Static facade for site link records: add, update, delete and fetch by ID. Each call goes to one
 * shared data-access SiteLinks, created before first use, with no validation in between.
 */
namespace Norvalin.BLL.SiteLinks
{
    /// <summary>
    /// 业务逻辑类:SiteLinks
    /// </summary>
    public static class SiteLinks
    {
        private static readonly Norvalin.DAL.SiteLinks.SiteLinks dal = new Norvalin.DAL.SiteLinks.SiteLinks();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.SiteLinks.SiteLinks model)
        {
            // Returns whatever ID the data layer reports for the new row.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.SiteLinks.SiteLinks model)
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
        public static Norvalin.Model.SiteLinks.SiteLinks GetModel(int ID)
        {
            return dal.GetModel(ID);
        }
    }
}
