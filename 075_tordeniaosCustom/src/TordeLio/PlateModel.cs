/*
 * Data contract holding a single plate number, serialized under the JSON key plateNo.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.TordeLio
{
    [DataContract]
    public class PlateModel
    {
        private string plateNo;
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string PlateNo
        {
            set { plateNo = value; }
            get { return plateNo; }
        }
    }
}
