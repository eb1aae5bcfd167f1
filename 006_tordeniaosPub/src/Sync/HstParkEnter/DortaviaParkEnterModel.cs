/*
 * Gives the park-entry request package its text dump, using the same layout as the charge report:
 * head length and status, sequence number, business code and common header, then every entry in
 * BusinessLogList rendered through Package.ToXml.
 */
using System.Collections.Generic;
using tordenia.os.Communicator.Packages;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    public partial class DortaviaParkEnterModel : DortaviaClientReqPackage
    {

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
            ss += string.Format("{0} = {1}", "通用请求字段", CommRequest.ToXml());
            ss += string.Format("{0}: \r\n", "终端业务操作流水记录列表");
            // BusinessLogList must be non-null here because the loop dereferences it; an empty
            // list leaves the label with nothing under it.
            foreach (var log in BusinessLogList)
            {
                ss += ((Package)log).ToXml();
            }
            return ss;
        }
    }
}
