/*
 * Carries a consume-transaction request: card number, card and record modes, pay type, amount and
 * an optional list of menu items, each a ConsumeMenu with an item ID and a count. Both types are
 * data contracts, so only members marked DataMember are serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace ELVENIX.Entity.EvtaZa
{
    [DataContract]
    [Serializable]
    public class RequestConsumeTrans:RequestBase
    {
        [DataMember]
        public string Order
        {
            get;
            set;
        }
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo
        {
            get;
            set;
        }
        /// <summary>
        /// 卡序列号
        /// </summary>
        [DataMember]
        public int CardMode
        {
            get;
            set;
        }
        /// <summary>
        /// 消费记录标识
        ///         0:一卡通
        ///         1：非一卡通
        /// </summary>
        [DataMember]
        public int Mode
        {
            get;
            set;
        }
        [DataMember]
        /// <summary>
        /// cash--现金支付
        ///        swipe--刷卡支付
        /// </summary>
        public int PayType
        {
            get;
            set;
        }
        /// <summary>
        /// 消费金额
        /// </summary>
        [DataMember]
        public string Amount
        {
            get;
            set;
        }
        /// <summary>
        /// 消费菜品清单
        /// </summary>
        [DataMember(IsRequired=false)]
        public List<ConsumeMenu> Menus
        {
            // Menus is not required, so a request that omits it deserializes with this list left
            // null, and readers must check for null before iterating.
            get;
            set;
        }
    }

    [DataContract]
    [Serializable]
    public class ConsumeMenu
    {
        [DataMember]
        public string MenuID
        {
            get;
            set;

        }
        /// <summary>
        /// Count is a string, as Amount is, so turning it into a number, and handling a value that
        /// does not parse, is left to whoever reads it.
        /// </summary>
        [DataMember]
        public string Count
        {
            get;
            set;
        }
    }

    
}
