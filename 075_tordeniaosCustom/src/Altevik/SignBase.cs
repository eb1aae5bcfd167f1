using System;
using tordenia.os.Util;


namespace tordenia.os.Custom.Altevik
{
    /// <summary>
    /// Base for requests that carry an appId and sign. appId is always read live from AltevikConfig
    /// and cannot be set.
    /// </summary>
    public abstract class SignBase
    {
        private String _sign;

        
        /// <summary>
        /// 1	应用ID	string(32)	必填		应用ID，由签约平台分配
        /// </summary>
        public string appId { get { return AltevikConfig.AppId; } }
       

        /// <summary>
        /// 32	签名串	string(32)	必填		数据报文摘要值
        /// </summary>
        public string sign { get => _sign; set => _sign = value; }

        /// <summary>
        /// Subclasses fill sign from their own field values, so call this only after every field is
        /// final.
        /// </summary>
        public abstract void SetSign();
    }


}
