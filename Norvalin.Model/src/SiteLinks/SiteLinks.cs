/*
 * One site link row: SiteName, SiteLogo, SiteDisc and SiteURL text, the IsPic and IsVisible flags,
 * and SortID. Strings start empty and flags start false.
 */
using System;

namespace Norvalin.Model.SiteLinks
{
    /// <summary>
    /// 实体类:SiteLinks
    /// </summary>
    public class SiteLinks
    {
        public int ID { get; set; }
        public string SiteName { get; set; } = "";
        public string SiteLogo { get; set; } = "";
        public string SiteDisc { get; set; } = "";
        public string SiteURL { get; set; } = "";
        public bool IsPic { get; set; }
        public bool IsVisible { get; set; }
        public int SortID { get; set; }
    }
}
