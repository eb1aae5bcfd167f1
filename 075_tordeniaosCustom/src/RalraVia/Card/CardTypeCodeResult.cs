using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Card
{
    #region ===车类型查询结果====

    /// <summary>
    /// 车类型查询结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class CardTypeCodeResult
    {

        /// <summary>
        /// 车类型编码(多个以","分隔)
        /// </summary>
        [DataMember(Name = "cardType")]
        public List<CardTypeCodeModel> CardType { get; set; }

    }
    #endregion
}
