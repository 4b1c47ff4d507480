/*
 * Static facade for article category records. It forwards add, update, delete, a single fetch and
 * two list queries to one shared data-access object, checking and changing nothing on the way.
 */
using System.Collections.Generic;
using System.Data;

namespace Norvalin.BLL.Article
{
    /// <summary>
    /// 业务逻辑类:SposArticleCategory
    /// </summary>
    public static class SposArticleCategory
    {
        /// <summary>
        /// Created once, before first use; every method below shares it.
        /// </summary>
        private static readonly Norvalin.DAL.Article.SposArticleCategory dal = new Norvalin.DAL.Article.SposArticleCategory();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Article.SposArticleCategory model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Article.SposArticleCategory model)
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
        public static Norvalin.Model.Article.SposArticleCategory GetModel(int ID)
        {
            return dal.GetModel(ID);
        }

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public static DataSet GetAllList()
        {
            // Passes an empty condition string; the data layer's GetList decides which rows that
            // selects.
            return dal.GetList("");
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Article.SposArticleCategory> GetModelList(string strWhere)
        {
            // strWhere is handed through as is, so the caller owns its content and format.
            return dal.GetListArray(strWhere);
        }
    }
}
