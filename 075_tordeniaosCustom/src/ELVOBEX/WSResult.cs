/*
 * Data contract for a service call's reply that holds the code and message as strings, with the
 * message written under the member name "status". ToResResult turns it into a ResResult.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ELVOBEX
{
    /// <summary>
    /// 接口调用返回结果
    /// </summary>
    [DataContract]
    public class WSResult
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }

        /// <summary>
        /// 返回消息
        /// </summary>
        [DataMember(Name = "status")]
        public virtual string Msg { get; set; }
        
        public WSResult()
        {
        }

        /// <summary>
        /// Stores the numeric code as text, so the code property always holds a decimal string
        /// after this constructor.
        /// </summary>
        public WSResult(int code, string msg)
        {
            Code = code.ToString();
            Msg = msg;
        }

        public ResResult ToResResult()
        {
            try
            {
                // int.Parse throws when Code is null or not an integer. For example, a Code of
                // "abc" is caught below.
                return new ResResult(int.Parse(Code), Msg);
            }
            catch(System.Exception)
            {
                // Any parse failure falls back to code 1 and keeps the original message.
                return new ResResult(1, Msg);
            }
        }

    }



}
