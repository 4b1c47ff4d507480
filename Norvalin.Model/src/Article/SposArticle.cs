/*
 * Carries one SposArticle row between the data and business layers. Strings start empty, and value
 * types start at 0, false or DateTime.MinValue, which the data layer's ReaderBind leaves in place
 * for NULL columns.
 */
using System;

namespace Norvalin.Model.Article
{
    /// <summary>
    /// 实体类:SposArticle
    /// </summary>
    public class SposArticle
    {
        public int ID { get; set; }
        public int CategoryID { get; set; }
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public string Pic { get; set; } = "";
        public DateTime CreateDT { get; set; }
        public string DataSource { get; set; } = "";
        public string Author { get; set; } = "";
        public bool IsTop { get; set; }
        public bool IsUser { get; set; }
        public DateTime UpdateDT { get; set; }
        public int UpdateUserID { get; set; }
        public int UserID { get; set; }
    }
}
