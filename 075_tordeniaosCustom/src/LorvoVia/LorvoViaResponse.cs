/*
 * Describes a LorvoVia reply as a data contract whose four members are serialized under the names
 * code, msg, data and httpStatus. The three-argument constructor sets Code, Msg and HttpStatus
 * through their properties. It leaves Data at 0, which its doc reads as no offline data.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    [DataContract]
    public class LorvoViaResponse
    {
        private int code;
        private string msg;
        private int data;
        private int httpStatus;

        /// <summary>
        /// 0：成功
        ///
        ///1：参数缺失
        ///2：对象不存在
        ///3：没有权限
        ///4：网络错误
        /// </summary>
        [DataMember(Name = "code")]
        public int Code { get => code; set => code = value; }
        [DataMember(Name = "msg")]
        public string Msg { get => msg; set => msg = value; }
        /// <summary>
        /// 状态
        /// 用于停车场设备断电或网络断网后的数据同步，0：无离线数据，1：离线
        /// </summary>
		[DataMember(Name ="data")]
        public int Data { get => data; set => data = value; }
        /// <summary>
        /// Http状态
        /// </summary>
		[DataMember(Name = "httpStatus")]
        public int HttpStatus { get => httpStatus; set => httpStatus = value; }

        /// <summary>
        /// Leaves every member at its default: 0 for the numbers and null for Msg.
        /// </summary>
        public LorvoViaResponse()
        {
        }

        public LorvoViaResponse(int code, string msg, int httpStatus)
        {
            this.Code = code;
            this.Msg = msg;
            this.HttpStatus = httpStatus;
        }
    }
}
