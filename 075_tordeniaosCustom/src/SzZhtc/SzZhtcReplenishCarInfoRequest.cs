/*
 * Data contract for a paged query with park code, date and paging fields. The constructor prefills
 * parkCode from SzZhtcConfig.ParkCode and queryDate from the local clock, leaving paging to the
 * caller.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
    [DataContract]
    /// <summary>
    /// 待补传停车状态信息查询接口的所需参数
    /// </summary>
    public class SzZhtcReplenishCarInfoRequest
    {
        private string parkCode;

        [DataMember(Name = "parkCode")]
        public string ParkCode
        {
            set { parkCode = value; }
            get { return parkCode; }
        }

        private string queryDate;

        [DataMember(Name = "queryDate")]
        public string QueryDate
        {
            set { queryDate = value; }
            get { return queryDate; }
        }

        /// <summary>
        /// currentPage and pageSize start at 0 and are still written at that value, because
        /// EmitDefaultValue keeps its default.
        /// </summary>
        private int currentPage;

        [DataMember(Name = "currentPage")]
        public int CurrentPage
        {
            set { currentPage = value; }
            get { return currentPage; }
        }

        private int pageSize;

        [DataMember(Name = "pageSize")]
        public int PageSize
        {
            set { pageSize = value; }
            get { return pageSize; }
        }

        public SzZhtcReplenishCarInfoRequest()
        {
            this.ParkCode = SzZhtcConfig.ParkCode;
            // The yyyy-MM-dd pattern pads month and day to two digits and takes local time, not
            // UTC.
            this.QueryDate = DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
}
