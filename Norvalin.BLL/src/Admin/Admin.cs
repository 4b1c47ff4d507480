/*
 * Exposes admin login, an existence check, filtered listing and updates as static calls that go
 * straight to one data-access Admin object. Nothing is checked or changed here, so both results
 * and exceptions come from the data layer.
 */
using System.Collections.Generic;

namespace Norvalin.BLL.Admin
{
    /// <summary>
    /// 业务逻辑类:Admin
    /// </summary>
    public static class Admin
    {
        /// <summary>
        /// Built once, before the class is first used, and shared by every call below.
        /// </summary>
        private static readonly Norvalin.DAL.Admin.Admin dal = new Norvalin.DAL.Admin.Admin();

        /// <summary>
        /// 管理员登录，登录成功时返回用户ID，登录失败时返回0
        /// </summary>
        public static int AdminLogin(string Account, string Password)
        {
            return dal.AdminLogin(Account, Password);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(int ID)
        {
            return dal.Exists(ID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<Norvalin.Model.Admin.Admin> GetModelList(string strWhere)
        {
            return dal.GetListArray(strWhere);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(Norvalin.Model.Admin.Admin model)
        {
            dal.Update(model);
        }
    }
}
