/*
 * Declares the data-contract model for one Cat_AcssInOut access record, which
 * AcssInOutDaoSqlServer.ProcessResultSet fills row by row, and the condition type that its
 * GetWhere turns into SQL filters.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.AcssInOut
{
    [Serializable()]
    public partial class AcssInOutModel:DataModel
    {
        [DataMember]
        public long SeqNo
        {
            get;
            set;
        }

        [DataMember]
        public int AreaID
        {
            get;
            set;
        }

        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public String CardNo
        {
            get;
            set;
        }
    }

    public partial class AcssInOutCondition
    {
    }
}
