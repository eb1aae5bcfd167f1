/*
 * Carries search criteria: a free-text key and a begin and end time, all as strings. Because the
 * class is a DataContract, data-contract serialization includes only the three DataMember
 * properties and maps them to the lowercase names key, begin and end.
 */
using System.Runtime.Serialization;

namespace PELVOTO.WebUI.Business.ParkDiscount
{
    [DataContract]
    public class SearchConditon
    {
        private string key;
        /// <summary>
        /// 查询条件
        /// </summary>
        [DataMember(Name = "key")]
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        private string begin;
        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember(Name = "begin")]
        public string Begin
        {
            // Plain text with no parsing, and nothing here checks that Begin comes before End.
            get { return begin; }
            set { begin = value; }
        }

        private string end;
        /// <summary>
        /// 结束时间
        /// </summary>
        [DataMember(Name = "end")]
        public string End
        {
            get { return end; }
            set { end = value; }
        }
    }

}
