/*
 * Carries one optional datetime string for heartbeat results, and leaves it out of the output when
 * it is null.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia
{
    [System.Serializable]
    [DataContract]
    public class BaseHeartEventResult
    {
        /// <summary>
        /// 时间
        /// </summary>
        [DataMember(Name = "datetime", IsRequired = false, EmitDefaultValue = false)]
        public string Datetime { get; set; }
         
    }
}
