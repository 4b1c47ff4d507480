/*
 * Plain settable properties for one type row. Name starts empty rather than null, and the admin
 * list orders these rows by SortID.
 */
using System;

namespace Norvalin.Model.Spos
{
    /// <summary>
    /// 实体类:SposStuffType
    /// </summary>
    public class SposStuffType
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; } = "";
        public int TypeID { get; set; }
        public int SortID { get; set; }
    }
}
