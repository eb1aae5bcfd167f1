/*
 * Data contract holding a list of RFID card numbers, serialized as "members"; because
 * EmitDefaultValue is true, a null list is still written out.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.BELMEVO
{
    [DataContract]
    public class DataGroup:BaseInfo
    {
        private List<string> member;
        /// <summary>
        /// rfid卡号集合
        /// </summary>
        [DataMember(Name = "members", IsRequired = false, EmitDefaultValue = true)]
        public List<string> members
        {
            get { return member; }
            set { member = value; }
        }
    }
}
