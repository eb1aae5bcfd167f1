/*
 * Loads the name/value pairs of one SysType from sys_infoset into a case-insensitive dictionary
 * once, at construction, and exposes them as read-only dynamic properties. The parameterless
 * constructor uses the Parking type. Reading a missing name makes the dynamic lookup fail, and
 * every assignment is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server;
using TordeNia.Common.Data;
using System.Dynamic;

namespace TordeNia.Web.Providers
{
    public class SystemParameter : DynamicObject
    {
        Dictionary<string, string> _dic;

        public SystemParameter()
            : this("Parking")
        {

        }

        string _conn = System.Configuration.ConfigurationManager.AppSettings["DBConnection"];

        public SystemParameter(string type)
        {
            string sql = @"select [ItemName],[ItemValue] from sys_infoset
                where [SysType]='{0}'";

            // A null type becomes empty, and single quotes are doubled so the value stays inside
            // the literal.
            sql = string.Format(sql, (type ?? string.Empty).Replace("'", "''"));

            _dic = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);

            using (var db = new DbContext(_conn))
            {
                var rs = db.Query(sql);

                foreach (dynamic o in rs)
                {
                    // When names repeat, ignoring case, the first row read wins.
                    if(!_dic.ContainsKey(o.ItemName))
                    {
                        _dic.Add(o.ItemName, o.ItemValue);
                    }
                }
            }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            string name = binder.Name;

            string data = string.Empty;

            bool _found = _dic.TryGetValue(name, out data);

            result = data;

            return _found;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            return false;

        }
    }
}
