/*
 * ASP.NET page that handles one JSON request to close auto-pay for a vehicle and ends by writing a
 * JSON reply. Page_Load runs three stages in order: parse, verify the signature, then the
 * subclass's DoRequest. Each stage runs only while the response code is still 0000, and an
 * exception turns the code into 999 with a message and a log entry. Parsing creates the PageParser
 * kept in _pageParser, which ValidateSign reads later, and also creates the response with code
 * 0000. Subclasses supply the key lookup by plate number and the actual work.
 */
using System;
using System.Web.UI;
using Newtonsoft.Json.Linq;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 临时关闭车辆代扣支付
    /// </summary>
    public abstract class UmsParkingCloseAutoPayPage :Page
    {
        #region 属性定义

        /// <summary>
        /// 请求内容
        /// </summary>
        protected virtual UmsParkingRequest UmsParkingRequest
        {
            get;
            set;
        }

        /// <summary>
        /// 应答内容
        /// </summary>
        protected virtual UmsParkingResponse2 UmsParkingResponse
        {
            get;
            set;
        }

        /// <summary>
        /// 银联智慧通行的请求方所使用的字符编码格式
        /// </summary>
        protected virtual string Charset
        {
            // Fixed to UTF-8 and not read anywhere in this class; a subclass can override it.
            get
            {
                return "UTF-8";
            }
        }
        #endregion

        #region 成员变量

        /// <summary>
        /// Http请求参数解析器
        /// </summary>
        private PageParser _pageParser = null;
        #endregion

        #region 事件处理

        /// <summary>
        /// 处理GET/POST请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(Object sender, EventArgs e)
        {
            // 解析请求信息
            try
            {
                // Parsing must come first, because it creates _pageParser and the response object
                // that the checks below read.
                ParseRequestInfo();
            }
            catch (Exception err)
            {
                // Replaces the response entirely, since parsing builds its own response only after
                // every check passes. The 999 code then skips both later stages.
                this.UmsParkingResponse = new UmsParkingResponse2("999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中把请求内容解析成对象时出现错误。", err);
            }
            // Gating each stage on 0000 means the first failure's code and message are the ones
            // returned.
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                // 验证签名
                try
                {
                    // A false result and a thrown exception both give 999 but with different
                    // messages, so the reply shows which of the two happened.
                    if (!ValidateSign())
                    {
                        this.UmsParkingResponse.ErrCode = "999";
                        this.UmsParkingResponse.ErrMsg = "签名非法";
                        Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中签名非法。");
                    }
                }
                catch (Exception err)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中验证签名时出现错误。", err);
                }
            }
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                // 处理请求
                try
                {
                    // The returned Boolean is not read. Only an exception, or a code the subclass
                    // sets on UmsParkingResponse, changes the reply.
                    this.DoRequest();
                }
                catch (Exception err)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中处理请求时出现错误。", err);
                }
            }
            string jsonResponse = ObjectFactory.JsonSerializeWithFormat<UmsParkingResponse2>(this.UmsParkingResponse);
            // The reply is logged before it is written, so the log holds exactly the text sent to
            // the client.
            Logger.GetRoot().Info(string.Format("在银联智慧通行临时关闭车辆单次代扣中应答：{0}", jsonResponse));
            this.Context.Response.Write(jsonResponse);
            // Ends the HTTP response after the JSON, which stops the rest of the ASP.NET page
            // processing.
            this.Context.Response.End();
        }

        /// <summary>
        /// 获取私钥
        /// </summary>
        protected abstract string GetKey(string licensePlate);

        /// <summary>
        /// 验证签名
        /// </summary>
        protected virtual bool ValidateSign()
        {
            // The cast expects the close-auto-pay request built in ParseRequestInfo. The key is
            // looked up by the plate number in its data.
            var key = GetKey((this.UmsParkingRequest as UmsParkingCloseAutoPayRequest).Data.PlateNumber);
            // The signature is checked over the parser's JSON parameters, not over the typed
            // request built from them.
            var result = UmsParkingTradeUtil.ValidateSignNoUrlConvert(key, _pageParser.JObjectParameters, this.UmsParkingRequest.Sign);
            return result;
        }

        /// <summary>
        /// 处理对应的请求
        /// </summary>
        protected abstract Boolean DoRequest();

        /// <summary>
        /// 获取请求内容
        /// </summary>
        private void ParseRequestInfo()
        {
            // The body is read as JSON, and the parser is kept in a field for the signature check.
            _pageParser = new PageParser(this.Context, PageContentType.Json);
            _pageParser.Parse();

            string appId = _pageParser.GetParameter("appId").ToString();
            string timestamp = _pageParser.GetParameter("timestamp").ToString();
            string sign = _pageParser.GetParameter("signature").ToString();
            JObject jDataValue = _pageParser.GetParameter("data") as JObject;
            // A failure in these checks or in the reads above surfaces in Page_Load as the same
            // 999 parse-error reply.
            if (string.IsNullOrEmpty(appId))
            {
                throw new Exception("appId is null or empty");
            }
            if (string.IsNullOrEmpty(timestamp))
            {
                throw new Exception("timestamp is null or empty");
            }
            if (string.IsNullOrEmpty(sign))
            {
                throw new Exception("signature is null or empty");
            }
            // plateNumber is required because ValidateSign uses it to choose the key. A value that
            // prints as an empty string is rejected as well as a missing one.
            if (jDataValue == null || jDataValue["plateNumber"] == null || jDataValue["plateNumber"].ToString() == "")
            {
                throw new Exception("plateNumber is null or empty");
            }

            UmsParkingCloseAutoPayRequest jRequest = new UmsParkingCloseAutoPayRequest();
            jRequest.AppId = appId;
            jRequest.Timestamp = timestamp;

            jRequest.Sign = sign;
            // The data object is turned back into JSON text and deserialized into the typed data
            // class.
            jRequest.Data = ObjectFactory.JsonDeserialize<UmsParkingCloseAutoPayRequestData>(jDataValue.ToString());

            this.UmsParkingRequest = jRequest;
            // The 0000 code is set only after every check passes, and that code is what lets the
            // signature stage run.
            this.UmsParkingResponse = new UmsParkingCloseAutoPayResponse();
            this.UmsParkingResponse.ErrCode = "0000";
        }

        #endregion 事件处理
    }
}
