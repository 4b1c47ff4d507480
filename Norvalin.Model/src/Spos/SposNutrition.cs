/*
 * Carries one nutrition row: a type ID, Name and NickName, many free-text sections, Pic, sort
 * fields and a creation time.
 */
using System;

namespace Norvalin.Model.Spos
{
    /// <summary>
    /// 实体类:SposNutrition
    /// </summary>
    public class SposNutrition
    {
        public int ID { get; set; }
        public int SposNutritionTypeID { get; set; }
        public string Name { get; set; } = "";
        public string NickName { get; set; } = "";
        public string Abstract { get; set; } = "";
        public string Content { get; set; } = "";
        /// <summary>
        /// The text sections from HistoryFound to Other all start empty, so unset ones are empty
        /// strings rather than null.
        /// </summary>
        public string HistoryFound { get; set; } = "";
        public string MetabolicAbsorption { get; set; } = "";
        public string PhysiologicalFunction { get; set; } = "";
        public string NormalNeed { get; set; } = "";
        public string ExcessivePerformance { get; set; } = "";
        public string Deficiency { get; set; } = "";
        public string FoodSources { get; set; } = "";
        public string RelatedGroups { get; set; } = "";
        public string Other { get; set; } = "";
        public string Pic { get; set; } = "";
        public string ExtendedAttributes { get; set; } = "";
        public int TypeID { get; set; }
        public int SortID { get; set; }
        /// <summary>
        /// SortEnID is a string, unlike the int SortID beside it; CreateDT stays DateTime.MinValue
        /// until it is set.
        /// </summary>
        public string SortEnID { get; set; } = "";
        public DateTime CreateDT { get; set; }
    }
}
