/*
 * Wraps the common request body for the GuoXin platform, serialized under the contract name
 * "interface".
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    /// <summary>
    /// 国信平台公共消息结构
    /// </summary>
    [Serializable]
    [DataContract]
    public class GuoXinCommonMessage
    {
        private GuoXinInterface m_interface;

        /// <summary>
        /// 初始化国信平台公共消息结构
        /// </summary>
        public GuoXinCommonMessage()
        {
            // Creating an empty GuoXinInterface here means Interface is not null on a freshly
            // built message unless it is later set to null.
            Interface = new GuoXinInterface();
        }

        /// <summary>
        /// 获取/设置 平台通用请求体
        /// </summary>
        [DataMember(Name = "interface")]
        public GuoXinInterface Interface
        {
            get { return m_interface; }
            set { m_interface = value; }
        }
    }
}
