#region using...
using System.Web;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Pub.Operator;
#endregion

namespace tordenia.os.Pub.SysInfoSet
{
    /// <summary>
    /// Setting item keyed by SysType and ItemName. The class has no DataContract attribute, so
    /// DataMember markings here apply only if the base type is a data contract.
    /// </summary>
    public class SysInfoSetModel : ResultData
    {
        private string _sysType;
        [DataMemberAttribute]
        public string SysType
        {
            get { return _sysType; }
            set { _sysType = value; }
        }
        private string _itemName;
        [DataMemberAttribute]
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        /// <summary>
        /// Values are kept as strings; callers convert to the type each item needs.
        /// </summary>
        private string _itemValue;
        [DataMemberAttribute]
        public string ItemValue
        {
            get { return _itemValue; }
            set { _itemValue = value; }
        }

        
    }
}
