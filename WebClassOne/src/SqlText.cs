/*
 * Doubles single quotes so a value can sit inside a quoted SQL literal.
 */
using System;
namespace WebClassOne
{
	internal static class SqlText
	{
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		public static string Escape(string value)
		{
			if (value == null)
			{
				// null passes through, and concatenating it yields '' in the SQL.
				return null;
			}
			return value.Replace("'", "''");
		}
	}
}
