/*
 * Data contract carrying one feedback result string, serialized under the member name FName.
 */
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Talnoza
{
    [DataContract]
    public class FkResultRequest
    {
        /// <summary>
        /// 反馈结果
        /// </summary>
        [DataMember(Name="FName")]
        public string FName { get; set; }
    }
}
