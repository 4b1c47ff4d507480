/*
 * Static facade that adds, deletes and lists article tags through one shared data-access object.
 * This class offers no update and no single fetch.
 */
using System.Collections.Generic;

namespace Norvalin.BLL.Article
{
    /// <summary>
    /// 业务逻辑类:SposArticleTag
    /// </summary>
    public static class SposArticleTag
    {
        private static readonly Norvalin.DAL.Article.SposArticleTag dal = new Norvalin.DAL.Article.SposArticleTag();

        /// <summary>
        /// 增加一条数据，返回新记录的ID
        /// </summary>
        public static int Add(Norvalin.Model.Article.SposArticleTag model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(int ID)
        {
            dal.Delete(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Article.SposArticleTag> GetModelList(string strWhere)
        {
            // The condition string goes to the data layer unchanged.
            return dal.GetListArray(strWhere);
        }
    }
}
