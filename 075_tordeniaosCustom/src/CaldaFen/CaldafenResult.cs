/*
 * Two independent reply shapes: CaldafenResult pairs an int Code with Msg, while CaldafenRespone
 * holds only a string resultCode, so success is checked as a number on one and as a string
 * comparison on the other.
 */
using Newtonsoft.Json;

namespace tordenia.os.Custom.CaldaFen
{
    #region 响应返回基类
    /// <summary>
    /// 响应返回基类
    /// </summary>
    public class CaldafenResult
    {
        /// <summary> 
        /// 返回代码
        /// 0成功
        /// 1失败（后台系统异常）
        /// </summary>
        public int Code { get; set; }

        /// <summary> 
        /// 返回消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// Parameterless constructors let a JSON serializer create the object before it fills the
        /// properties.
        /// </summary>
        public CaldafenResult()
        {

        }
        public CaldafenResult(int code, string msg)
        {
            Code = code;
            Msg = msg;
        }

    }
    #endregion

    #region
    /// <summary> 
    /// 响应返回基类
    /// </summary>
    public class CaldafenRespone
    {
        /// <summary>
        /// “_S000”表示成功
        /// </summary> 
        public string resultCode { get; set; }

        public CaldafenRespone()
        {

        }
        public CaldafenRespone(string result)
        {
            resultCode = result;
        }
    }
    #endregion
}
