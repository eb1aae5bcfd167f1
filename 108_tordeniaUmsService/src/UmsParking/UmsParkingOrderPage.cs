/*
 * Abstract ASP.NET page that answers a query for a vehicle's parking orders. Page_Load runs three
 * stages in a fixed order: it parses URL parameters into a request object, checks the signature,
 * and then calls the subclass's DoRequest. Each later stage runs only while the shared response's
 * ErrCode is still SUCCESS. Any exception is turned into an ERROR code with a message and logged.
 * The response, which DoRequest is expected to fill, is then serialized to JSON, logged, written
 * and the response ended. Subclasses supply the signing key through GetKey and the order lookup
 * through DoRequest.
 */
using System;
using System.Web;
using System.Web.UI;
using tordenia.Util;
using PageParser = tordenia.Util.PageParser;
using Newtonsoft.Json;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 车辆查询停车场订单列表页基类
    /// </summary>
    public abstract class UmsParkingOrderPage : Page
    {
        /// <summary>
        /// Set only by ParseRequestInfo.
        /// </summary>
        private UmsParkingOrderRequest umsParkingRequest;
        private UmsParkingResponse2 umsParkingResponse;

        /// <summary>
        /// Returns the signing key. ValidateSign passes the plate number as its argument.
        /// </summary>
        protected abstract string GetKey(string parkCode);
        /// <summary>
        /// Does the real lookup and fills UmsParkingResponse. Page_Load ignores the returned bool,
        /// so the outcome must be written into the response.
        /// </summary>
        protected abstract Boolean DoRequest();

        protected virtual string Charset
        {
            get { return "UTF-8"; }
        }

        /// <summary>
        /// 智慧通行请求信息
        /// </summary>
        protected virtual UmsParkingOrderRequest UmsParkingRequest
        {
            get { return umsParkingRequest; }
            set { umsParkingRequest = value; }
        }

        /// <summary>
        /// 响应信息
        /// </summary>
        protected virtual UmsParkingResponse2 UmsParkingResponse
        {
            get { return umsParkingResponse; }
            set { umsParkingResponse = value; }
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //解析请求内容
                this.ParseRequestInfo();
            }
            catch (Exception ex)
            {
                // A parse failure builds a fresh ERROR response. This skips signature checking and
                // DoRequest, but the error reply is still written out below.
                this.UmsParkingResponse = new UmsParkingResponse2(UmsParkingResCode.ERROR, "把请求内容解析成对象时出现错误");
                Logger.GetRoot().Error("银联智慧通行查询停车费中把请求内容解析成对象时出现错误。", ex);
            }

            // Gate: the signature is checked only after parsing succeeded and left ErrCode at
            // SUCCESS.
            if (this.UmsParkingResponse.ErrCode == UmsParkingResCode.SUCCESS)
            {
                //验证签名
                try
                {
                    if (!this.ValidateSign())
                    {
                        this.UmsParkingResponse.ErrCode = UmsParkingResCode.ERROR;
                        this.UmsParkingResponse.ErrMsg = "签名非法";
                        Logger.GetRoot().Error(string.Format("银联智慧通行查询停车费中签名非法:{0}", Request.RawUrl));
                    }
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = UmsParkingResCode.ERROR;
                    this.UmsParkingResponse.ErrMsg = "验证签名时出现错误";
                    Logger.GetRoot().Error(string.Format("银联智慧通行查询停车费中验证签名时出现错误:{0}。", Request.RawUrl), ex);
                }
            }

            // Checked again so that both a bad signature and an exception in the signature check
            // stop DoRequest from running.
            if (this.UmsParkingResponse.ErrCode == UmsParkingResCode.SUCCESS)
            {
                try
                {
                    //处理请求
                    this.DoRequest();
                }
                catch (Exception ex)
                {
                    this.UmsParkingResponse.ErrCode = UmsParkingResCode.ERROR;
                    this.UmsParkingResponse.ErrMsg = "处理请求时出现错误";
                    Logger.GetRoot().Error("银联智慧通行停车场查询停车费中处理请求时出现错误。", ex);
                }
            }
            // This runs after all three stages whatever their outcome, so each request gets
            // exactly one JSON body.
            string result = ObjectFactory.JsonSerializeWithFormat(this.UmsParkingResponse);
            Logger.GetRoot().Info(string.Format("银联智慧通行查询停车费中应答：{0}", result));

            // 输出应答
            this.Context.Response.Write(result);
            // Response.End stops the page lifecycle after the write. In classic ASP.NET it does
            // this by raising ThreadAbortException, and this call sits outside the try blocks.
            this.Context.Response.End();
        }

        /// <summary>
        /// Virtual so that subclasses can replace the check. By default the sign is verified
        /// against the request object with the key looked up for the plate number.
        /// </summary>
        protected virtual bool ValidateSign()
        {
            string key = GetKey(this.UmsParkingRequest.PlateNumber);
            var r = UmsParkingTradeUtil.ValidateSignNoUrlConvert(key, this.UmsParkingRequest, this.UmsParkingRequest.Sign);
            return r;
        }

        /// <summary>
        /// 解析请求内容
        /// </summary>
        private void ParseRequestInfo()
        {
            PageParser vp = new PageParser(this.Context, PageContentType.UrlParams);
            vp.Parse();

            // appId, plateNumber and signature must each be present and non-empty, or parsing
            // throws and Page_Load reports an ERROR.
            string appId = vp.GetParameter("appId").ToString();
            string plateNumber = vp.GetParameter("plateNumber").ToString();
            string signature = vp.GetParameter("signature").ToString();

            if (string.IsNullOrEmpty(appId))
            {
                throw new Exception("appId is null or empty");
            }
            if (string.IsNullOrEmpty(plateNumber))
            {
                throw new Exception("plateNumber is null or empty");
            }
            if (string.IsNullOrEmpty(signature))
            {
                throw new Exception("signature is null or empty");
            }

            int pageNo = 0;
            // pageNo must be a non-empty integer. For example "2" gives 2, while "" or "abc"
            // throws. No range check is made, so 0 or negative values pass.
            if (string.IsNullOrEmpty(vp.GetParameter("pageNo").ToString()) || !int.TryParse(vp.GetParameter("pageNo").ToString(), out pageNo))
            {
                throw new Exception("Pageno parameter is invalid");
            }

            int count = 0;
            // count follows the same rule as pageNo.
            if (string.IsNullOrEmpty(vp.GetParameter("count").ToString()) || !int.TryParse(vp.GetParameter("count").ToString(), out count))
            {
                throw new Exception("count parameter is invalid");
            }

            this.UmsParkingRequest = new UmsParkingOrderRequest();
            this.UmsParkingRequest.AppId = appId;
            this.UmsParkingRequest.PlateNumber = plateNumber;
            this.UmsParkingRequest.Sign = signature;
            this.UmsParkingRequest.Count = count;
            this.UmsParkingRequest.PageNo = pageNo;

            // Setting SUCCESS here is what allows the later stages to run.
            this.UmsParkingResponse = new UmsParkingResponse2();
            this.UmsParkingResponse.ErrCode = UmsParkingResCode.SUCCESS;
        }
    }
}
