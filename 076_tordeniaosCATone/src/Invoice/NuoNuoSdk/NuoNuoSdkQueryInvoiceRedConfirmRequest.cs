using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    /// <summary>
    /// 诺诺信息红冲确认单查询接口
    /// </summary>
    [DataContract]
    public class NuoNuoSdkQueryInvoiceRedConfirmRequest
    {
        /// <summary>
        /// Every field is a string, page size and number included, so they serialize as JSON
        /// strings. EmitDefaultValue is not turned off, so unset members go out as null.
        /// </summary>
        private string _identity;
        /// <summary>
        /// identity
        /// </summary>
        [DataMember(Name = "identity")]
        public string Identity
        {
            get { return _identity; }
            set { _identity = value; }
        }

        private string _billStatus;
        /// <summary>
        /// billStatus
        /// </summary>
        [DataMember(Name = "billStatus")]
        public string BillStatus
        {
            get { return _billStatus; }
            set { _billStatus = value; }
        }

        private string _billId;
        /// <summary>
        /// 红字确认单编号
        /// </summary>
        [DataMember(Name = "billId")]
        public string BillId
        {
            get { return _billId; }
            set { _billId = value; }
        }

        private string _billNo;
        /// <summary>
        /// 信息表编号
        /// </summary>
        [DataMember(Name = "billNo")]
        public string BillNo
        {
            get { return _billNo; }
            set { _billNo = value; }
        }

        private string _billUuid;
        /// <summary>
        /// 信息表编码
        /// </summary>
        [DataMember(Name = "billUuid")]
        public string BillUuid
        {
            get { return _billUuid; }
            set { _billUuid = value; }
        }

        /// <summary>
        /// The date format is whatever the caller puts in. Nothing in this class checks it.
        /// </summary>
        private string _billTimeStart;
        /// <summary>
        /// 申请开始日期
        /// </summary>
        [DataMember(Name = "billTimeStart")]
        public string BillTimeStart
        {
            get { return _billTimeStart; }
            set { _billTimeStart = value; }
        }

        private string _billTimeEnd;
        /// <summary>
        /// 申请截止日期
        /// </summary>
        [DataMember(Name = "billTimeEnd")]
        public string BillTimeEnd
        {
            get { return _billTimeEnd; }
            set { _billTimeEnd = value; }
        }

        /// <summary>
        /// Nothing here applies the defaults named in these comments. Left unset, PageSize and
        /// PageNo are sent as null.
        /// </summary>
        private string _pageSize;
        /// <summary>
        /// 每页数量，默认为10
        /// </summary>
        [DataMember(Name = "pageSize")]
        public string PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        private string _pageNo;
        /// <summary>
        /// 页数，默认为0
        /// </summary>
        [DataMember(Name = "pageNo")]
        public string PageNo
        {
            get { return _pageNo; }
            set { _pageNo = value; }
        }
    }
}
