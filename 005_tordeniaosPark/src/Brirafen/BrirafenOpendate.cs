/*
 * A data contract that carries one opening-date string under the member name "OpenDate".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Park.Brirafen
{
    [DataContract]
    public class BrirafenOpendate
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember(Name = "OpenDate")]
        public string OpenDate { get; set; }
    }
}
