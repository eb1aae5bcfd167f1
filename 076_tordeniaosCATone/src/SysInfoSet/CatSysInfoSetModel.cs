/*
 * Holds a list of name/value setting items and reads or overwrites a value by item name with a
 * linear scan. Only the first item whose name matches is read or changed.
 */
using System.Collections.Generic;
using tordenia.os.Util;
using System.Runtime.Serialization;
using tordenia.os.Pub.SysInfoSet;


namespace tordenia.os.CATone.SysInfoSet
{
    public class CatSysInfoSetModel : ResultData
    {
        public const string SYS_TYPE = "Cat";
        public const string SYS_TYPE2 = "Cat2";
        public const string SYS_TYPE_MON = "Mon";

        private List<SysInfoSetModel> _configList;
        [DataMember]
        public List<SysInfoSetModel> ConfigList
        {
            get { return _configList; }
            set { _configList = value; }
        }

        public CatSysInfoSetModel()
        {

        }

        /// <summary>
        /// 获取
        /// </summary>
        public string GetItemValue(string itemName)
        {

            string itemVaule = "";
            // A null list gives the same empty-string result as a name with no matching item, so
            // callers cannot tell the two apart.
            if (this.ConfigList == null) return itemVaule;

            foreach (SysInfoSetModel item in this.ConfigList)
            {
                if (item.ItemName == itemName)
                {
                    itemVaule = item.ItemValue;
                    break;
                }
            }

            return itemVaule;
        }

        /// <summary>
        /// Only an existing item can be updated: when the list is null or no name matches, the call
        /// returns without adding anything.
        /// </summary>
        public void SetItemValue(string itemName,string itemValue)
        {          
            if (this.ConfigList == null) return ;
            foreach (SysInfoSetModel item in this.ConfigList)
            {
                if (item.ItemName == itemName)
                {
                    item.ItemValue=itemValue;
                    break;
                }
            }
        }
    }
}
