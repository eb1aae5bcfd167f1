/*
 * Supplies drop-down options from a database table, described by a comma-separated argument string
 * and queried again each time Options is enumerated.
 */
using TordeNia.Common;
using TordeNia.Common.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALROREN.Report.Providers
{
    public class TableOptionsProvider : OptionsProviderBase
    {
        private const char _split = ',';

        private string _tableName;

        private string _keyField;

        private string _valueField;

        private string _where;

        public TableOptionsProvider(string args, DbContext db)
            : base(db)
        {
            // Splitting on every comma means the condition cannot contain a comma, since that
            // produces five parts and throws.
            string[] strs = args.Split(_split);
            if ((strs.Length != 3) && (strs.Length != 4))
                throw new ArgumentException("参数必须是以,隔开的字符串(表名,值字段,显示字段[,条件])");
           
            this._tableName = strs[0];
            this._keyField = strs[1];
            this._valueField = strs[2];

            if (strs.Length == 4) this._where = strs[3];
        }

        #region IOptionsProvider 成员

        public override IEnumerable<TordeNia.Common.KeyValue<string, string>> Options
        {
            get
            {
                // For example, args "Dept,Id,Name,Enabled=1" gives "select Id,Name from Dept where
                // Enabled=1". Each row yields its key and value as text, with DBNull becoming an
                // empty string.
                string sql = "select {0},{1} from {2}";
                string commandText = string.Format(sql, this._keyField, this._valueField, this._tableName);
                if(!string.IsNullOrWhiteSpace(this._where))
                {
                    commandText = string.Concat(commandText, " where ", this._where);
                }
                // The iterator is lazy, so no query runs until enumeration begins.
                System.Data.DataTable map = this.Db.QueryTable(commandText);
                foreach (System.Data.DataRow row in map.Rows)
                {
                    yield return new KeyValue<string, string>(
                        row[_keyField].ToString(), row[_valueField].ToString());
                }
            }
        }

        #endregion
    }
}
