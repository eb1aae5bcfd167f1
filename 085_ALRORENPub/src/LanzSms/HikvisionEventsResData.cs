/*
 * Models a paged events response: a code, a message and a data block holding the total, page size,
 * page number and the list of entries. The DataMember names map the properties to lowercase JSON
 * keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ALROREN.Pub.LanzSms
{
    [DataContract]
    public class HikvisionEventsRes
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }
        [DataMember(Name = "msg")]
        public string Msg { get; set; }
        [DataMember(Name = "data")]
        public HikvisionEventsResData Data { get; set; }
        public HikvisionEventsRes() { }
        /// <summary>
        /// This constructor leaves Data null, so callers must check it before reading Total or
        /// List.
        /// </summary>
        public HikvisionEventsRes(string code, string msg)
        {
            Code = code;
            Msg = msg;
        }
    }

    [DataContract]
    public class HikvisionEventsResData
    {
        [DataMember(Name = "total")]
        public int Total { get; set; }
        [DataMember(Name = "pageSize")]
        public int PageSize { get; set; }
        [DataMember(Name = "pageNo")]
        public int PageNo { get; set; }
        /// <summary>
        /// List stays null until set or filled from a "list" value.
        /// </summary>
        [DataMember(Name = "list")]
        public List<HikvisionEventsResDataList> List { get; set; }
        public HikvisionEventsResData() { }
    }
}
