/*
 * Builds SQL text by string concatenation: an OR-joined equality filter from a comma-separated
 * value list, escaping of text for SQL Server and MySQL string literals, and removal of
 * whitespace.
 */
using System;
using System.Globalization;

namespace tordenia.os.Util
{
	public class SqlUtil
	{
		public static string GetSqlWhere(string fieldName, string fieldValues)
		{
			if (String.IsNullOrEmpty(fieldValues))
			{
				return null;
			}

			// Example: fieldName "id" with fieldValues "1,,abc" gives "id = 1 OR id = 'abc'";
			// empty items are skipped, and null or empty input, or only commas, returns null.
			var array = fieldValues.Split(',');
			string whereSql = null;
            foreach (string temp in array)
			{
				if (String.IsNullOrEmpty(temp))
				{
					continue;
				}

				if (!String.IsNullOrEmpty(whereSql))
				{
					whereSql += " OR ";
				}

				whereSql += string.Format("{0} = {1}", fieldName, ToSqlLiteral(temp));
			}
			return whereSql;
		}

		private static string ToSqlLiteral(string value)
		{
			decimal number;
			// A value that parses as a plain invariant decimal, allowing a sign, a point and
			// surrounding spaces, is inserted unquoted exactly as written.
			if (decimal.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
			{
				return value;
			}

			string trimmed = value.Trim();
			// A value already wrapped in single quotes whose inner quotes all come in doubled
			// pairs is kept; otherwise each quote is doubled and the value wrapped, so O'Neil
			// becomes 'O''Neil'.
			if (trimmed.Length >= 2 && trimmed.StartsWith("'") && trimmed.EndsWith("'")
				&& trimmed.Substring(1, trimmed.Length - 2).Replace("''", "").IndexOf('\'') < 0)
			{
				return trimmed;
			}

			return "'" + value.Replace("'", "''") + "'";
		}

        /// <summary>
        /// 针对SQL SERVER，需要在需保存的文本进行特定的处理。
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetValue4SqlServer(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }
            else
                return source.Replace("'", "''");
        }

        /// <summary>
        /// 针对MySQL：引号与反斜杠需转义
        /// </summary>
        public static string GetValue4MySql(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }
            else
                return source.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 去掉文本中所有的空白字符；null 原样返回
        /// </summary>
        public static string RemoveSpace(string text)
        {
            // \s matches spaces, tabs and line breaks alike.
            return text == null ? null : System.Text.RegularExpressions.Regex.Replace(text, @"\s", "");
        }
	}
}
