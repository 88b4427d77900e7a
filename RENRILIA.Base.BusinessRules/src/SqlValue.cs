namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// 拼接SQL条件时对字符串值进行转义
	/// </summary>
	internal static class SqlValue
	{
		/// <summary>
		/// 将单引号转义为两个单引号
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string Escape(string value)
		{
			// Null is returned unchanged; otherwise O'Neil becomes O''Neil.
			if(null==value)
			{
				return value;
			}
			return value.Replace("'","''");
		}
	}
}
