/*
 * Holds one admin account row; its string properties start as empty strings, not null.
 */
using System;

namespace Norvalin.Model.Admin
{
    /// <summary>
    /// 实体类:Admin
    /// </summary>
    public class Admin
    {
        public int ID { get; set; }
        public string Account { get; set; } = "";
        public string Password { get; set; } = "";
    }
}
