/*
 * Plain settable properties for one tag row. TagName starts empty rather than null, and SearchNum
 * starts at zero.
 */
using System;

namespace Norvalin.Model.Spos
{
    /// <summary>
    /// 实体类:SposTag
    /// </summary>
    public class SposTag
    {
        public int ID { get; set; }
        public int SposID { get; set; }
        public string TagName { get; set; } = "";
        public int SearchNum { get; set; }
    }
}
