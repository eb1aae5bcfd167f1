/*
 * Page_Load runs three steps in order: parse, signature check, then the subclass's DoRequest. Each
 * step runs only while ErrCode is still "0000", and any failure sets "999" with its own message.
 * The response object is always serialized, logged and written, then the request is ended. The
 * subclass supplies GetKey and DoRequest and shares UmsParkingRequest and UmsParkingResponse with
 * this class. DoRequest's bool is discarded, so a subclass reports failure by changing the
 * response or by throwing.
 */
using System;
using System.Web.UI;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联智慧通行车辆状态同步页面: the acquirer posts a car's signing state; the page parses it, checks its
    /// signature with the key of the plate's park and lets the subclass record it, then answers with one JSON reply
    /// </summary>
    public abstract class UmsParkingCarRegisterPage : Page
    {
        /// <summary>
        /// 根据车牌获取秘钥
        /// </summary>
        protected abstract string GetKey(string licensePlate);

        /// <summary>
        /// 请求实现
        /// </summary>
        protected abstract bool DoRequest();

        /// <summary>
        /// DoRequest reads this after parsing has filled it.
        /// </summary>
        protected virtual UmsParkingCarRegisterRequest UmsParkingRequest { get; set; }

        /// <summary>
        /// Holds the single reply. Every step writes ErrCode and ErrMsg here, and it is serialized
        /// at the end.
        /// </summary>
        protected virtual UmsParkingCarRegisterResponse UmsParkingResponse { get; set; }

        /// <summary>
        /// Kept after parsing so the signature is checked against the parameters as received, not
        /// against the rebuilt request object.
        /// </summary>
        private PageParser _pageParser = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // ParseRequestInfo sets ErrCode to "0000" only as its last step. A throw anywhere
                // before that leaves the "999" response built in the catch.
                this.ParseRequestInfo();
            }
            catch (Exception ex)
            {
                this.UmsParkingResponse = new UmsParkingCarRegisterResponse("999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("在银联智慧通行车辆状态同步中把请求内容解析成对象时出现错误。", ex);
            }
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    // The key is looked up by the request's plate number. A false result and a
                    // thrown error both end in "999", with different messages.
                    if (!UmsParkingTradeUtil.ValidateSignNoUrlConvert(this.GetKey(this.UmsParkingRequest.Data.PlateNumber),
                        this._pageParser.JObjectParameters, this.UmsParkingRequest.Sign))
                    {
                        this.UmsParkingResponse.ErrCode = "999";
                        this.UmsParkingResponse.ErrMsg = "签名非法";
                        Logger.GetRoot().Error("在银联智慧通行车辆状态同步中签名非法。");
                    }
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行车辆状态同步中验证签名时出现错误。", ex);
                }
            }
            if (this.UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    // The returned bool is ignored; only an exception turns the reply into "999".
                    this.DoRequest();
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = "999";
                    this.UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行车辆状态同步中处理请求时出现错误。", ex);
                }
            }
            // Runs whatever the earlier outcome was, so the caller always gets exactly one JSON
            // reply. Response.End then stops any further page processing.
            var responseJson = ObjectFactory.JsonSerializeWithFormat(this.UmsParkingResponse);
            Logger.GetRoot().Info(string.Format("在银联智慧通行车辆状态同步中应答：{0}", responseJson));
            this.Context.Response.Write(responseJson);
            this.Context.Response.End();
        }

        /// <summary>
        /// Every check throws rather than returning, so any missing field ends in Page_Load's
        /// catch. For example, data {"plateNumber":""} throws at the plateNumber check and the
        /// reply is "999".
        /// </summary>
        private void ParseRequestInfo()
        {
            this._pageParser = new PageParser(Context, PageContentType.Json);
            this._pageParser.Parse();
            var appId = this._pageParser.GetParameter("appId").ToString();
            var timestamp = this._pageParser.GetParameter("timestamp").ToString();
            var sign = this._pageParser.GetParameter("signature").ToString();
            // The as cast gives null when data is not a JSON object, and the next checks reject
            // that.
            var data = this._pageParser.GetParameter("data") as JObject;
            if (string.IsNullOrEmpty(appId)) throw new Exception("appId is null or empty");
            if (string.IsNullOrEmpty(timestamp)) throw new Exception("timestamp is null or empty");
            if (string.IsNullOrEmpty(sign)) throw new Exception("signature is null or empty");
            if (data == null || data["plateNumber"] == null || data["plateNumber"].ToString() == "") throw new Exception("plateNumber is null or empty");
            // Data is deserialized from the data object's JSON text, which has already been
            // checked to contain a plate number.
            this.UmsParkingRequest = new UmsParkingCarRegisterRequest
            {
                AppId = appId,
                Timestamp = timestamp,
                Sign = sign,
                Data = ObjectFactory.JsonDeserialize<UmsParkingCarRegisterRequestData>(data.ToString())
            };
            // A fresh response marked successful; the later steps overwrite it on failure.
            this.UmsParkingResponse = new UmsParkingCarRegisterResponse();
            this.UmsParkingResponse.ErrCode = "0000";
        }
    }
}
