/*
 * Static facade for article records: add, update, delete and fetch by ID. Each call goes unchanged
 * to one shared data-access SposArticle, which builds a parameterized SQL command for every call.
 */
namespace Norvalin.BLL.Article
{
    /// <summary>
    /// 业务逻辑类:SposArticle
    /// </summary>
    public static class SposArticle
    {
        private static readonly Norvalin.DAL.Article.SposArticle dal = new Norvalin.DAL.Article.SposArticle();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Article.SposArticle model)
        {
            // The data layer returns the new identity value, or 0 when that value cannot be read
            // as an int.
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Article.SposArticle model)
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
        public static Norvalin.Model.Article.SposArticle GetModel(int ID)
        {
            // Null when no row has this ID.
            return dal.GetModel(ID);
        }
    }
}
