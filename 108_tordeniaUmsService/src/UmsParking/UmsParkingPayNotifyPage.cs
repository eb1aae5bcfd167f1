#region using

//---------------------------
using System;
using tordenia.Util;
using System.Web.UI;
//---------------------------

#endregion

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// Page_Load runs three stages in order: parse the form into a request, check its signature,
    /// then call the subclass's DoRequest. Each stage runs only while ErrCode is still "0000", and
    /// the JSON reply is written in every case.
    /// </summary>
    public abstract class UmsParkingPayNotifyPage : Page
    {
        private string _parkCode;
        private UmsParkingRequest _umsParkingRequest;
        private UmsParkingResponse2 _umsParkingResponse;
        /// <summary>
        /// Created in ParseRequestInfo and read again by ValidateSign for the raw parameters, so
        /// signature checking depends on parsing having run first.
        /// </summary>
        private PageParser _pageParser = null;

        protected virtual string ParkCode
        {
            get { return _parkCode; }
            set { _parkCode = value; }
        }

        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        protected virtual UmsParkingRequest UmsParkingRequest
        {
            get { return _umsParkingRequest; }
            set { _umsParkingRequest = value; }
        }

        protected virtual UmsParkingResponse2 UmsParkingResponse
        {
            get { return _umsParkingResponse; }
            set { _umsParkingResponse = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ParseRequestInfo();
            }
            catch (Exception ex)
            {
                // ParseRequestInfo creates the response only as its last step, so on any parse
                // failure it is still null; building it here keeps the ErrCode checks below from
                // failing.
                UmsParkingResponse = new UmsParkingResponse2("999", "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("在银联智慧通行支付结果通知中把请求内容解析成对象时出现错误。", ex);
            }

            if (UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    if (!ValidateSign())
                    {
                        UmsParkingResponse.ErrCode = "999";
                        UmsParkingResponse.ErrMsg = "签名非法";
                        Logger.GetRoot().Error("在银联智慧通行支付结果通知中签名非法。");
                    }
                }
                catch (Exception ex)
                {
                    UmsParkingResponse.ErrCode = "999";
                    UmsParkingResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行支付结果通知中验证签名时出现错误。", ex);
                }
            }

            if (UmsParkingResponse.ErrCode == "0000")
            {
                try
                {
                    // A false result from DoRequest is answered as a failure unless the subclass
                    // has already set its own ErrCode.
                    if (!DoRequest() && UmsParkingResponse.ErrCode == "0000")
                    {
                        UmsParkingResponse.ErrCode = "999";
                        UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    }
                }
                catch (Exception ex)
                {
                    UmsParkingResponse.ErrCode = "999";
                    UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("在银联智慧通行支付结果通知中处理请求时出现错误。", ex);
                }
            }
            // Reached on success and on every failure path, so the caller always gets a JSON
            // answer; Response.End then ends the response.
            var json = ObjectFactory.JsonSerializeWithFormat(UmsParkingResponse);
            Logger.GetRoot().Info(string.Format("在银联智慧通行支付结果通知中应答：{0}", json));
            Context.Response.Write(json);
            Context.Response.End();
        }

        protected virtual bool ValidateSign()
        {
            // The plate number chooses the key through GetKey; if the request or its data lacks
            // the fields on this path, the exception is answered as a signature-check error.
            var licensePlate = ((UmsParkingPayNotifyRequest)UmsParkingRequest).Data.ExtraInfo.PlateNumber;
            var key = GetKey(licensePlate);
            // The signature is checked against the full parsed parameter set from PageParser, not
            // against the typed request object.
            var result = UmsParkingTradeUtil.ValidateSignNoUrlConvert(key, _pageParser.JObjectParameters, UmsParkingRequest.Sign);
            return result;
        }

        private void ParseRequestInfo()
        {
            _pageParser = new PageParser(Context, PageContentType.Form);
            _pageParser.Parse();
            var appId = _pageParser.GetParameter("appId").ToString();
            var timestamp = _pageParser.GetParameter("timestamp").ToString();
            var signature = _pageParser.GetParameter("signature").ToString();
            var data = _pageParser.GetParameter("data").ToString();

            // Any empty field throws, and Page_Load turns that into error code 999 with a
            // parse-error message.
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("data is null or empty");
            }
            if (string.IsNullOrEmpty(appId))
            {
                throw new Exception("appId is null or empty");
            }
            if (string.IsNullOrEmpty(timestamp))
            {
                throw new Exception("timestamp is null or empty");
            }
            if (string.IsNullOrEmpty(signature))
            {
                throw new Exception("signature is null or empty");
            }

            var request = new UmsParkingPayNotifyRequest();
            request.AppId = appId;
            request.Timestamp = timestamp;
            request.Sign = signature;
            // The data field is itself JSON text that is turned into the typed payload; if this
            // throws, the reply is the parse error.
            request.Data = ObjectFactory.JsonDeserialize<UmsParkingPayNotifyRequestData>(data);
            UmsParkingRequest = request;
            // Only here does ErrCode become "0000", which is what allows the signature and
            // processing stages to run.
            UmsParkingResponse = new UmsParkingResponse2();
            UmsParkingResponse.ErrCode = "0000";
        }

        /// <summary>
        /// Returns the signing key for a plate number; ValidateSign calls it.
        /// </summary>
        protected abstract string GetKey(string licensePlate);

        /// <summary>
        /// Returning false gives code 999 unless the subclass has already set a different ErrCode;
        /// throwing gives 999 and a log entry.
        /// </summary>
        protected abstract bool DoRequest();
    }
}
