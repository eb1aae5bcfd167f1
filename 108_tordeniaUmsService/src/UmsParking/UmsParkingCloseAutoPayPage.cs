/*
 * Handles a UMS smart-passage request to temporarily close single-charge deduction for a vehicle,
 * answering with JSON. Page_Load runs three stages in order: parse the JSON body into a request,
 * check its signature with a key chosen by plate number, then call the subclass's DoRequest.
 * UmsParkingResponse carries the result between stages, and each later stage runs only while its
 * ErrCode is still "0000". Any exception sets "999" and a message and is logged. The response
 * object is always serialized and written at the end, whatever stage stopped the flow. Subclasses
 * supply the key lookup and the processing.
 */
using System;
using System.Web;
using System.Web.UI;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联智慧通行临时关闭车辆单次代扣页面
    /// </summary>
    public abstract class UmsParkingCloseAutoPayPage : Page
    {
        /// <summary>
        /// 根据车牌获取秘钥
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        protected abstract string GetKey(string licensePlate);

        /// <summary>
        /// 请求实现
        /// </summary>
        /// <returns></returns>
        protected abstract bool DoRequest();

        /// <summary>
        /// 字符集
        /// </summary>
        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        /// <summary>
        /// Set only by ParseRequestInfo, and always as an UmsParkingCloseAutoPayRequest.
        /// </summary>
        private UmsParkingRequest _UmsParkingRequest;
        protected virtual UmsParkingRequest UmsParkingRequest
        {
            get { return _UmsParkingRequest; }
            set { _UmsParkingRequest = value; }
        }

        /// <summary>
        /// Holds the reply through all stages; the first failing stage overwrites ErrCode and
        /// ErrMsg.
        /// </summary>
        private UmsParkingResponse2 _UmsParkingResponse;
        protected virtual UmsParkingResponse2 UmsParkingResponse
        {
            get { return _UmsParkingResponse; }
            set { _UmsParkingResponse = value; }
        }

        /// <summary>
        /// Kept after parsing so ValidateSign can check the signature against the raw parsed JSON
        /// parameters.
        /// </summary>
        private PageParser _pageParser = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                this.ParseRequestInfo();
            }
            catch (Exception ex)
            {
                // Parsing failed before or after the response was created, so a new error response
                // is built here; the "0000" checks below then skip signing and processing.
                this.UmsParkingResponse = new UmsParkingResponse2("999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中把请求内容解析成对象时出现错误。", ex);
            }
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    if (!this.ValidateSign())
                    {
                        this.UmsParkingResponse.ErrCode = "999";
                        this.UmsParkingResponse.ErrMsg = "签名非法";
                        Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中签名非法。");
                    }
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中验证签名时出现错误。", ex);
                }
            }
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    // The bool it returns is not read here, so the subclass reports its outcome by
                    // changing UmsParkingResponse.
                    this.DoRequest();
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行临时关闭车辆单次代扣中处理请求时出现错误。", ex);
                }
            }
            var responseJson = ObjectFactory.JsonSerializeWithFormat(this.UmsParkingResponse);
            Logger.GetRoot().Info(string.Format("在银联智慧通行临时关闭车辆单次代扣中应答：{0}", responseJson));
            this.Context.Response.Write(responseJson);
            // Ending the response stops normal page output, so the client receives only the JSON
            // above.
            this.Context.Response.End();
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <returns></returns>
        protected virtual bool ValidateSign()
        {
            // The cast relies on ParseRequestInfo having stored an UmsParkingCloseAutoPayRequest;
            // any other type throws, and Page_Load reports that as a signature-check error.
            var key = this.GetKey(((UmsParkingCloseAutoPayRequest)this.UmsParkingRequest).Data.PlateNumber);
            // The signature is checked over the parameters as parsed, not over the deserialized
            // object, so fields the data class drops still count.
            var signOk = UmsParkingTradeUtil.ValidateSignNoUrlConvert(key, this._pageParser.JObjectParameters, this.UmsParkingRequest.Sign);
            return signOk;
        }

        /// <summary>
        /// 转换请求为对象
        /// </summary>
        private void ParseRequestInfo()
        {
            // The parser is created again on every call and kept in the field for ValidateSign.
            this._pageParser = new PageParser(Context, PageContentType.Json);
            this._pageParser.Parse();
            var appId = this._pageParser.GetParameter("appId").ToString();
            var timestamp = this._pageParser.GetParameter("timestamp").ToString();
            var sign = this._pageParser.GetParameter("signature").ToString();
            var data = (this._pageParser.GetParameter("data") as JObject);
            // Each failed check throws, and Page_Load turns that into error code 999.
            if (string.IsNullOrEmpty(appId)) throw new Exception("appId is null or empty");
            if (string.IsNullOrEmpty(timestamp)) throw new Exception("timestamp is null or empty");
            if (string.IsNullOrEmpty(sign)) throw new Exception("signature is null or empty");
            // Besides plateNumber, data must be a JSON object, because a non-object value makes
            // the as-cast return null.
            if (data == null || data["plateNumber"] == null || data["plateNumber"].ToString() == "") throw new Exception("plateNumber is null or empty");
            var request = new UmsParkingCloseAutoPayRequest();
            request.AppId = appId;
            request.Timestamp = timestamp;
            request.Sign = sign;
            request.Data = ObjectFactory.JsonDeserialize<UmsParkingCloseAutoPayRequestData>(data.ToString());
            this.UmsParkingRequest = request;
            // The success code is set only after every check and the deserialization have passed,
            // which opens the later stages.
            this.UmsParkingResponse = new UmsParkingCloseAutoPayResponse();
            this.UmsParkingResponse.ErrCode = "0000";
        }
    }
}
