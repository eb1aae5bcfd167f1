/*
 * Handles a UnionPay smart-parking payment notification sent as URL parameters and always answers
 * with a JSON UmsParkingResponse2. Page_Load runs three stages in order: parse, signature check,
 * then the subclass's DoRequest. Each later stage runs only while ErrCode is still "0000", which
 * ParseRequestInfo sets only after every field has been parsed. A failure in any stage sets
 * ErrCode "999" with a message and logs it, and the final response object is serialized, logged
 * and written before the request is ended.
 */
using System;
using System.Web;
using System.Web.Util;
using Newtonsoft.Json.Linq;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联智慧通行支付结果通知页面
    /// </summary>
    public abstract class UmsParkingPayNotifyPage : System.Web.UI.Page
    {
        private PageParser _pageParser = null;
        private string _parkCode;
        private UmsParkingRequest _umsParkingRequest;
        private UmsParkingResponse2 _umsParkingResponse;


        /// <summary>
        /// 从数据源读取商户密钥的方法
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        protected abstract string GetKey(string licensePlate);

        /// <summary>
        /// 执行具体业务处理，返回false时将被视为出错
        /// </summary>
        /// <returns></returns>
        protected abstract bool DoRequest();

        /// <summary>
        /// 停车场编码
        /// </summary>
        protected virtual string ParkCode
        {
            get { return this._parkCode; }
            set { this._parkCode = value; }
        }

        /// <summary>
        /// 请求时的字符编码
        /// </summary>
        protected virtual string Charset
        {
            get
            {
                return "UTF-8";
            }
        }

        protected virtual UmsParkingRequest UmsParkingRequest
        {
            get { return this._umsParkingRequest; }
            set { this._umsParkingRequest = value; }
        }

        /// <summary>
        /// Replaced on every load, either by ParseRequestInfo on success or by the catch in
        /// Page_Load on failure, so Page_Load can read ErrCode after either path.
        /// </summary>
        protected virtual UmsParkingResponse2 UmsParkingResponse
        {
            get { return this._umsParkingResponse; }
            set { this._umsParkingResponse = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //把请求内容解析成对象
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                // This replaces any response object, so the later stages see "999" and are
                // skipped.
                this.UmsParkingResponse = new UmsParkingResponse2("999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("在银联智慧通行支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    //验证签名
                    if (!ValidateSign())
                    {
                        this.UmsParkingResponse.ErrCode = "999";
                        this.UmsParkingResponse.ErrMsg = "签名非法";
                        Logger.GetRoot().Error("在银联智慧通行支付结果通知中签名非法。");
                    }
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行支付结果通知中验证签名时出现错误。", ex);
                }
            }

            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    //进行具体请求的业务处理
                    if (!this.DoRequest() && this.UmsParkingResponse.ErrCode == "0000")
                    {
                        // Reached only when DoRequest returns false and has left ErrCode at
                        // "0000". A code it set itself, such as "201", is kept along with its own
                        // message.
                        this.UmsParkingResponse.ErrCode = "999";
                        this.UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    }
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行支付结果通知中处理请求时出现错误。", ex);
                }
            }

            string jsonResps = ObjectFactory.JsonSerializeWithFormat(this.UmsParkingResponse);
            Logger.GetRoot().Info(string.Format("在银联智慧通行支付结果通知中应答：{0}", jsonResps));

            this.Context.Response.Write(jsonResps);
            // Response.End stops the page after the JSON, so nothing else is appended to the body.
            this.Context.Response.End();
        }

        /// <summary>
        /// 验证银联智慧通行平台通知请求中的各项值是否合法
        /// </summary>
        protected virtual bool ValidateSign()
        {
            // The cast holds because ParseRequestInfo stores a UmsParkingPayNotifyRequest. The key
            // is looked up by the plate number inside the decoded data. The signature is then
            // checked over the whole parsed parameter set, using the signature value saved on the
            // request.
            string key = this.GetKey(((UmsParkingPayNotifyRequest)this.UmsParkingRequest).Data.ExtraInfo.PlateNumber);
            JObject jobj = this._pageParser.JObjectParameters;
            bool result = UmsParkingTradeUtil.ValidateSignNoUrlConvert(key, jobj, this.UmsParkingRequest.Sign);

            return result;
        }

        private void ParseRequestInfo()
        {
            this._pageParser = new PageParser(Context, PageContentType.UrlParams);
            this._pageParser.Parse();

            // If GetParameter returns null for a missing name, ToString throws, and Page_Load
            // turns that into the "999" parse error.
            string appId = (this._pageParser.GetParameter("appId")).ToString();
            string timestamp = (this._pageParser.GetParameter("timestamp")).ToString();
            string sign = (this._pageParser.GetParameter("signature")).ToString();
            string data = (this._pageParser.GetParameter("data")).ToString();

            // Checked in the order data, appId, timestamp, signature; only the first empty one is
            // reported in the exception message.
            if (String.IsNullOrEmpty(data))
            {
                throw new Exception("data is null or empty");
            }
            else if (String.IsNullOrEmpty(appId))
            {
                throw new Exception("appId is null or empty");
            }
            else if (String.IsNullOrEmpty(timestamp))
            {
                throw new Exception("timestamp is null or empty");
            }
            else if (String.IsNullOrEmpty(sign))
            {
                throw new Exception("signature is null or empty");
            }

            UmsParkingPayNotifyRequest umsParkingRequest = new UmsParkingPayNotifyRequest();
            umsParkingRequest.AppId = appId;
            umsParkingRequest.Timestamp = timestamp;
            umsParkingRequest.Sign = sign;

            // Malformed JSON in data throws here, before any response object is created, so
            // Page_Load falls back to "999".
            UmsParkingPayNotifyRequestData reqData = ObjectFactory.JsonDeserialize<UmsParkingPayNotifyRequestData>(data);
            umsParkingRequest.Data = reqData;
            this.UmsParkingRequest = umsParkingRequest;
            this.UmsParkingResponse = new UmsParkingResponse2();
            // Setting "0000" last marks a complete parse; both later stages in Page_Load test this
            // value as their gate.
            this.UmsParkingResponse.ErrCode = "0000";
        }
    }
}
