/*
 * Builds the package that reports complete parking records. It carries a list of
 * HstParkRecordModel under the JSON name "commParkingRecord". PackJson serializes the whole object
 * through ObjectFactory. ToXml writes a readable text dump of the head fields, the body fields,
 * the common request and each record's own ToXml output.
 */
using tordenia.os.Util;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    ///  停车记录上报请求消息体
    /// </summary>
    [DataContract]
    public class DortaviaParkRecordModel : DortaviaClientReqPackage
    {
        /// <summary>
        ///  停车场/采集设备签到请求 包类型
        /// </summary>
        public const int PACKAGE_TYPE = 141;

        private List<HstParkRecordModel> mCommParkingRecord;
        [DataMember(Name = "commParkingRecord")]
        public virtual List<HstParkRecordModel> CommParkingRecord
        {
            get { return mCommParkingRecord; }
            set { mCommParkingRecord = value; }
        }

        public DortaviaParkRecordModel()
        {
            // Sets the business code to the string "141" and gives each new package its own empty
            // common request object. CommParkingRecord stays null until it is assigned.
            this.Code = PACKAGE_TYPE.ToString();
            this.CommRequest = new PackageHeadCommRequest();
        }

        /// <summary>
        ///  获取包用途
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "完整停车记录上报请求";
        }


        public override string ToXml()
        {
            string returnString = string.Empty;

            returnString += string.Format("{0}: \r\n", "Head");
            returnString += string.Format("{0} = {1}\r\n", "Length", this.Length);
            returnString += string.Format("{0} = {1}\r\n", "Status", this.Status);

            returnString += string.Format("{0}: \r\n", "Body");
            returnString += string.Format("{0} = {1}\r\n", "流水号", SeqNo);
            returnString += string.Format("{0} = {1}\r\n", "业务编号", this.Code);
            returnString += string.Format("{0} = {1}", "通用请求字段", this.CommRequest.ToXml());
            returnString += string.Format("{0}: \r\n", "终端业务记录对象列表");
            // CommParkingRecord must be assigned before ToXml is called. Records are appended in
            // list order with no separator added here.
            foreach (var v in CommParkingRecord)
            {
                returnString += v.ToXml();
            }

            return returnString;
        }

        protected override string PackJson()
        {
            return ObjectFactory.JsonSerialize<DortaviaParkRecordModel>(this);
        }
    }
}
