/*
 * Holds one stuff row as plain settable properties and has no behaviour of its own. Every string
 * property starts as an empty string, so a new instance carries no null text until a caller
 * assigns one. The ints SposStuffTypeID, TypeID and SortID start at zero.
 */
using System;

namespace Norvalin.Model.Spos
{
    /// <summary>
    /// 实体类:SposStuff
    /// </summary>
    public class SposStuff
    {
        public int ID { get; set; }
        public int SposStuffTypeID { get; set; }
        public string Name { get; set; } = "";
        public string NickName { get; set; } = "";
        public string Content { get; set; } = "";
        public string NutritionalAnalysis { get; set; } = "";
        public string RelatedGroups { get; set; } = "";
        public string Tips { get; set; } = "";
        public string GramsFood { get; set; } = "";
        public string TherapeuticCffect { get; set; } = "";
        public string Nutrients { get; set; } = "";
        public string Other { get; set; } = "";
        public string ExtendedAttributes { get; set; } = "";
        public int TypeID { get; set; }
        public string Pic { get; set; } = "";
        public int SortID { get; set; }
    }
}
