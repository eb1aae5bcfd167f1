/*
 * Request package for reporting vehicle leave records from a parking facility: a list of
 * HstParkLeaveModel entries sent under package code 132. The base class's Pack sends the JSON
 * produced by PackJson, while ToXml builds a readable text dump of the head, body fields and each
 * record.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using tordenia.os.Util;
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub.Sync;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    ///     场库出场记录上报
    /// </summary>
    [DataContract]
    public class DortaviaParkLeaveModel : DortaviaClientReqPackage
    {
        /// <summary>
        /// 场库出场记录
        /// </summary>
        public const int PACKAGE_TYPE = 132;
        private List<HstParkLeaveModel> businessLogList;

        #region 属性
        /// <summary>
        /// 终端业务操作流水记录列表
        /// </summary>
        [DataMember(Name = "businessLogList")]
        public virtual List<HstParkLeaveModel> BusinessLogList
        {
            get { return businessLogList; }
            set { businessLogList = value; }
        }
        #endregion

        public DortaviaParkLeaveModel()
        {
            // The package type is stored as text, so Code becomes "132". CommRequest is created
            // here so that ToXml can cast it and call it without a null check.
            Code = PACKAGE_TYPE.ToString();
            CommRequest = new PackageHeadCommRequest();
        }

        public override string GetPackageName()
        {
            return "场库出场记录上报请求";
        }

        /// <summary>
        /// 转化为Xml字符串
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            // The output is "name = value" lines under Head and Body labels, followed by each
            // record's own ToXml text. BusinessLogList must be set first, because the foreach
            // throws on a null list; an empty list leaves only the list label.
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", "Head");
            xml += string.Format("{0} = {1}\r\n", "Length", Length);
            xml += string.Format("{0} = {1}\r\n", "Status", Status);
            xml += string.Format("{0}: \r\n", "Body");
            xml += string.Format("{0} = {1}\r\n", "流水号", SeqNo);
            xml += string.Format("{0} = {1}\r\n", "业务编号", Code);
            xml += string.Format("{0} = {1}", "通用请求字段", ((PackageHeadCommRequest)CommRequest).ToXml());
            xml += string.Format("{0}: \r\n", "终端业务操作流水记录列表");
            foreach (HstParkLeaveModel model in BusinessLogList)
            {
                xml += model.ToXml();
            }
            return xml;
        }

        /// <summary>
        /// 获得包体Json字符串
        /// </summary>
        /// <returns></returns>
        protected override string PackJson()
        {
            // Serializes this whole object as the package body. Which keys appear follows from the
            // DataMember names here and in the base class.
            return ObjectFactory.JsonSerialize<DortaviaParkLeaveModel>(this);
        }
    }
}
