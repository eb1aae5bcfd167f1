using System.Collections.Generic;
using tordenia.os.Communicator.Packages;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    /// <summary>
    /// 场库进场记录上报请求包
    /// </summary>
    [DataContract]
    public class DortaviaParkEnterModel : DortaviaClientReqPackage
    {
        /// <summary>
        /// Business code 131 marks a car-park entry report; the constructor copies it into Code as
        /// text.
        /// </summary>
        public const int PACKAGE_TYPE = 131;

        /// <summary>
        /// 终端业务操作流水记录列表 include(0..5000)
        /// </summary>
        [DataMember(Name="businessLogList")]
        public virtual List<HstParkEnterModel> BusinessLogList {get; set;}


        public DortaviaParkEnterModel()
        {
            Code = PACKAGE_TYPE.ToString();
            // CommRequest is created here so ToXml can call CommRequest.ToXml without a null
            // check.
            CommRequest = new PackageHeadCommRequest();
        }

        /// <summary>
        /// Various descriptions
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "场库进场记录上报请求";
        }

        /// <summary>
        /// 返回类中的数据，以XML格式返回。
        /// </summary>
        /// <param></param>
        /// <returns>类中的数据，以XML格式返回。</returns>
        public override string ToXml()
        {
            // Builds a readable text dump for logs despite the name; the upload body comes from
            // PackJson.
            string ss = string.Empty;
            ss += string.Format("{0}: \r\n", "Head");
            ss += string.Format("{0} = {1}\r\n", "Length", Length);
            ss += string.Format("{0} = {1}\r\n", "Status", Status);
            ss += string.Format("{0}: \r\n", "Body");
            ss += string.Format("{0} = {1}\r\n", "流水号", SeqNo);
            ss += string.Format("{0} = {1}\r\n", "业务编号", Code);
            ss += string.Format("{0} = {1}", "通用请求字段", CommRequest.ToXml());
            ss += string.Format("{0}: \r\n", "终端业务操作流水记录列表");
            // A null BusinessLogList throws here; an empty list writes just the heading.
            foreach (var log in BusinessLogList)
            {
                ss += ((Package)log).ToXml();
            }
            return ss;
        }

        protected override string PackJson()
        {
            return ObjectFactory.JsonSerialize(this);
        }
    }
}
