/*
 * Top-level envelope of a message, grouping the global header, the return status and the business
 * payload under the contract names globalInfo, returnStateInfo and data. The payload property is
 * spelled Data in code but serializes as lowercase data. This matches the other members' contract
 * names.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 接口
    /// </summary>
    [DataContract]
    public partial class GuoXinInterface
    {
        private GuoXinGlobalInfo _globalInfo;
        private GuoXinReturnStateInfo _returnStateInfo;
        private GuoXinData _data;
        /// <summary>
        /// 全局信息
        /// </summary>
        [DataMember(Name = "globalInfo")]
        public GuoXinGlobalInfo globalInfo
        {
            get { return _globalInfo; }
            set { _globalInfo = value; }
        }
        /// <summary>
        /// 返回信息
        /// </summary>
        [DataMember(Name = "returnStateInfo")]
        public GuoXinReturnStateInfo returnStateInfo
        {
            get { return _returnStateInfo; }
            set { _returnStateInfo = value; }
        }
        /// <summary>
        /// 业务数据报文
        /// </summary>
        [DataMember(Name = "data")]
        public GuoXinData Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
