/*
 * Downward TorbeVio message whose payload is the Data list. The constructor gives each new
 * instance an empty list rather than null, yet the card and face models still check Data for null
 * before indexing it.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TorbeVio
{
    [DataContract]
    public class TorbeVioDownMsg : TorbeVioMsgBase
    {
        private System.Collections.Generic.List<TorbeVioDownMsgData> _data;

        [DataMember(Name = "data")]
        public virtual System.Collections.Generic.List<TorbeVioDownMsgData> Data { get { return _data; } set { _data = value; } }


        public TorbeVioDownMsg()
        {
            Data = new System.Collections.Generic.List<TorbeVioDownMsgData>();
        }
    }
}
