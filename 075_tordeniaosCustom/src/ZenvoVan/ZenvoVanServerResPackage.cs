/*
 * Parses one server reply framed between "<BOF>" and "<EOF>" into a package object. GetPackage
 * decodes the buffer from the given offset as UTF-8, requires the start marker first and then
 * finds the end marker. It reads a 53-character fixed-width header: length 4, command code 15,
 * type 1, serial 19, time 14. The remaining text is a JSON body deserialized into WSResult, whose
 * Code decides Status. The method then rebuilds the framed bytes into Data and moves the caller's
 * offset past them. SetBody and PackBody do nothing. ToXml and ToString only render the parsed
 * fields and raw bytes for display.
 */
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
    /// <summary>
    /// 服务器应答
    /// </summary>
    [Serializable]
    [DataContract]
    public class ZenvoVanServerResPackage : ServerResPackage
    {
        public const string PACKAGE_START = "<BOF>";
        public const string PACKAGE_END = "<EOF>";
        private WSResult _Result;

        public virtual WSResult Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// 解析返回包
        /// </summary>
        /// <param name="msgBuffer"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public static Package GetPackage(byte[] msgBuffer, ref int pos)
        {
            //应答回复格式 <BOF>0049ERROR_SIGN0000000000000000020141112135221{"CODE":"0","CONTENT":"所返回的内容"}<EOF>

            int spos = pos;
            // Everything from spos to the end of the buffer is decoded. Any bytes after "<EOF>"
            // are included here and cut off by the Substring below.
            string dataStr = Encoding.UTF8.GetString(msgBuffer, spos, (msgBuffer.Length - spos));

            // The start marker must sit exactly at the decoded start; anywhere else, or absent, is
            // reported as ErrorPackage.
            if (dataStr.IndexOf(PACKAGE_START) != 0)
            {
                throw new PackageException(PackageStatus.ErrorPackage);
            }
            dataStr = dataStr.Substring(PACKAGE_START.Length);
            int endPackage = dataStr.IndexOf(PACKAGE_END);
            // 53 is the header width, 4+15+1+19+14. A missing end marker (IndexOf gives -1), or
            // one that comes before a full header, is reported as UnComplete rather than
            // ErrorPackage.
            if (endPackage < 53)
            {
                throw new PackageException(PackageStatus.UnComplete);
            }
            dataStr = dataStr.Substring(0, endPackage);

            ZenvoVanServerResPackage package = new ZenvoVanServerResPackage();

            // From here pos is a character offset inside dataStr, and the caller's starting offset
            // is kept in spos. The command code read next has every '0' removed, so both the zero
            // padding and any zero inside the code disappear.
            pos = 0;

            #region 包头
            // 包长度
            package.Length = int.Parse(dataStr.Substring(pos, (4)));
            // 消息代码
            pos = pos + 4;
            package.CommandCode = dataStr.Substring(pos, (15)).Replace("0", "");
            // 消息类型
            pos = pos + 15;
            package.CommandID = int.Parse(dataStr.Substring(pos, (1)));
            // 消息流水号
            pos = pos + 1;
            package.ObjectID = dataStr.Substring(pos, (19));
            // 消息产生时间
            pos = pos + 19;
            package.Time = DateUtil.FromLongText(dataStr.Substring(pos, (14)));
            // After the header pos is 53, and all remaining text up to the end marker is treated
            // as the JSON body.
            pos = pos + 14;
            #endregion

            #region 包体
            // Result
            package.Result = ObjectFactory.JsonDeserialize<WSResult>(dataStr.Substring(pos));
            // Success is detected by comparing Code with the enum's numeric text ("D" format),
            // which gives SuccessFlag. A Code equal to the SuccessFlag text maps to FailedFlag.
            // Any other Code is used as the status number itself.
            if (package.Result.Code == ZenvoVanServerResCode.Success.ToString("D"))
            {
                package.Status = PackageConfig.SuccessFlag;// 成功的返回
            }
            else if (package.Result.Code == PackageConfig.SuccessFlag.ToString())
            {
                package.Status = PackageConfig.FailedFlag;
            }
            else
            {
                // Convert.ToInt32 gives 0 for a null Code and throws on non-numeric text, and that
                // case falls back to FailedFlag.
                try
                {
                    package.Status = Convert.ToInt32(package.Result.Code);
                }
                catch (Exception)
                {
                    package.Status = PackageConfig.FailedFlag;
                }
            }
            #endregion

            package.Data = Encoding.UTF8.GetBytes(PACKAGE_START + dataStr + PACKAGE_END);
            // Data is re-encoded from the marker-wrapped text, so its byte count spans the frame
            // through "<EOF>". For example, spos 10 and an 80-byte frame leave pos at 90.
            pos = spos + package.Data.Length;//加尾巴
            return package;
        }

        /// <summary>
        /// Display name of this package type; it plays no part in parsing.
        /// </summary>
        public override string GetPackageName()
        {
            return "服务器应答";
        }

        /// <summary>
        /// Left empty: the body is filled only by GetPackage.
        /// </summary>
        public override void SetBody(byte[] body)
        {

        }

        /// <summary>
        /// Returns null, so this type produces no body bytes of its own.
        /// </summary>
        protected override byte[] PackBody()
        {
            return null;
        }

        /// <summary>
        /// Despite the method name, this builds plain "name = value" lines grouped under Head, Body
        /// and Footer, not XML.
        /// </summary>
        public override string ToXml()
        {
            string xmlstr = string.Empty;
            xmlstr = xmlstr + string.Format("{0}: \r\n", "Head");
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "Start", PACKAGE_START);
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "Status", Status);
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "消息长度", Length);
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "消息代码", CommandCode);
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "消息类型", CommandID);
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "消息流水号", ObjectID);
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "消息产生时间", DateUtil.ToLongText(Time));
            xmlstr = xmlstr + string.Format("{0}: \r\n", "Body");
            xmlstr = xmlstr + string.Format("{0} = {1}\r\n", "Code", Result == null ? string.Empty : Result.Code);
            xmlstr = xmlstr + string.Format("Content = {0}\r\n", Result == null ? string.Empty : Result.Content.ToString());
            xmlstr = xmlstr + string.Format("{0}: \r\n", "Footer");
            xmlstr = xmlstr + string.Format("{0} = {1}", "End", PACKAGE_END);
            return xmlstr;
        }

        public override string ToString()
        {
            // Shows Data as space-separated hex pairs, e.g. bytes 0x3C 0x42 give "3C 42"; null or
            // empty Data gives an empty string.
            return Data == null || Data.Length <= 0 ? "" : BitConverter.ToString(Data).Replace("-", " ");
        }
    }
}
