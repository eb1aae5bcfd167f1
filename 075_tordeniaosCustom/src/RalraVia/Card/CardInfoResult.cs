using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Card
{
    /// <summary>
    /// 卡信息结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class CardInfoResult
    {
        /// <summary>
        /// 卡信息列表
        /// </summary>
        [DataMember(Name = "cardList")]
        public List<CardInfoModel> CardList { get; set; }
    }
}
