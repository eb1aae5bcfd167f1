/*
 * Dynamic property bag over the system info rows of one SysType. The constructor loads item names
 * and values into a dictionary with lowercased keys, and dynamic member reads and writes go
 * through that dictionary. Edits to existing items are tracked, and Save writes only those edits
 * back through Sys_InfoSet. Because Obsolete is passed true, any reference to the class is a
 * compile error.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace PELVOTO.Business.Models
{
    [Obsolete("废弃的类,请用CA.AB.Parameters.ParkParameters", true)]
    class SysParams : DynamicObject
    {
        /// <summary>
        /// 系统类型
        /// </summary>
        public string SysType { get; private set; }

        private IDictionary<string/*itemname*/, string> _dic = null;
        private IDictionary<string/*itemname*/, string> _changed = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sysType">系统类型</param>
        public SysParams(string sysType)
        {
            SysType = sysType;
            // Keys are lowercased so member names match without regard to case. Two item names
            // that differ only in case make ToDictionary throw ArgumentException.
            _dic = InitData().ToDictionary(i => i.Key.ToLower(), i => i.Value);
            _changed = new Dictionary<string, string>();
        }

        private IEnumerable<KeyValue<string, string>> InitData()
        {
            return BLL.Sys_InfoSet.Instance().GetList()
                .Where(i => i.SysType == SysType)
                .Select(i => new KeyValue<string, string>(i.ItemName, i.ItemValue));
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var key = binder.Name.ToLower();
            string value = string.Empty;
            // A missing key returns false, which the dynamic binder turns into a
            // RuntimeBinderException at the call site.
            var exists = _dic.TryGetValue(key, out value);

            result = value;
            return exists;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            if (value.GetType() != typeof(string))
                throw new ArgumentException("property must be a string");
            string newValue = (string)value;
            string key = binder.Name.ToLower();
            string oldValue = string.Empty;
            // Only an existing key whose value actually changes is recorded in _changed. A new
            // name is still added to _dic below, but Save never writes it.
            if (_dic.TryGetValue(key, out oldValue))
            {
                if (oldValue != newValue)
                {
                    _dic[key] = newValue;

                    //记录被修改的value
                    _changed[key] = newValue;
                }
            }

            _dic[key] = value as string;

            return true;
        }

        public virtual bool Save()
        {
            bool result = true;
            var infos = BLL.Sys_InfoSet.Instance().GetList()
                .Where(i => i.SysType == SysType);
            // The inner join on lowercased item name keeps just the stored rows that were edited.
            // _changed is not cleared afterwards, so a second Save writes the same values again.
            var si = infos.Join(_changed, item => item.ItemName.ToLower(), c => c.Key, (item, c) => item);
            foreach (var item in si)
            {
                item.ItemValue = _changed[item.ItemName.ToLower()];
                // Once an Update returns false, result stays false.
                result = result && BLL.Sys_InfoSet.Instance().Update(item);
            }

            return result;
        }
    }
}
