/*
 * Parses an incoming pipe-delimited parking-space query request and answers it. SetBody decodes
 * the body with the configured server encoding and fills ReqNo, PackNumber and QueryTime. Response
 * then copies ReqNo and PackNumber into a JALRENOBookingQueryResPackage and sends it on the given
 * communicator, so SetBody must run first for the reply to carry them.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Linq;
using System.Text;

namespace tordenia.os.Custom.JALRENO
{
    public class JALRENOBookingQueryReqPackage : ServerReqPackage
    {
        /// <summary>
        /// 请求序号
        /// </summary>
        public string ReqNo { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        public string PackNumber { get; set; }

        /// <summary>
        /// 请求时间
        /// </summary>
        public string QueryTime { get; set; }

        public override void Response(ClientCommunicator clientCommunicator)
        {

            JALRENOBookingQueryResPackage jalrenoBookingQueryResPackage = new JALRENOBookingQueryResPackage();
            jalrenoBookingQueryResPackage.ResReqNo = ReqNo;
            jalrenoBookingQueryResPackage.ResPackNum = PackNumber;

            clientCommunicator.Send(jalrenoBookingQueryResPackage);

        }

        public override void SetBody(byte[] body)
        {

            String str = System.Text.Encoding.GetEncoding(Config.Get("config.server.Encoding")).GetString(body);

            // A body without any '|' leaves all three fields unset, so a later Response sends null
            // request and lot numbers.
            if (str.Contains("|"))
            {
                String[] content = str.Split('|');

                ReqNo = content[0];

                PackNumber = content[1];

                QueryTime = content[2];

            }

        }

        /// <summary>
        /// Supplies no body bytes, since this type only reads a request and replies through a
        /// separate response package.
        /// </summary>
        protected override Byte[] PackBody()
        {
            return null;
        }


        public override string GetPackageName()
        {
            return "查询停车场空位请求报文";
        }


        public override String ToXml()
        {
            String strXml = string.Empty;

            // Builds a readable text dump: the package name, then one "label = value" line per
            // field.
            strXml += String.Format("{0}: \r\n", GetPackageName());

            strXml += String.Format("{0} = {1}\r\n", "请求序号:", ReqNo);

            strXml += String.Format("{0} = {1}\r\n", "停车场编号:", PackNumber);

            strXml += String.Format("{0} = {1}\r\n", "请求时间:", QueryTime);

            return strXml;
        }

    }
}
