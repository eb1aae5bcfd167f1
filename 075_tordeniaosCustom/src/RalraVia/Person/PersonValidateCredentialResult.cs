using System;
using Newtonsoft.Json;
using System.Runtime.Serialization;
namespace tordenia.os.Custom.RalraVia.Person
{
    #region ===验证人员可用性返回结果===

    /// <summary>
    /// 验证人员可用性返回结果
    /// </summary>
    [Serializable]
    [DataContract]
    public class PersonValidateCredentialResult
    {

        /// <summary>
        /// 查询结果
        /// </summary>
        [DataMember(Name = "verifyResult")]
        public PersonBaseVerifyResultModel VerifyResult { get; set; }

    }
    #endregion
}
