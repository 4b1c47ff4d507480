/*
 * One article category row; ParentID and SortID are plain ints, and strings default to empty.
 */
using System;

namespace Norvalin.Model.Article
{
    /// <summary>
    /// 实体类:SposArticleCategory
    /// </summary>
    public class SposArticleCategory
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; } = "";
        public int TypeID { get; set; }
        public int SortID { get; set; }
    }
}
