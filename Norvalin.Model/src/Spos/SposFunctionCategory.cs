/*
 * One function category row; it carries CategoryID as well as ParentID, TypeID and SortID, and its
 * Name and NickName start empty.
 */
using System;

namespace Norvalin.Model.Spos
{
    /// <summary>
    /// 实体类:SposFunctionCategory
    /// </summary>
    public class SposFunctionCategory
    {
        public int ID { get; set; }
        public int CategoryID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; } = "";
        public string NickName { get; set; } = "";
        public int TypeID { get; set; }
        public int SortID { get; set; }
    }
}
