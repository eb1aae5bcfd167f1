/*
 * Data contracts for uploading a sign-out (operator name and time) and for a shared response that
 * carries only an integer code.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub.Guest;
namespace tordenia.os.Custom.Teltara
{
    #region ==注销签到上传==

    /// <summary>
    /// The DataMember attributes give no names, so the members serialize under their property
    /// names, OperName and SignOutDate.
    /// </summary>
    [DataContract]
    public class SignOutModel
    {
        /// <summary>
        /// 操作人员
        /// </summary>
        [DataMember]
        public string OperName { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        [DataMember]
        public DateTime SignOutDate { get; set; }

    }

    #endregion

    #region ==统一返回模型==

    [DataContract]
    public class TeltaraResponse 
    {
        /// <summary>
        /// 默认构造
        /// </summary>
        public TeltaraResponse()
        {
            
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="code"></param>
        public TeltaraResponse(int code)
        {
            // The parameterless constructor leaves Code at 0; this one sets it from the argument.
            this.Code = code;
        }

        /// <summary>
        /// 响应码
        /// </summary>
        [DataMember(Name = "code")]
        public int Code { get; set; }
        
    }
       
    #endregion
}
