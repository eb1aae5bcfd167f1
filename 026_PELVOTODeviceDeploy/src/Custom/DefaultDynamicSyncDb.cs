using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace PELVOTO.Custom.BLTaxReport
{
    /// <summary>
    /// Builds the statements that mirror a device row into a tax-report sync table. The record
    /// carries the listed fields; a listed field it does not carry is a time stamp (BookTime,
    /// LMTime) and takes the current time.
    /// </summary>
    public class DefaultDynamicSyncDb
    {
        private readonly string _table;
        private readonly string[] _fields;
        private readonly string[] _keys;
        private readonly TordeNia.Common.Data.DbContext _builder = new TordeNia.Common.Data.DbContext((string)null);

        public DefaultDynamicSyncDb(string table, string[] fields, string[] keys)
        {
            _table = table;
            _fields = fields;
            _keys = keys;
        }

        private IDictionary<string, object> Complete(object data)
        {
            var source = data as IDictionary<string, object> ?? new ExpandoObject();
            IDictionary<string, object> record = new ExpandoObject();
            foreach (var field in _fields)
            {
                object value;
                record[field] = source.TryGetValue(field, out value) ? value : DateTime.Now;
            }
            return record;
        }

        public string BuildInsertSql(object data)
        {
            return _builder.BuildInsertSql(Complete(data), _fields, false, _table);
        }

        public string BuildUpdateSql(object data)
        {
            return _builder.BuildUpdateSql(Complete(data), _keys, _fields, false, _table);
        }

        public string BuildDeleteSql(object data)
        {
            return _builder.BuildDeleteSql(Complete(data), _keys, _table);
        }
    }
}
