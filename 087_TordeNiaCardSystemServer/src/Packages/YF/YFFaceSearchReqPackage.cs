/*
 * Builds a paged GET query over the persons registered on a device. GetRequestData formats the
 * four values into the query string itself, so the DataMember names only mirror it.
 */
using TordeNia.Common;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFFaceSearchReqPackage : YFGetReqPackage
    {
        public YFFaceSearchReqPackage()
        {
            PerId = "-1";
        }

        public override string GetPackageName()
        {
            return "人脸分页查询";
        }

        protected override string GetRequestUrl(string ip)
        {
            return string.Format("http://{0}:{1}/person/findByPage", ip, PORT);
        }

        protected override string GetRequestData()
        {
            // Values go in without URL encoding. With Pass "p", the default PerId "-1", PageSize
            // 100 and PageIndex 0, this yields pass=p&personId=-1&length=100&index=0.
            return string.Format("pass={0}&personId={1}&length={2}&index={3}", Pass, PerId, PageSize, PageIndex);
        }

        [DataMember(Name = "pass")]
        public string Pass { get; set; }

        [DataMember(Name = "personId")]
        public string PerId { get; set; }

        /// <summary>
        /// 每页返回记录数最大支持100条
        /// </summary>
        [DataMember(Name = "length")]
        public int PageSize { get; set; }

        /// <summary>
        /// 下标（0表示第一条）
        /// </summary>
        [DataMember(Name = "index")]
        public int PageIndex { get; set; }
    }
}
