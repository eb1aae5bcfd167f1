/*
 * Configuration element for a notice. It holds a required key and an origins attribute with a
 * comma-separated list of state numbers, which OriginStates exposes parsed.
 */
#region 引入命名空间
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System;

#endregion
namespace ALROREN.AM.Unity.Configurations
{
    public class NoticeElement : ConfigurationElement
    {
        /// <summary>
        /// Filled on the first read of OriginStates and reused afterwards, so a later change to
        /// Origins is not reflected.
        /// </summary>
        List<int> _originStates;
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get
            {
                return (string)this["key"];
            }
            set
            {
                this["key"] = value;
            }
        }
        [ConfigurationProperty("origins", DefaultValue = "", IsRequired = true)]
        public string Origins
        {
            get
            {
                return (string)this["origins"];
            }
            set
            {
                this["origins"] = value;
            }
        }
        public IEnumerable<int> OriginStates
        {
            get
            {
                if (_originStates == null)
                {
                    _originStates = new List<int>();
               
                    var intStrs = Origins.Split(',');
                    foreach (var intStr in intStrs)
                    {
                        // Only items made entirely of digits are kept, so a space or sign drops an
                        // item; e.g. "1, 2,3,3" yields 1 and 3, since " 2" fails and the repeated
                        // 3 is skipped.
                        if (!string.IsNullOrWhiteSpace(intStr) && intStr.All(i => char.IsDigit(i)))
                        {
                            // A run of digits beyond the int range makes int.Parse throw
                            // OverflowException out of the getter.
                            var state = int.Parse(intStr);
                            if (!_originStates.Contains(state))
                                _originStates.Add(state);
                        }
                    }
                }
                return _originStates;
            }
        }
    }
}
