/*
 * Carries the return code and message of a response as a data contract. The constructor sets both
 * to empty strings through the properties, so an instance created in code reports empty strings
 * rather than null until they are assigned.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 返回状态信息
    /// </summary>
    [DataContract]
    public partial class GuoXinReturnStateInfo
    {
        private string _returnCode;
        private string _returnMessage;
        public GuoXinReturnStateInfo()
        {
            returnCode = "";
            returnMessage = "";
        }

        [DataMember(Name = "returnCode")]
        public string returnCode
        {
            get { return _returnCode; }
            set { _returnCode = value; }
        }

        [DataMember(Name = "returnMessage")]
        public string returnMessage
        {
            get { return _returnMessage; }
            set { _returnMessage = value; }
        }
    }
}
