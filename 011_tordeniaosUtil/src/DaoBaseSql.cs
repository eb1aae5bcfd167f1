using System;

namespace tordenia.os.Util
{
    /// <summary>
    /// The SQL pieces the DAOs build their statements with, in the form of the accessor's provider.
    /// </summary>
    public partial class DaoBase
    {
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
    }
}
