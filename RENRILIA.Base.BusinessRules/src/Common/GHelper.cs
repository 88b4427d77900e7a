using System;
using System.Security.Cryptography;
using System.Text;

namespace RENRILIA.Base.Common
{
    /// <summary>
    /// Converts database values and hashes passwords.
    /// </summary>
    public class GHelper
    {
        /// <summary>
        /// The value as text, "" for null or DBNull.
        /// </summary>
        public static string GetDBString(object value)
        {
            return IsNull(value) ? "" : value.ToString();
        }

        /// <summary>
        /// The value as true or false, false for null or DBNull.
        /// </summary>
        public static bool GetDBBool(object value)
        {
            return IsNull(value) ? false : Convert.ToBoolean(value);
        }

        /// <summary>
        /// The value as a date, DateTime.MinValue for null or DBNull.
        /// </summary>
        public static DateTime GetDBDateTime(object value)
        {
            return IsNull(value) ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        /// <summary>
        /// SHA-1 of the text's UTF-8 bytes, as upper-case hex.
        /// </summary>
        public static string HashString(string text)
        {
            return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text)));
        }

        private static bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }
    }
}
