/*
 * Defines the package type 151 request that reports a batch of traffic-card transaction records,
 * per its summary. The constructor sets Code to "151" and creates an empty common request header,
 * but leaves CommTradeRecord null, so the list must be assigned before ToXml is called. ToXml
 * produces a labelled plain-text dump of the head fields, body fields, the header's own ToXml
 * output and each record cast to Package. PackJson hands the whole object to
 * ObjectFactory.JsonSerialize.
 */
using System.Collections.Generic;
using tordenia.os.Communicator.Packages;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstCharge
{
    /// <summary>
    /// 场库交通卡交易流水记录上报请求包
    /// </summary>
    [DataContract]
    public class DortaviaChargeModel : DortaviaClientReqPackage
    {
        public const int PACKAGE_TYPE = 151;

        /// <summary>
        /// 终端业务交易记录对象列表 include(0..5000)
        /// </summary>
        [DataMember(Name="commTradeRecord")]
        public virtual List<HstChargeModel> CommTradeRecord {get; set;}


        public DortaviaChargeModel()
        {
            Code = PACKAGE_TYPE.ToString();
            CommRequest = new PackageHeadCommRequest();
        }

        /// <summary>
        /// Various descriptions
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "场库交通卡记录上报请求";
        }

        /// <summary>
        /// 返回类中的数据，以XML格式返回。
        /// </summary>
        /// <param></param>
        /// <returns>类中的数据，以XML格式返回。</returns>
        public override string ToXml()
        {
            string ss = string.Empty;
            ss += string.Format("{0}: \r\n", "Head");
            ss += string.Format("{0} = {1}\r\n", "Length", Length);
            ss += string.Format("{0} = {1}\r\n", "Status", Status);
            ss += string.Format("{0}: \r\n", "Body");
            ss += string.Format("{0} = {1}\r\n", "流水号", SeqNo);
            ss += string.Format("{0} = {1}\r\n", "业务编号", Code);
            // No line break follows the header dump, so the next label starts directly after
            // whatever CommRequest.ToXml ends with.
            ss += string.Format("{0} = {1}", "通用请求字段", CommRequest.ToXml());
            ss += string.Format("{0}: \r\n", "终端业务交易记录对象列表");
            // Each record is cast to Package, so a record of an incompatible runtime type throws
            // InvalidCastException; a null list throws before any record is written.
            foreach (var log in CommTradeRecord)
                ss += ((Package)log).ToXml();
            return ss;
        }

        protected override string PackJson()
        {
            return ObjectFactory.JsonSerialize(this);
        }
    }
}
