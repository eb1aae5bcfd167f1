/*
 * Holds the query fields for red-confirm bill records: identity, filters on bill status, id,
 * number and uuid, a creation-time range, and paging. Each property wraps a private string field
 * and maps it to the wire key in its DataMember Name, so renaming a property leaves the key
 * unchanged while editing Name changes it.
 */
namespace tordenia.os.CATone.Invoice.NuoNuoSdk
{
    using System.Runtime.Serialization;
    public partial class NuoNuoSdkQueryInvoiceRedConfirmRequest
    {
        /// <summary>
        /// Every field starts null, and each setter accepts any value, including null or empty.
        /// </summary>
        private string identity;

        private string billStatus;

        private string billId;

        private string billNo;

        private string billUuid;

        private string billTimeStart;

        private string billTimeEnd;

        private string pageSize;

        private string pageNo;

        /// <summary>
        /// 联调账号
        /// </summary>
        [DataMember(Name = "identity")]
        public string Identity
        {
            get { return this.identity; }
            set { this.identity = value; }
        }
        
        /// <summary>
        /// 红冲状态
        /// </summary>
        [DataMember(Name = "billStatus")]
        public string BillStatus
        {
            get { return this.billStatus; }
            set { this.billStatus = value; }
        }

        /// <summary>
        /// 红字信息表编号(ID)
        /// </summary>
        [DataMember(Name = "billId")]
        public string BillId
        {
            get { return this.billId; }
            set { this.billId = value; }
        }

        /// <summary>
        /// 红字信息表编号
        /// </summary>
        [DataMember(Name = "billNo")]
        public string BillNo
        {
            get { return this.billNo; }
            set { this.billNo = value; }
        }

        /// <summary>
        /// 红字信息表唯一标识
        /// </summary>
        [DataMember(Name = "billUuid")]
        public string BillUuid
        {
            get { return this.billUuid; }
            set { this.billUuid = value; }
        }

        /// <summary>
        /// 红冲信息创建日期起
        /// </summary>
        [DataMember(Name = "billTimeStart")]
        public string BillTimeStart
        {
            // Start and end are plain strings with no parsing or order check, so the caller must
            // supply the format the receiver expects and keep start no later than end.
            get { return this.billTimeStart; }
            set { this.billTimeStart = value; }
        }

        /// <summary>
        /// 红冲信息创建日期止
        /// </summary>
        [DataMember(Name = "billTimeEnd")]
        public string BillTimeEnd
        {
            get { return this.billTimeEnd; }
            set { this.billTimeEnd = value; }
        }

        /// <summary>
        /// 每页记录数
        /// </summary>
        [DataMember(Name = "pageSize")]
        public string PageSize
        {
            // Paging values are strings, not ints, so numbers must be turned into text before
            // assignment; nothing here rejects zero, negative or non-numeric values.
            get { return this.pageSize; }
            set { this.pageSize = value; }
        }
        
        /// <summary>
        /// 请求页码
        /// </summary>
        [DataMember(Name = "pageNo")]
        public string PageNo
        {
            get { return this.pageNo; }
            set { this.pageNo = value; }
        }
    }
}
