using System;

namespace tordenia.os.Util
{
    /// <summary>
    /// The SQL pieces the DAOs build their statements with, in the form of the accessor's provider.
    /// </summary>
    public partial class DaoBase
    {
        /// <summary>
        /// Connection string a DAO was built with; it hands it on to the DAOs it creates
        /// </summary>
        protected string _connectString;

        /// <summary>
        /// A value as an SQL literal for a VALUES list: NULL for null, quoted (escaped) text for strings
        /// and dates, plain invariant text for numbers
        /// </summary>
        public string GetFieldValueSqlEx(object fieldValue)
        {
            if (fieldValue == null || fieldValue == DBNull.Value) return "NULL";
            if (fieldValue is DateTime) return DBAccessor.GetFieldValueSql((DateTime)fieldValue);
            if (fieldValue is bool) return (bool)fieldValue ? "1" : "0";
            if (fieldValue is string) return "'" + DBAccessor.GetFieldValueSql((string)fieldValue) + "'";
            return Convert.ToString(fieldValue, System.Globalization.CultureInfo.InvariantCulture);
        }

        public string GetFieldValueSql(string fieldValue)
        {
            return DBAccessor.GetFieldValueSql(fieldValue);
        }

        public string GetFieldValueSql(DateTime fieldValue)
        {
            return DBAccessor.GetFieldValueSql(fieldValue);
        }

        public string GetFieldSql4ShortDateText(string field, DateTime value)
        {
            return DBAccessor.GetFieldSql4ShortDateText(field, value);
        }

        /// <summary>
        /// 数据库类型(由带类型和连接字符串的 DAO 构造函数设置)
        /// </summary>
        public DataProvider DBProvider { get; set; }

        /// <summary>
        /// A bool as the unquoted SQL bit literal: 1 or 0
        /// </summary>
        public string GetFieldValueSql(bool fieldValue)
        {
            return fieldValue ? "1" : "0";
        }
    }
}
