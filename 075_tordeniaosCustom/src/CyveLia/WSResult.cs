/*
 * Common reply base for the CyveLia calls: an int status and a msg string, which subclasses such
 * as GetParkingFeeInfoResult extend with a data payload.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia
{
    [DataContract]
    public class WSResult
    {
        /// <summary>
        /// 状态值，200成功，205 验证码错误 206 自动登陆过期,请重新登陆207 请求参数有误 301业务错误
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }

        /// <summary>
        /// 消息
        ///status=205时传递给前台的验证码和按钮，具体代码如下：
        /// "validcode": { 
        ///"image": "/merchant/imgcode/get.action", 
        ///"validcodeFlag": true, 
        ///"lgnum": 4}
        /// </summary>
        [DataMember(Name = "msg")]
        public virtual string Msg { get; set; }

        public WSResult()
        {

        }

        /// <summary>
        /// Msg is virtual, so this assignment goes through any override a subclass defines.
        /// </summary>
        public WSResult(int status, string msg)
        {
            this.Status = status;
            this.Msg = msg;
        }
    }
}
