/*
 * Configuration element that maps a state number, which keys its collection, to two
 * comma-separated lists of state numbers: origins is required and tos is optional. ToStates and
 * OriginStates parse those lists once into integer lists without duplicates, in the order written.
 */
#region 引入命名空间
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System;
#endregion
namespace ALROREN.AM.Unity.Configurations
{
    public class StateMapElement : ConfigurationElement
    {
        /// <summary>
        /// Each list is built on the first read of its property and then cached, so setting Tos or
        /// Origins afterwards does not rebuild it.
        /// </summary>
        private List<int> _toStates;
        private List<int> _originStates;
        
        [ConfigurationProperty("state", IsRequired =true, IsKey = true)]
        public int State
        {
            get
            {
                return (int)this["state"];
            }
            set
            {
                this["state"] = value;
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
             
                this["origins"]= value;
            }
        }


        [ConfigurationProperty("tos", DefaultValue = "", IsRequired = false)]
        public string Tos
        {
            get
            {
                return (string)this["tos"];
            }
            set
            {

                this["tos"] = value;
            }
        }
         

        public IEnumerable<int> ToStates
        {
            get
            {
                if (_toStates == null)
                {
                    _toStates = new List<int>();
                   

                    // The default empty Tos splits into one empty item, which is skipped, giving
                    // an empty list.
                    var intStrs = Tos.Split(',');
                    foreach (var intStr in intStrs)
                    {
                        // Items with whitespace, signs or other non-digits are silently dropped;
                        // e.g. "4,5, 6,x,4" gives 4 and 5.
                        if (!string.IsNullOrWhiteSpace(intStr) && intStr.All(i => char.IsDigit(i)))
                        {
                            // A run of digits too large for int makes int.Parse throw
                            // OverflowException from the getter.
                            var state = int.Parse(intStr);
                            if (!_toStates.Contains(state))
                                _toStates.Add(state);
                        }
                    }
                }
                return _toStates;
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
                        // Parsed by the same rules as ToStates: empty, non-digit and repeated
                        // items are dropped, and first occurrences keep their order.
                        if (!string.IsNullOrWhiteSpace(intStr) && intStr.All(i => char.IsDigit(i)))
                        {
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
