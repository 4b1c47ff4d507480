/*
 * Carries one Spos row with all its text, flags, dates and counters. Every string property starts
 * empty, and value types start at their defaults.
 */
using System;

namespace Norvalin.Model.Spos
{
    /// <summary>
    /// 实体类:Spos
    /// </summary>
    public class Spos
    {
        public int ID { get; set; }
        /// <summary>
        /// CategoryIDs, LocalCategoryIDs, SposFunctionCategoryIDs and OtherCategoryIDs hold ID
        /// lists as text, each beside a matching Name string. Nothing here parses them, so their
        /// format is whatever the writer stores.
        /// </summary>
        public string CategoryIDs { get; set; } = "";
        public string LocalCategoryIDs { get; set; } = "";
        public string SposFunctionCategoryIDs { get; set; } = "";
        public string OtherCategoryIDs { get; set; } = "";
        public string CategoryName { get; set; } = "";
        public string LocalCategoryName { get; set; } = "";
        public string SposFunctionCategoryName { get; set; } = "";
        public string OtherCategoryName { get; set; } = "";
        public string Pic { get; set; } = "";
        public string Title { get; set; } = "";
        public string Title2 { get; set; } = "";
        public string Content { get; set; } = "";
        /// <summary>
        /// Three more ID lists kept as text, not as ints or collections.
        /// </summary>
        public string TogethersSposStuffIDs { get; set; } = "";
        public string AccessoriesSposStuffIDs { get; set; } = "";
        public string SeasoningSposStuffIDs { get; set; } = "";
        public string Features { get; set; } = "";
        public string SposTechnology { get; set; } = "";
        public string MakeMethods { get; set; } = "";
        public DateTime CreateDT { get; set; }
        public string FitSeason { get; set; } = "";
        public string FitTime { get; set; } = "";
        public string OtherContent { get; set; } = "";
        public string DataSource { get; set; } = "";
        public string Author { get; set; } = "";
        public bool IsUser { get; set; }
        public bool IsIndexPic { get; set; }
        public bool IsTop { get; set; }
        public DateTime UpdateDT { get; set; }
        public int UpdateUserID { get; set; }
        public int UserID { get; set; }
        public string Taste { get; set; } = "";
        public string ProductionTime { get; set; } = "";
        public bool IsFeatures { get; set; }
        /// <summary>
        /// ChkHot and BrowseHot are counters; BLL Spos offers setChkHot and setBrowseHot, which
        /// take only an ID, to change them.
        /// </summary>
        public int ChkHot { get; set; }
        public int BrowseHot { get; set; }
    }
}
