/*
 * Builds a GET query for rules on rule/find, and the constructor picks type 1, page 1 and a limit
 * of 1000. GetRequestData writes the query string itself, so StartAt, EndAt and Sort are never
 * sent.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFRuleGetListReqPackage : YFGetReqPackage
    {
        public YFRuleGetListReqPackage()
        {
            Type = 1;
            PageNum = 1;
            Limit = 1000;
        }

        public override string GetPackageName()
        {
            return "查询规则";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/rule/find", ip, PORT);
        }

        protected override string GetRequestData()
        {
            // Name is appended only when it is not empty, and the paging is a JSON object placed
            // inline without encoding. With Pass "p" and the defaults this yields
            // pass=p&type=1&page={"pageNum":1,"limit":1000}.
            return string.Format("pass={0}&type={1}", Pass, Type) +
                (string.IsNullOrEmpty(Name) ? "" : "&name=" + Name) +
                "&page={\"pageNum\":" + PageNum + ",\"limit\":" + Limit + "}";
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "type")]
        public int Type { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "startAt", IsRequired = false, EmitDefaultValue = false)]
        public long StartAt { get; set; }

        [DataMember(Name = "endAt", IsRequired = false, EmitDefaultValue = false)]
        public long EndAt { get; set; }

        [DataMember(Name = "pageNum", EmitDefaultValue = false)]
        public int PageNum { get; set; }

        [DataMember(Name = "limit", EmitDefaultValue = false)]
        public int Limit { get; set; }

        [DataMember(Name = "sort", EmitDefaultValue = false)]
        public bool Sort { get; set; }
    }
}
