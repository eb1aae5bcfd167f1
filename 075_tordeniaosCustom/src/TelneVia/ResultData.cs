/*
 * Serializable result wrapper whose only member is a nested list of the same type, written as
 * "datas" and left out when null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TelneVia
{
    [DataContract]
    public class ResultData
    {
        private List<ResultData> list;

        [DataMember(Name = "datas", EmitDefaultValue = false)]
        public List<ResultData> List
        {
            get { return list; }
            set { list = value; }
        }
    }

}
