/*
 * Uploads parking-lot data to a remote platform: lot status, vehicle entries and exits, payment
 * orders, abnormal orders and order changes. Each method serializes its request to JSON and
 * RSA-encrypts it with the vendor public key. It signs the ciphertext with the vendor private key,
 * wraps both in a ValvotorRequest envelope, and posts the envelope as JSON to ServerAddress plus a
 * fixed path. The methods share no state; configuration is read from ValvotorConfig on each call.
 * Failures while posting, or while reading and deserializing the reply, are logged and returned as
 * a ValvotorResponse built with "0" and a message.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// Every upload method repeats one sequence: encrypt, sign, wrap, post, then read the reply.
    /// They differ only in request type, path, timeout setting and log text.
    /// </summary>
    public class ValvotorBusiness : ValvotorService
    {
        /// <summary>
        /// 停车场信息上报接口
        /// </summary>
        /// <returns></returns>
        public ValvotorResponse UploadParkinfo(ValvotorParkingInfoRequest request)
        {
            // result doubles as a failure flag. It is set only if the post throws, and the second
            // try block reads the reply only while it is still null.
            ValvotorResponse result = null;
            ValvotorRequest jrequest = new ValvotorRequest();
            System.Net.HttpWebResponse HttpResponse = null;
            // ServerAddress is joined by plain string concatenation, with no slash handling. Lot
            // status is posted to the heartBeat path.
            string url = ValvotorConfig.ServerAddress + "/heartBeat";

            // CipherText carries the encrypted SrcData, which is also the input to the signature.
            string data = ObjectFactory.JsonSerialize<ValvotorParkingInfoRequest>(request);
            // Encryption and signing run outside both try blocks, so an exception here reaches the
            // caller instead of becoming a "0" response.
            string SrcData = SecurityUtil.EncryptByRsa(data, ValvotorConfig.VendorPublicKey, "UTF-8");
            Logger.GetRoot().Debug(string.Format("即墨停车平台停车场信息上报RSA加密的原始数据：{0} /r/n，加密后的数据：{1}", data, SrcData));
            jrequest.CipherText = SrcData;
            jrequest.Sign = ValvotorUtil.Sign(SrcData, ValvotorConfig.VendorPrivateKey, "UTF-8");
            string DestData = ObjectFactory.JsonSerialize<ValvotorRequest>(jrequest);
            Logger.GetRoot().Debug(string.Format("即墨停车平台停车场信息上报---URL:{0} \r\n DATA:{1}", url, DestData));

            try
            {
                // The configured value is multiplied by 1000 before being passed as the timeout,
                // so a setting of 10 is passed as 10000.
                HttpResponse = HttpHelper.CreatePostHttpResponse(url, DestData, ValvotorConfig.ParkingInfoUploadTimeOut * 1000,
                    "application/json", null, null, null, null);
            }
            catch (System.Net.WebException ex)
            {
                // The WebException handler and the general handler give identical results. Both
                // leave HttpResponse null, and the null-result check below keeps it from being
                // read.
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台停车场信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台停车场信息！");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台停车场信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台停车场信息！");
            }
            try
            {
                if (result == null)
                {
                    // A failure while reading the body is reported with the parse message, not the
                    // send message, because it happens in the second try block.
                    string strResp = HttpHelper.GetResponseString(HttpResponse);
                    Logger.GetRoot().Debug("即墨停车平台停车场信息上报的返回数据：\r\n" + strResp);
                    // The deserialized reply is returned as it is. The caller judges from its
                    // fields whether the platform accepted the data.
                    result = ObjectFactory.JsonDeserialize<ValvotorResponse>(strResp);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报即墨停车平台停车场信息的结果", ex);
                result = new ValvotorResponse("0", "无法解析车场服务器上报即墨停车平台停车场信息的结果！");
            }
            return result;
        }



        /// <summary>
        /// 车辆入场信息上报接口
        /// </summary>
        /// <returns></returns>
        public ValvotorResponse UploadCarIndata(ValvotorCarInRequest request)
        {
            ValvotorResponse result = null;
            ValvotorRequest jrequest = new ValvotorRequest();
            System.Net.HttpWebResponse HttpResponse = null;
            // Vehicle entries go to the driverin path.
            string url = ValvotorConfig.ServerAddress + "/driverin";
            string data = ObjectFactory.JsonSerialize<ValvotorCarInRequest>(request);
            string SrcData = SecurityUtil.EncryptByRsa(data, ValvotorConfig.VendorPublicKey, "UTF-8");
            Logger.GetRoot().Debug(string.Format("即墨停车平台实时入场上报RSA加密的原始数据：{0} /r/n，加密后的数据：{1}", data, SrcData));
            jrequest.CipherText = SrcData;
            jrequest.Sign = ValvotorUtil.Sign(SrcData, ValvotorConfig.VendorPrivateKey, "UTF-8");
            string DestData = ObjectFactory.JsonSerialize(jrequest);
            Logger.GetRoot().Debug(string.Format("即墨停车平台车辆进场信息上报---URL:{0} \r\n DATA:{1}", url, DestData));

            try
            {
                // The entry upload takes its timeout from CarInUploadInterval, scaled by 1000 in
                // the same way.
                HttpResponse = HttpHelper.CreatePostHttpResponse(url, DestData, ValvotorConfig.CarInUploadInterval * 1000,
                    "application/json", null, null, null, null);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error(string.Format("车场服务器无法上报即墨停车平台车辆进场信息！"), ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台车辆进场信息！");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台车辆进场信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台车辆进场信息！");
            }
            try
            {
                if (result == null)
                {
                    string strResp = HttpHelper.GetResponseString(HttpResponse);
                    Logger.GetRoot().Debug("即墨停车平台车辆进场信息上报的返回数据：\r\n" + strResp);
                    result = ObjectFactory.JsonDeserialize<ValvotorResponse>(strResp);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报即墨停车平台车辆进场信息的结果", ex);
                result = new ValvotorResponse("0", "无法解析车场服务器上报即墨停车平台车辆进场信息的结果！");
            }
            return result;
        }

        /// <summary>
        /// 车辆出场信息接口
        /// </summary>
        /// <returns></returns>
        public ValvotorResponse UploadCarOutdata(ValvotorCarOutRequest request)
        {
            ValvotorResponse result = null;
            ValvotorRequest jrequest = new ValvotorRequest();
            System.Net.HttpWebResponse HttpResponse = null;
            // Vehicle exits go to the driverout path, with CarOutUploadInterval as the timeout.
            string url = ValvotorConfig.ServerAddress + "/driverout";

            string data = ObjectFactory.JsonSerialize<ValvotorCarOutRequest>(request);
            string SrcData = SecurityUtil.EncryptByRsa(data, ValvotorConfig.VendorPublicKey, "UTF-8");
            Logger.GetRoot().Debug(string.Format("即墨停车平台实时出场上报RSA加密的原始数据：{0} /r/n，加密后的数据：{1}", data, SrcData));
            jrequest.CipherText = SrcData;
            jrequest.Sign = ValvotorUtil.Sign(SrcData, ValvotorConfig.VendorPrivateKey, "UTF-8");
            string DestData = ObjectFactory.JsonSerialize(jrequest);

           
            // Only the first 1000 characters of the envelope are logged; for example, a
            // 2500-character body logs characters 0 to 999. The full DestData is still posted
            // below.
            Logger.GetRoot().Debug(string.Format("即墨停车平台车辆出场信息上报---URL:{0} \r\n DATA:{1}", url,DestData.Length > 1000 ? DestData.Substring(0,1000) :DestData));
            try
            {
                HttpResponse = HttpHelper.CreatePostHttpResponse(url, DestData, ValvotorConfig.CarOutUploadInterval * 1000,
                    "application/json", null, null, null, null);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台车辆出场信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台车辆出场信息！");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台车辆出场信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台车辆出场信息！");
            }
            try
            {
                if (result == null)
                {
                    string strResp = HttpHelper.GetResponseString(HttpResponse);
                    Logger.GetRoot().Debug("即墨停车平台车辆出场信息上报的返回数据：\r\n" + strResp);
                    result = ObjectFactory.JsonDeserialize<ValvotorResponse>(strResp);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报即墨停车平台车辆出场信息的结果", ex);
                result = new ValvotorResponse("0", "无法解析车场服务器上报即墨停车平台车辆出场信息的结果！");
            }
            return result;
        }

        /// <summary>
        /// Posts a payment order to the payOrderInfo path with the same encrypt, sign and wrap
        /// sequence as the other uploads. Its timeout comes from PayOrderInfoUploadInterval.
        /// </summary>
        public ValvotorResponse UploadPayOrderInfo(ValvotorPayorderInfoRequest request)
        {
            ValvotorResponse result = null;
            ValvotorRequest jrequest = new ValvotorRequest();
            System.Net.HttpWebResponse HttpResponse = null;
            string url = ValvotorConfig.ServerAddress + "/payOrderInfo";

            string data = ObjectFactory.JsonSerialize<ValvotorPayorderInfoRequest>(request);
            string SrcData = SecurityUtil.EncryptByRsa(data, ValvotorConfig.VendorPublicKey, "UTF-8");
            Logger.GetRoot().Debug(string.Format("即墨停车平台支付订单上报RSA加密的原始数据：{0} /r/n，加密后的数据：{1}", data, SrcData));
            jrequest.CipherText = SrcData;
            jrequest.Sign = ValvotorUtil.Sign(SrcData, ValvotorConfig.VendorPrivateKey, "UTF-8");
            string DestData = ObjectFactory.JsonSerialize<ValvotorRequest>(jrequest);

            
            Logger.GetRoot().Debug(string.Format("即墨停车平台支付订单信息上报---URL:{0} \r\n DATA:{1}", url, DestData));

            try
            {
                HttpResponse = HttpHelper.CreatePostHttpResponse(url, DestData, ValvotorConfig.PayOrderInfoUploadInterval * 1000,
                    "application/json", null, null, null, null);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台支付订单信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台支付订单信息！");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台支付订单信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台支付订单信息！");
            }
            try
            {
                if (result == null)
                {
                    string strResp = HttpHelper.GetResponseString(HttpResponse);
                    Logger.GetRoot().Debug("即墨停车平台支付订单信息上报的返回数据：\r\n" + strResp);
                    result = ObjectFactory.JsonDeserialize<ValvotorResponse>(strResp);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报即墨停车平台支付订单信息的结果", ex);
                result = new ValvotorResponse("0", "无法解析车场服务器上报即墨停车平台支付订单信息的结果！");
            }
            return result;
        }

        /// <summary>
        /// 异常订单上报接口
        /// </summary>
        /// <returns></returns>
        public ValvotorResponse UploadAbnormalOrder(ValvotorAbnormalOrderRequest request)
        {
            ValvotorResponse result = null;
            ValvotorRequest jrequest = new ValvotorRequest();
            System.Net.HttpWebResponse HttpResponse = null;
            // Abnormal orders go to the abnormalOrder path.
            string url = ValvotorConfig.ServerAddress + "/abnormalOrder";

            string data = ObjectFactory.JsonSerialize<ValvotorAbnormalOrderRequest>(request);
            string SrcData = SecurityUtil.EncryptByRsa(data, ValvotorConfig.VendorPublicKey, "UTF-8");
            Logger.GetRoot().Debug(string.Format("即墨停车平台异常订单上报RSA加密的原始数据：{0} /r/n，加密后的数据：{1}", data, SrcData));
            jrequest.CipherText = SrcData;
            jrequest.Sign = ValvotorUtil.Sign(SrcData, ValvotorConfig.VendorPrivateKey, "UTF-8");
            string DestData = ObjectFactory.JsonSerialize(jrequest);
            
            Logger.GetRoot().Debug(string.Format("即墨停车平台异常订单信息上报---URL:{0} \r\n DATA:{1}", url, DestData));

            try
            {
                // This method also takes its timeout from PayOrderInfoUploadInterval, so changing
                // that setting affects payment and abnormal-order uploads alike.
                HttpResponse = HttpHelper.CreatePostHttpResponse(url, DestData, ValvotorConfig.PayOrderInfoUploadInterval * 1000,
                    "application/json", null, null, null, null);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台异常订单信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台异常订单信息！");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台异常订单信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台异常订单信息！");
            }
            try
            {
                if (result == null)
                {
                    string strResp = HttpHelper.GetResponseString(HttpResponse);
                    Logger.GetRoot().Debug("即墨停车平台异常订单信息上报的返回数据：\r\n" + strResp);
                    result = ObjectFactory.JsonDeserialize<ValvotorResponse>(strResp);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报即墨停车平台异常订单信息的结果", ex);
                result = new ValvotorResponse("0", "无法解析车场服务器上报即墨停车平台异常订单信息的结果！");
            }
            return result;
        }


        /// <summary>
        /// 修改订单信息上报接口
        /// </summary>
        /// <returns></returns>
        public ValvotorResponse UploadOperatelOrder(ValvotorOperateOrderRequest request)
        {
            ValvotorResponse result = null;
            ValvotorRequest jrequest = new ValvotorRequest();
            System.Net.HttpWebResponse HttpResponse = null;
            // Order changes go to the operateOrder path.
            string url = ValvotorConfig.ServerAddress + "/operateOrder";

            string data = ObjectFactory.JsonSerialize<ValvotorOperateOrderRequest>(request);
            string SrcData = SecurityUtil.EncryptByRsa(data, ValvotorConfig.VendorPublicKey, "UTF-8");
            Logger.GetRoot().Debug(string.Format("即墨停车平台修改订单上报RSA加密的原始数据：{0} /r/n，加密后的数据：{1}", data, SrcData));
            jrequest.CipherText = SrcData;
            jrequest.Sign = ValvotorUtil.Sign(SrcData, ValvotorConfig.VendorPrivateKey, "UTF-8");
            string DestData = ObjectFactory.JsonSerialize(jrequest);
            
            Logger.GetRoot().Debug(string.Format("即墨停车平台修改订单信息上报---URL:{0} \r\n DATA:{1}", url, DestData));

            try
            {
                // PayOrderInfoUploadInterval is read here too. That one setting therefore sets the
                // timeout for payment, abnormal-order and order-change uploads.
                HttpResponse = HttpHelper.CreatePostHttpResponse(url, DestData, ValvotorConfig.PayOrderInfoUploadInterval * 1000,
                    "application/json", null, null, null, null);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台修改订单信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台修改订单信息！");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报即墨停车平台修改订单信息！", ex);
                result = new ValvotorResponse("0", "车场服务器无法上报即墨停车平台修改订单信息！");
            }
            try
            {
                if (result == null)
                {
                    string strResp = HttpHelper.GetResponseString(HttpResponse);
                    Logger.GetRoot().Debug("即墨停车平台修改订单信息上报的返回数据：\r\n" + strResp);
                    result = ObjectFactory.JsonDeserialize<ValvotorResponse>(strResp);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报即墨停车平台修改订单信息的结果", ex);
                result = new ValvotorResponse("0", "无法解析车场服务器上报即墨停车平台修改订单信息的结果！");
            }
            return result;
        }
    }
}
