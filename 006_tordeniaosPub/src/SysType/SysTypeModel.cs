/*
 * Extends SysTypeBase with a remark, a sort order and a creation time, all marked as serialized
 * data members with no logic of their own.
 */
using System.Runtime.Serialization;
using System;

namespace tordenia.os.Pub.SysType
{
    [DataContract]
    public class SysTypeModel : SysTypeBase
    {
        #region DataContract赋值

        [DataMember]
        public string Remark 
        {
            get;
            set;
        }
        //排序
        [DataMember]
        public int OrderNum
        {
            get;
            set;
        }
        //创建时间
        [DataMember]
        public DateTime CreateTime
        {
            get;
            set;
        }
        #endregion
    }
}
