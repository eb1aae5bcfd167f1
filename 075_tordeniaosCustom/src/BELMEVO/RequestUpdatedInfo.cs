/*
 * Two data-contract request bodies. RequestUpdatedInfo adds a count and a beginTimeStamp to the
 * members it inherits from RequestBase, and RequestAttendance stands alone with four string
 * members. The DataMember names, not the property names, set the serialized keys.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    [DataContract]
    public class RequestUpdatedInfo : RequestBase
    {
        private int _count;
        private string _beginTimeStamp;

        /// <summary>
        /// EmitDefaultValue = true means count is written even when it is 0, because an int member
        /// is never absent.
        /// </summary>
        [DataMember(Name = "count", IsRequired = false, EmitDefaultValue = true)]
        public int count { get => _count; set => _count = value; }

        /// <summary>
        /// 描述：返回该字段之后的信息，如果不传则默认为 “2000-01-01T00:00:00:000” 
        /// 是否必须：否
        /// </summary>
        [DataMember(Name = "beginTimeStamp", IsRequired = false, EmitDefaultValue = true)]
        public string beginTimeStamp { get => _beginTimeStamp; set => _beginTimeStamp = value; }
    }

    [DataContract]
    public class RequestAttendance
    {
        private string _appName;
        private string _dataType;
        private string _datas;
        private string _others;

        /// <summary>
        /// appName, dataType and datas are marked IsRequired, while others may be left out.
        /// </summary>
        [DataMember(Name = "appName", IsRequired = true, EmitDefaultValue = true)]
        public string appName { get => _appName; set => _appName = value; }
        [DataMember(Name = "dataType", IsRequired = true, EmitDefaultValue = true)]
        public string dataType { get => _dataType; set => _dataType = value; }
        [DataMember(Name = "datas", IsRequired = true, EmitDefaultValue = true)]
        public string datas { get => _datas; set => _datas = value; }
        [DataMember(Name = "others", IsRequired = false, EmitDefaultValue = true)]
        public string others { get => _others; set => _others = value; }
    }
}
