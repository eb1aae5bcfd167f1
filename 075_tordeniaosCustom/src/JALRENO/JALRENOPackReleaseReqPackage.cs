/*
 * Handles a parking-space release request received from a client. SetBody parses the
 * pipe-separated text body into four properties, and Response answers with a
 * JALRENOPackReleaseResPackage that echoes the request number, park number and booking number.
 * ToXml renders the fields as labelled text, and PackBody produces no body because this package is
 * only read.
 */
using System;
using System.Text;
using tordenia.os.Communicator.Communicate;

using tordenia.os.Communicator.Packages;

using tordenia.os.Util;
using Newtonsoft.Json;
using tordenia.os.Communicator;

namespace tordenia.os.Custom.JALRENO
{
    /// <summary>
    /// 释放车位请求
    /// </summary>
    public class JALRENOPackReleaseReqPackage : ServerReqPackage
    {
        /// <summary>
        /// 请求序号
        /// </summary>
        private string _reqNo;

        /// <summary>
        /// 预定号
        /// </summary>
        private string _reqOderNo; 

        /// <summary>
        /// 车场编号
        /// </summary>
        private string _packNumber;

        /// <summary>
        /// 请求时间:YYYYMMDDHHMMSS
        /// </summary>
        private string _reqTime;

         
        /// <summary>
        /// 请求序号
        /// </summary>
        public string ReqNo
        {
            get { return this._reqNo; }
            set { this._reqNo = value; }
        }

        /// <summary>
        /// 预定号
        /// </summary>
        public string ReqOderNo
        {
            get { return this._reqOderNo; }
            set { this._reqOderNo = value; }
        }

        /// <summary>
        /// 车场编号
        /// </summary>
        public string PackNumber
        {
            get { return this._packNumber; }
            set { this._packNumber = value; }
        }

        /// <summary>
        /// 请求时间:YYYYMMDDHHMMSS
        /// </summary>
        public string ReqTime
        {
            get { return this._reqTime; }
            set { this._reqTime = value; }
        }

        /// <summary>
        /// 释放车位请求的响应函数
        /// </summary>
        /// <param name="clientCommunicator"></param>
        public override void Response(os.Communicator.Communicate.ClientCommunicator clientCommunicator)
        {
            // The request time is not copied into the reply; only the three identifiers are echoed
            // back.
            JALRENOPackReleaseResPackage resPackage = new JALRENOPackReleaseResPackage();
            resPackage.ResReqNo = this.ReqNo;
            resPackage.ResPackNumber = this.PackNumber;
            resPackage.ResBookOder = this.ReqOderNo;
            clientCommunicator.Send(resPackage);
        }

        /// <summary>
        /// 设置请求包内容
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            // The bytes are decoded with the encoding named in config.server.Encoding, so the
            // sender has to use the same encoding for the fields to read correctly.
            string _strBody = Encoding.GetEncoding(tordenia.os.Util.Config.Get("config.server.Encoding")).GetString(body);

            //请求序号+预定号+车场编号+请求时间
            string[] strArr = _strBody.Split('|');

            // Fields are taken by position: a body of 1|2|3|4 gives ReqNo 1, ReqOderNo 2,
            // PackNumber 3 and ReqTime 4. Extra fields are ignored, and fewer than four makes the
            // indexing throw.
            this.ReqNo = strArr[0];
            this.ReqOderNo = strArr[1];
            this.PackNumber = strArr[2];
            this.ReqTime = strArr[3]; 
        }

        protected override byte[] PackBody()
        {
            return null;
        }

        public override string GetPackageName()
        {
            return "释放车位请求报文";
        }

        /// <summary>
        /// Despite the name, the output is plain text: a title line, then one "label = value" line
        /// per field, each ended by CRLF.
        /// </summary>
        public override string ToXml()
        {
            string summary = string.Empty;
            summary = summary + string.Format("{0}: \r\n", this.GetPackageName());
            summary = summary + string.Format("{0} = {1}\r\n", "请求序号:", this.ReqNo);
            summary = summary + string.Format("{0} = {1}\r\n", "预定号:", this.ReqOderNo);
            summary = summary + string.Format("{0} = {1}\r\n", "车场编号:", this.PackNumber);
            summary = summary + string.Format("{0} = {1}\r\n", "请求时间:", this.ReqTime);
            return summary;
        }
    }
}
