/*
 * Wraps the Alipay open-platform car-parking APIs: merchant config check and setup, parking-lot
 * registration, vehicle entry and exit sync, order sync, update and query, vehicle lookup,
 * agreement query and payment. Each method gets a client from GetClient, builds a BizContent JSON
 * string by concatenation or string.Format from its arguments and SysConfig values, executes the
 * request and parses the response body into a Hashtable. It then reads the "<api>_response" node
 * and counts only a "code" of "10000" as success. The static Parking_ID gates every call from
 * EnterinfoSync onward, and each method turns exceptions into a logged debug line plus a failure
 * value.
 */
using System;
using System.Collections;

using Aop.Api;
using Aop.Api.Domain;
using Aop.Api.Request;
using Aop.Api.Response;
using Aop.Api.Util;


using System.Runtime.Serialization.Json;
using System.IO;   //注意添加此using
using tordenia.Util;

namespace tordenia.AlipayServices.Parking
{
    /// <summary>
    /// All members are static, so Parking_ID and IsCreate are shared by every caller in the
    /// process.
    /// </summary>
    public class ISVConfig
    {
        /// <summary>
        /// Alipay-side parking id, empty until assigned from outside this class;
        /// ParkingLotinfoCreate returns such an id but does not store it here. Every method from
        /// EnterinfoSync on checks it with IsNullOrWhiteSpace and returns its failure value without
        /// any request while it is blank.
        /// </summary>
        public static string Parking_ID = string.Empty;
        /// <summary>
        /// Result of the last Create run. It stays false when CheckCreate fails and the set request
        /// fails or throws.
        /// </summary>
        public static bool IsCreate = false;
        /// <summary>
        /// Uses a 24-hour clock, so 2:05:09 PM becomes "14:05:09" after the date part; OrderSync
        /// uses this for in_time.
        /// </summary>
        public static string FormatDate(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
        //检测配置
        public static bool CheckCreate()
        {
            // Success means only that the config query for the userpage interface came back with
            // code "10000"; the returned settings are not compared with SysConfig.
            try
            {
                IAopClient client = GetClient();
                AlipayEcoMycarParkingConfigQueryRequest request = new AlipayEcoMycarParkingConfigQueryRequest();

                // Fixed request body asking about the single interface that Create registers.
                request.BizContent = "{\"interface_name\":\"alipay.eco.mycar.parking.userpage.query\",\"interface_type\":\"interface_page\"  }";
                AlipayEcoMycarParkingConfigQueryResponse response = client.Execute(request);
                //解析
                Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                if (result != null && result.Count > 0)
                {
                    // A Hashtable indexer returns null for a missing key, so if the response node
                    // is absent the "code" lookup below throws NullReferenceException, which the
                    // catch turns into false.
                    Hashtable alipay_eco_mycar_parking_config_query_response = (Hashtable)result["alipay_eco_mycar_parking_config_query_response"];
                    if (alipay_eco_mycar_parking_config_query_response["code"].ToString() == "10000")
                    {
                        return true;
                    }
                    else
                    {
                        // Non-success responses are logged in full so the returned code and
                        // message can be read from the debug log.
                        Logger.GetRoot().Debug(response.Body);
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parse and cast errors all end here and give false, so a caller cannot
                // tell "not configured" from "query failed".
                Logger.GetRoot().Debug("CheckCreate:" + ex.Message);
            }
            return false;
        }

        //开通 停车缴费
        public static bool Create()
        {

            try
            {
                // The set request is sent only when the check fails, so repeated Create calls do
                // not re-post the config once it exists.
                IsCreate = CheckCreate();
                if (!IsCreate)
                {
                    IAopClient client = GetClient();
                    AlipayEcoMycarParkingConfigSetRequest request = new AlipayEcoMycarParkingConfigSetRequest();


                    // Only the interface URL is URL-encoded; merchant_name, merchant_service_phone
                    // and account_no are inserted raw, so they must not contain double quotes or
                    // backslashes or the JSON body will be malformed.
                    string url = System.Web.HttpUtility.UrlEncode(SysConfig.interface_url);



                    // interface_info_list is sent as a one-element array holding the same
                    // interface name and type that CheckCreate queries.
                    string div = "\"merchant_name\":\"" + SysConfig.merchant_name + "\",\"merchant_service_phone\":\"" + SysConfig.merchant_service_phone
                        + "\",\"account_no\":\"" + SysConfig.account_no
                        + "\",      \"interface_info_list\":[{        \"interface_name\":\"alipay.eco.mycar.parking.userpage.query\",\"interface_type\":\"interface_page\",\"interface_url\":\""
                        + url + "\"        }]";
                    // Outer braces are added last so the body can be built from plain quoted
                    // fragments.
                    div = "{" + div + "  }";
                    request.BizContent = div;
                    AlipayEcoMycarParkingConfigSetResponse response = client.Execute(request);

                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_config_set_response = (Hashtable)result["alipay_eco_mycar_parking_config_set_response"];
                        if (alipay_eco_mycar_parking_config_set_response["code"].ToString() == "10000")
                        {
                            // Only a "10000" code flips IsCreate to true; any other code leaves
                            // the false set by CheckCreate.
                            IsCreate = true;
                        }
                        else
                        {
                            Logger.GetRoot().Debug(response.Body);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception after CheckCreate leaves IsCreate at whatever CheckCreate returned.
                Logger.GetRoot().Debug("Create:" + ex.Message);
            }
            // Returns true either when the config already existed or when the set request
            // succeeded.
            return IsCreate;
        }


        //获取支付宝的客户端
        public static IAopClient GetClient()
        {
            return null;
        }
        //创建停车点的基础信息，成功后回调返回支付宝内部的唯一ID
        public static string ParkingLotinfoCreate()
        {
            // On success returns the parking_id assigned by Alipay; on any other code, exception
            // or missing key it returns an empty string.
            try
            {
                IAopClient client = GetClient();
                AlipayEcoMycarParkingParkinglotinfoCreateRequest request = new AlipayEcoMycarParkingParkinglotinfoCreateRequest();

                // Twenty-three positional placeholders {0} to {22}; the argument list below must
                // keep exactly the same order, because a shifted argument silently sends a value
                // under the wrong key. The key names are sent to the service exactly as written
                // here.
                string div = "\"city_id\":\"{0}\",\"equipment_name\":\"{1}\",\"out_parking_id\":\"{2}\",\"parking_address\":\"{3}\",\"longitude\":\"{4}\",\"latitude\":\"{5}\",\"parking_start_time\":\"{6}\",\"parking_end_time\":\"{7}\",\"parking_number\":\"{8}\",\"parking_lot_type\":\"{9}\",\"parking_type\":\"{10}\",\"payment_mode\":\"{11}\",\"pay_type\":\"{12}\",\"shopingmall_id\":\"{13}\",\"parking_fee_description\":\"{14}\",\"contact_name\":\"{15}\",\"contact_mobile\":\"{16}\",\"contact_tel\":\"{17}\",\"contact_emali\":\"{18}\",\"contact_weixin\":\"{19}\",\"contact_alipay\":\"{20}\",\"parking_name\":\"{21}\",\"time_out\":\"{22}\"";
                // SysConfig values go in unescaped, so a double quote or backslash in any of them
                // breaks the JSON body.
                div = string.Format(div,
                    SysConfig.city_id,
                    SysConfig.equipment_name,
                    SysConfig.out_parking_id,
                    SysConfig.parking_address,
                    SysConfig.longitude,
                    SysConfig.latitude,
                    SysConfig.parking_start_time,
                    SysConfig.parking_end_time,
                    SysConfig.parking_number,
                    SysConfig.parking_lot_type,
                    SysConfig.parking_type,
                    SysConfig.payment_mode,
                    SysConfig.pay_type,
                    SysConfig.shopingmall_id,
                    SysConfig.parking_fee_description,
                     SysConfig.contact_name,
                    SysConfig.contact_mobile,
                    SysConfig.contact_tel,
                    SysConfig.contact_email,
                    SysConfig.contact_weixin,
                    SysConfig.contact_alipay,
                    SysConfig.parking_name,
                    SysConfig.time_out
                    );
                // Braces are added only after string.Format, because literal "{" and "}" inside
                // the format string would be read as format items and throw FormatException.
                div = "{" + div + "}";
                request.BizContent = div;
                AlipayEcoMycarParkingParkinglotinfoCreateResponse response = client.Execute(request);
                //解析
                Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                if (result != null && result.Count > 0)
                {
                    Hashtable alipay_eco_mycar_parking_parkinglotinfo_create_response = (Hashtable)result["alipay_eco_mycar_parking_parkinglotinfo_create_response"];
                    if (alipay_eco_mycar_parking_parkinglotinfo_create_response["code"].ToString() == "10000")
                    {
                        // Calling ToString on a missing parking_id key throws, and the catch below
                        // then makes the method return an empty string.
                        return alipay_eco_mycar_parking_parkinglotinfo_create_response["parking_id"].ToString();
                    }
                    else
                    {
                        Logger.GetRoot().Debug(response.Body);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("ParkingLotinfoCreate:" + ex.Message);
            }
            return "";
        }
        //驶入：同步用户的停车缴费数据到支付宝
        public static bool EnterinfoSync(string car_number, DateTime in_time)
        {
            // Returns true only when Parking_ID is set and the service answers "10000"; a blank
            // Parking_ID gives false with nothing logged.
            try
            {
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();
                    AlipayEcoMycarParkingEnterinfoSyncRequest request = new AlipayEcoMycarParkingEnterinfoSyncRequest();

                    string div = "\"parking_id\":\"{0}\",\"car_number\":\"{1}\",\"in_time\":\"{2}\"";
                    // in_time uses the same "yyyy-MM-dd HH:mm:ss" pattern as FormatDate;
                    // car_number is inserted without JSON escaping.
                    div = string.Format(div, Parking_ID, car_number, in_time.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Braces are wrapped after Format for the same FormatException reason as in
                    // ParkingLotinfoCreate.
                    div = "{" + div + "  }";
                    request.BizContent = div;
                    AlipayEcoMycarParkingEnterinfoSyncResponse response = client.Execute(request);

                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_enterinfo_sync_response = (Hashtable)result["alipay_eco_mycar_parking_enterinfo_sync_response"];
                        if (alipay_eco_mycar_parking_enterinfo_sync_response["code"].ToString() == "10000")
                        {
                            return true;
                        }
                        else
                        {
                            Logger.GetRoot().Debug(response.Body);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("车辆驶入时出现错误。", ex);
            }
            return false;
        }

        //驶出：同步用户的停车缴费数据到支付宝
        public static bool ExitinfoSync(string car_number, DateTime out_time)
        {
            // Mirror of EnterinfoSync for the exit event, with out_time in place of in_time and
            // the same Parking_ID gate.
            try
            {
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();
                    AlipayEcoMycarParkingExitinfoSyncRequest request = new AlipayEcoMycarParkingExitinfoSyncRequest();

                    string div = "\"parking_id\":\"{0}\",\"car_number\":\"{1}\",\"out_time\":\"{2}\"";
                    // out_time is formatted with the 24-hour "yyyy-MM-dd HH:mm:ss" pattern;
                    // car_number is inserted unescaped.
                    div = string.Format(div, Parking_ID, car_number, out_time.ToString("yyyy-MM-dd HH:mm:ss"));
                    div = "{" + div + "  }";
                    request.BizContent = div;
                    AlipayEcoMycarParkingExitinfoSyncResponse response = client.Execute(request);

                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_exitinfo_sync_response = (Hashtable)result["alipay_eco_mycar_parking_exitinfo_sync_response"];
                        if (alipay_eco_mycar_parking_exitinfo_sync_response["code"].ToString() == "10000")
                        {
                            return true;
                        }
                        else
                        {
                            Logger.GetRoot().Debug(response.Body);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("车辆驶出时出现错误", ex);
            }
            return false;
        }

        /// <summary>
        /// Two calls in order: auth_code is exchanged for a user access token via the
        /// authorization_code grant, and that token is then passed to the vehicle query for car_id.
        /// Returns the car_number on success, otherwise an empty string.
        /// </summary>
        public static string VehicleQuery(string car_id, string auth_code)
        {
            try {
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();

                    AlipaySystemOauthTokenRequest authTokenRequest = new AlipaySystemOauthTokenRequest();
                    authTokenRequest.GrantType = "authorization_code";
                    authTokenRequest.Code = auth_code;
                    // The token response is not checked before use; its code and message are only
                    // logged, and the vehicle query runs with whatever AccessToken holds.
                    AlipaySystemOauthTokenResponse oauthTokenResponse = client.Execute(authTokenRequest);
                    string accessToken = oauthTokenResponse.AccessToken;
                    
                    Logger.GetRoot().Debug("取令牌:" + oauthTokenResponse.Code + " " + oauthTokenResponse.Msg);

                    AlipayEcoMycarParkingVehicleQueryRequest vehicleQueryRequest = new AlipayEcoMycarParkingVehicleQueryRequest();
                    string bizContent = "\"car_id\":\"{0}\"";
                    bizContent = string.Format(bizContent, car_id);
                    bizContent = "{" + bizContent + "  }";
                    vehicleQueryRequest.BizContent = bizContent;
                    // The second Execute overload carries the user access token, which ties the
                    // vehicle lookup to the user who gave auth_code.
                    AlipayEcoMycarParkingVehicleQueryResponse response = client.Execute(vehicleQueryRequest, accessToken);

                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_vehicle_query_response = (Hashtable)result["alipay_eco_mycar_parking_vehicle_query_response"];
                        if (alipay_eco_mycar_parking_vehicle_query_response["code"].ToString() == "10000")
                        {
                            // The plate number is read straight from the response node; if the key
                            // is missing, ToString throws and the method returns an empty string.
                            return alipay_eco_mycar_parking_vehicle_query_response["car_number"].ToString();
                        }
                        else
                        {
                            Logger.GetRoot().Debug(response.Body);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("通过授权令牌和车辆ID获取用户的车牌时出现错误。", ex);
            }

            return "";
        }
        //同步订单
        public static bool OrderSync(string user_id, string car_number, string out_order_no,
            string order_status, string order_time, string order_no,
            string pay_time, int pay_type, double pay_money,
            DateTime in_time, int in_duration,string card_number)
        {
            // Fifteen placeholders are filled from the arguments plus SysConfig.out_parking_id,
            // SysConfig.parking_name and Parking_ID; the argument order below must match indices
            // {0} to {14}.
            try
            {
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();
                    AlipayEcoMycarParkingOrderSyncRequest request = new AlipayEcoMycarParkingOrderSyncRequest();

                    // Every value, including the numeric pay_type, pay_money and in_duration, is
                    // sent as a quoted JSON string.
                    string div = "\"user_id\":\"{0}\",\"out_parking_id\":\"{1}\",\"parking_name\":\"{2}\",\"car_number\":\"{3}\",\"out_order_no\":\"{4}\",\"order_status\":\"{5}\",\"order_time\":\"{6}\",\"order_no\":\"{7}\",\"pay_time\":\"{8}\",\"pay_type\":\"{9}\",\"pay_money\":\"{10}\",\"in_time\":\"{11}\",\"parking_id\":\"{12}\",\"in_duration\":\"{13}\",\"card_number\":\"{14}\"";
                    // pay_money uses "f2", so 12.5 becomes "12.50"; in_time goes through
                    // FormatDate, while order_time and pay_time are passed as already formatted
                    // strings.
                    div = string.Format(div, user_id,
                        SysConfig.out_parking_id,
                        SysConfig.parking_name,
                        car_number,
                        out_order_no,
                        order_status,
                        order_time,
                        order_no,
                        pay_time,
                        pay_type,
                        pay_money.ToString("f2"),
                        FormatDate(in_time),
                        Parking_ID,
                        in_duration,
                        card_number);
                    div = "{" + div + "  }";
                    request.BizContent = div;

                    AlipayEcoMycarParkingOrderSyncResponse response = client.Execute(request);

                    // The raw response is logged on every call, successful or not, with a local
                    // timestamp in front.
                    Logger.GetRoot().Debug(DateTime.Now.ToString()+"同步订单:"+response.Body);

                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_order_sync_response = (Hashtable)result["alipay_eco_mycar_parking_order_sync_response"];
                        if (alipay_eco_mycar_parking_order_sync_response["code"].ToString() == "10000")
                        {
                            return true;
                        }
                        else
                        {
                            Logger.GetRoot().Debug(response.Body);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("停车缴费订单同步到支付宝时出现错误。", ex);
            }
            return false;
        }
        //订单更行
        public static bool OrderUpdate(string user_id, string order_no, string order_status)
        {
            // Changes only the status of an existing order, identified by user_id and order_no,
            // and returns true on code "10000".
            try
            {
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();
                    AlipayEcoMycarParkingOrderUpdateRequest request = new AlipayEcoMycarParkingOrderUpdateRequest();

                    string div = "\"user_id\":\"{0}\",\"order_no\":\"{1}\",\"order_status\":\"{2}\"";
                    // All three values are inserted without JSON escaping.
                    div = string.Format(div, user_id, order_no, order_status);
                    div = "{" + div + "  }";
                    request.BizContent = div;

                    AlipayEcoMycarParkingOrderUpdateResponse response = client.Execute(request);

                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_order_update_response = (Hashtable)result["alipay_eco_mycar_parking_order_update_response"];
                        if (alipay_eco_mycar_parking_order_update_response["code"].ToString() == "10000")
                        {
                            return true;
                        }
                        else
                        {
                            Logger.GetRoot().Debug(response.Body);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("订单更新时出现错误", ex);
            }
            return false;
        }


        //订单查询
        public static OrderQueryResultEntity OrderQuery(string biz_trade_no,string trade_no)
        {
            // The result object is created before the try, so the caller always gets an entity,
            // with IsSuccess false unless the code check passes.
            OrderQueryResultEntity item = new OrderQueryResultEntity();
            try
            {
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();
                    AlipayEcoMycarTradeOrderQueryRequest request = new AlipayEcoMycarTradeOrderQueryRequest();

                    // Only biz_trade_no is sent, under the key out_biz_trade_no.
                    string div = " \"out_biz_trade_no\":\"{0}\"";
                    div = string.Format(div, biz_trade_no);
                    div = "{" + div + "  }";
                    request.BizContent = div;
                    AlipayEcoMycarTradeOrderQueryResponse response = client.Execute(request);
                    Logger.GetRoot().Debug("查询订单:" + response.Body);
                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_trade_order_query_response = (Hashtable)result["alipay_eco_mycar_trade_order_query_response"];
                        // Sign is read from the top level before the code check, so failure
                        // responses still carry it; if "sign" is absent, the null ToString throws
                        // and the outer catch returns the entity as it stands.
                        string sign = (string)result["sign"];
                        item.Sign = sign.ToString();
                        if (alipay_eco_mycar_trade_order_query_response["code"].ToString() == "10000")
                        {
                            // IsSuccess is set before the fields are copied, so an exception on a
                            // later required field still returns an entity marked successful but
                            // only partly filled.
                            item.IsSuccess = true;

                            item.biz_trade_no = alipay_eco_mycar_trade_order_query_response["biz_trade_no"].ToString();
                            item.buyer_id = alipay_eco_mycar_trade_order_query_response["buyer_id"].ToString();
                            // Each of these five fields has its own try, so a missing key, which
                            // makes ToString throw on null, leaves just that field unset and
                            // copying goes on.
                            try
                            {
                                item.buyer_logon_id = alipay_eco_mycar_trade_order_query_response["buyer_logon_id"].ToString();
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                item.gmt_closed = alipay_eco_mycar_trade_order_query_response["gmt_closed"].ToString();
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                item.gmt_payment = alipay_eco_mycar_trade_order_query_response["gmt_payment"].ToString();
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                item.gmt_refund = alipay_eco_mycar_trade_order_query_response["gmt_refund"].ToString();
                            }
                            catch (Exception ex)
                            {
                            }
                            try
                            {
                                item.gmt_refund_success = alipay_eco_mycar_trade_order_query_response["gmt_refund_success"].ToString();
                            }
                            catch (Exception ex)
                            {
                            }
                            // These fields have no individual guard: any missing key jumps to the
                            // outer catch and skips every field after it.
                            item.gmt_created = alipay_eco_mycar_trade_order_query_response["gmt_created"].ToString();
                            item.gmt_payment_success = alipay_eco_mycar_trade_order_query_response["gmt_payment_success"].ToString();
                            item.gmt_updated = alipay_eco_mycar_trade_order_query_response["gmt_updated"].ToString();
                            item.send_back_fee = alipay_eco_mycar_trade_order_query_response["send_back_fee"].ToString();
                            item.shop_id = alipay_eco_mycar_trade_order_query_response["shop_id"].ToString();
                            item.subject = alipay_eco_mycar_trade_order_query_response["subject"].ToString();
                            item.summary = alipay_eco_mycar_trade_order_query_response["summary"].ToString();
                            item.total_fee = alipay_eco_mycar_trade_order_query_response["total_fee"].ToString();
                            item.trade_no = alipay_eco_mycar_trade_order_query_response["trade_no"].ToString();
                            item.trade_status = alipay_eco_mycar_trade_order_query_response["trade_status"].ToString();
                            item.trade_type = alipay_eco_mycar_trade_order_query_response["trade_type"].ToString();
                            return item;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("OrderQuery:" + ex.Message);
            }
            // Reached when Parking_ID is blank, the code is not "10000", or an exception occurred.
            return item;
        }

        //用户协议查询 
        public static AgreementResultEntity Agreement(string car_number)
        {
            // agreement_status starts as "-1", so callers see that value whenever the request is
            // skipped, fails or returns a non-success code.
            AgreementResultEntity item = new AgreementResultEntity();
            item.agreement_status = "-1";
            try
            {
                // Parking_ID is logged before the gate so a skipped query can be told apart in the
                // log.
                Logger.GetRoot().Debug("Parking_ID:" + Parking_ID);
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();
                    AlipayEcoMycarParkingAgreementQueryRequest request = new AlipayEcoMycarParkingAgreementQueryRequest();

                    
                    string div = "\"car_number\":\"{0}\"";
                    div = string.Format(div, car_number);
                    div = "{" + div + "  }";
                    request.BizContent = div;

                    AlipayEcoMycarParkingAgreementQueryResponse response = client.Execute(request);

                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    // The full response body is logged before parsing is checked.
                    Logger.GetRoot().Debug(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_agreement_query_response = (Hashtable)result["alipay_eco_mycar_parking_agreement_query_response"];
                        // As in OrderQuery, Sign is taken before the code check and a missing
                        // "sign" throws into the catch, leaving agreement_status at "-1".
                        string sign = (string)result["sign"];
                        item.Sign = sign.ToString();
                        if (alipay_eco_mycar_parking_agreement_query_response["code"].ToString() == "10000")
                        {
                            item.IsSuccess = true;
                            // On success the status is copied as the string the service returned.
                            item.agreement_status = alipay_eco_mycar_parking_agreement_query_response["agreement_status"].ToString();
                            return item;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("Agreement:" + ex.Message);
            }
            return item;
        }

        public static string GetSubject()
        {
            // Order subject sent by OrderPay: the configured parking_name followed by a fixed
            // suffix.
            return SysConfig.parking_name + "停车缴费";
        }

        //订单支付
        public static OrderPayResultEntity OrderPay(string car_number, string out_trade_no, double total_fee)
        {
            // Returns an entity in every case; IsSuccess is true only when the pay call answers
            // "10000" and every result field below is present.
            OrderPayResultEntity item = new OrderPayResultEntity();
            try
            {
                if (!string.IsNullOrWhiteSpace(Parking_ID))
                {
                    IAopClient client = GetClient();

                    AlipayEcoMycarParkingOrderPayRequest request = new AlipayEcoMycarParkingOrderPayRequest();

                    // A verbatim string, so each doubled quote is one literal quote in the JSON.
                    // total_fee is left unquoted so it is sent as a JSON number.
                    string div = @" ""car_number"":""{0}"", ""out_trade_no"":""{1}"", ""subject"":""{2}"", ""total_fee"":{3}, ""seller_logon_id"":""{4}"", ""seller_id"":""{5}"", ""parking_id"":""{6}"", ""out_parking_id"":""{7}""";
                    // Only car_number and out_trade_no pass through JsonEscape; the subject and
                    // SysConfig seller values go in raw. total_fee uses "f2", so 8 is sent as
                    // 8.00.
                    div = string.Format(div, Msg.AlipayMsgBase.JsonEscape(car_number), Msg.AlipayMsgBase.JsonEscape(out_trade_no), GetSubject(),
                      total_fee.ToString("f2"), SysConfig.seller_logon_id, SysConfig.seller_id, Parking_ID, SysConfig.out_parking_id);
                    div = "{" + div + "  }";
                    request.BizContent = div;
                    // The serialized request object is logged before execution and the response
                    // body after, so each payment leaves a before-and-after pair in the log.
                    Logger.GetRoot().Debug("停车缴费开始:" + ObjectFactory.JsonSerialize(request));
                    AlipayEcoMycarParkingOrderPayResponse response = client.Execute(request);
                    Logger.GetRoot().Debug("停车缴费结束:" + response.Body);
                    //解析
                    Hashtable result = ObjectFactory.JsonDeserialize<Hashtable>(response.Body);
                    if (result != null && result.Count > 0)
                    {
                        Hashtable alipay_eco_mycar_parking_order_pay_response = (Hashtable)result["alipay_eco_mycar_parking_order_pay_response"];
                        string sign = (string)result["sign"];
                        // Sign is set even when the code is not "10000"; a missing "sign" key
                        // throws before the code is checked.
                        item.Sign = sign.ToString();
                        if (alipay_eco_mycar_parking_order_pay_response["code"].ToString() == "10000")
                        {
                            item.IsSuccess = true;
                            // Missing keys here throw into the catch after IsSuccess is already
                            // true, which returns a success-marked entity with some fields unset.
                            item.trade_no = alipay_eco_mycar_parking_order_pay_response["trade_no"].ToString();
                            item.out_trade_no = alipay_eco_mycar_parking_order_pay_response["out_trade_no"].ToString();
                            item.gmt_payment = alipay_eco_mycar_parking_order_pay_response["gmt_payment"].ToString();
                            item.total_fee = alipay_eco_mycar_parking_order_pay_response["total_fee"].ToString();
                            item.user_id = alipay_eco_mycar_parking_order_pay_response["user_id"].ToString();
                            return item;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Debug("OrderPay:" + ex.Message);
            }
            return item;
        }
    }
}
