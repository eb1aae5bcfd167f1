using System;

namespace tordenia.os.Custom.GarbeVia
{
   /// <summary>
   /// The ErrCode and ErrMsg summaries both claim -1 with different meanings, so read the code
   /// together with the message text. Result is left untyped for the caller to cast.
   /// </summary>
   public class WSResult
    {
        /// <summary>
        /// -1-用户名不存在，-2-用户名或密码错误
       /// 1-请求成功  -1000 请求参数错误，具体问题详见Message  -1001 验签失败  -1002 授权失败  -1003授权已到期 -1004服务未授权
        /// </summary>
        public string ErrMsg { set; get; }
        /// <summary>
        /// 1 请求成功 
        ///2 服务器出现问题，无法处理请求  
        ///-1 token无效  
        ///-5 非法访问
        /// </summary>
        public int ErrCode { set; get; }
        /// <summary>
        /// 返回结果集
        /// </summary>
        public Object Result { set; get; }
    }
}
