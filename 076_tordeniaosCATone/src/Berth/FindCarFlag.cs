/*
 * Serializable ResultData holding a string ID and a string Name, which its comments describe as a
 * first-level parking-lot condition code and name.
 */
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.CATone.Berth
{
    [DataContract]
    public class FindCarFlag : ResultData
    {
        private string id;
        /// <summary>
        /// 车场一级条件编码
        /// </summary>
        [DataMember]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string name;
        /// <summary>
        /// 车场一级条件名称
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
