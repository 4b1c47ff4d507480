/*
 * One tag row with SposArticleID, TagName and SearchNum; TagName starts as an empty string.
 */
using System;

namespace Norvalin.Model.Article
{
    /// <summary>
    /// 实体类:SposArticleTag
    /// </summary>
    public class SposArticleTag
    {
        public int ID { get; set; }
        public int SposArticleID { get; set; }
        public string TagName { get; set; } = "";
        public int SearchNum { get; set; }
    }
}
