// 替代品：LTP.Common.DEncrypt（无注册源提供该库）。
// 本项目自己的单向变换：UTF-8 字节的 SHA-256，以大写十六进制表示；database/ 中首个管理员的密码即其结果。
using System;
using System.Security.Cryptography;
using System.Text;

namespace LTP.Common.DEncrypt
{
    /// <summary>
    /// 密码加密
    /// </summary>
    public static class DEncrypt
    {
        public static string Encrypt(string original)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // The library's Encrypt is reversible; this is not.
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(original))).Replace("-", "");
            }
        }
    }
}
