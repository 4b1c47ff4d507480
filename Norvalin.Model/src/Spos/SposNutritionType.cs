/*
 * One nutrition type row with ParentID, TypeID and SortID as ints and a Name that starts empty.
 */
using System;

namespace Norvalin.Model.Spos
{
    /// <summary>
    /// 实体类:SposNutritionType
    /// </summary>
    public class SposNutritionType
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; } = "";
        public int TypeID { get; set; }
        public int SortID { get; set; }
    }
}
