/*
 * Exchanges encrypted, signed JSON envelopes with the remote service at TelaidianConfig.Address.
 * GetToken and PushParkOut go outward: each serializes a payload, encrypts it into a
 * TelaidianResquest with key and iv, derives Seq from the request's TimeStamp, signs it with
 * md5Key and POSTs it. Each then decrypts the Data of the returned TelaidianResponse and
 * deserializes it. PushChargingOrder goes the other way: it decrypts and checks an incoming
 * charging order, forwards it to the park's center service, stores it locally and returns an
 * encrypted, signed reply. PushParkOut reads its token from TelaidianAccessTokenManager, so a
 * token must already be held there.
 */
using System;
using tordenia.os.Util.CaCenter;
using tordenia.os.Util;

namespace tordenia.os.CATone.Charging.Telaidian
{
    public class TelaidianBusiness : TelaidianService
    {
        /// <summary>
        /// Requests an access token, so the POST carries an empty token string. The credentials
        /// travel only inside the encrypted Data. A send or encryption failure becomes CAException
        /// code 1, an empty reply becomes code 800, and a reply that cannot be decrypted or parsed
        /// becomes code 1.
        /// </summary>
        public TelaidianAccessToken GetToken(
            string operatorID, string operatorSecret, string key, string iv, string md5Key
            )
        {
            TelaidianAccessToken token = null;
            string response = null;
            var service = HttpHelper.CombinePath(TelaidianConfig.Address, "query_token");

            // Hand-built JSON payload holding the credentials; it is encrypted below rather than
            // sent as plain text.
            string dataSource = "{\"OperatorID\":\"" + operatorID + "\",\"OperatorSecret\":\"" + operatorSecret + "\"}";

            Logger.GetRoot().Info(string.Format("准备从特来电获取Token:{0}, \r\n{1}", service, operatorID));
            try
            {
                //构造请求数据
                TelaidianResquest request = new TelaidianResquest();
                request.OperatorID = operatorID;
                // Seq is derived from the TimeStamp the new request already carries. Signing comes
                // after every other field is set because Sign receives the whole request.
                request.Seq = TelaidianUtil.GetSeq(request.TimeStamp);
                request.Data = TelaidianUtil.EncryptData(dataSource, key, iv);
                request.Sig = TelaidianUtil.Sign(request, md5Key);

                Logger.GetRoot().Info(string.Format("签名={0},加密={1}", request.Sig, request.Data));

                response = TelaidianUtil.CreatePostHttpResponse(service, "",
                    ObjectFactory.JsonSerializeNoFormat<TelaidianResquest>(request),
                    TelaidianConfig.GetTokenTimeout);

            }
            catch (Exception ex)
            {
                throw new CAException(1, "从特来电获取Token时出现错误", ex);
            }

            // This check sits outside the try, so code 800 is not rewrapped as code 1.
            if (string.IsNullOrEmpty(response))
            {
                throw new CAException(800, "服务器无应答");
            }
            try
            {
                TelaidianResponse res = ObjectFactory.JsonDeserialize<TelaidianResponse>(response);
                // The envelope's Data is ciphertext under the same key and iv; only its decrypted
                // text is the token JSON.
                string decrytData = TelaidianUtil.DecryptData(res.Data, key, iv);
                token = ObjectFactory.JsonDeserialize<TelaidianAccessToken>(decrytData);

                Logger.GetRoot().Info("已收到从特来电获取Token的应答");
            }
            catch (Exception ex)
            {
                throw new CAException(1, "无法解析从特来电获取Token的应答", ex);
            }
            return token;
        }

        /// <summary>
        /// Handles a charging order pushed in from outside and reports problems through the
        /// response code: 4003 for undecryptable data, 4001 for a bad signature, 4004 for a missing
        /// park or order number, 500 for a forwarding failure or duplicate, and 0 for success.
        /// </summary>
        public CATone.Charging.Telaidian.TelaidianResponse PushChargingOrder(
            CATone.Charging.Telaidian.TelaidianResquest model, string key, string iv, string md5Key
            )
        {
            CATone.Charging.Telaidian.TelaidianResponse res = null;
            string jsonRquest = ObjectFactory.JsonSerializeNoFormat<TelaidianResquest>(model);
            string data = null;
            TelaidianChargingOrder cha = null;

            Logger.GetRoot().Info(string.Format("准备推送停车票到车场:{0}", jsonRquest));
            try
            {
                data = TelaidianUtil.DecryptData(model.Data, key, iv);
                cha = ObjectFactory.JsonDeserialize<TelaidianChargingOrder>(data);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析推送停车票到车场的data时出现错误", ex);
                res = new CATone.Charging.Telaidian.TelaidianResponse(4003, ex.Message);
            }
            // The signature is checked only when the data parsed, so a 4003 is never replaced by
            // 4001.
            if (null == res && !TelaidianUtil.ValidateSign(model, md5Key))
            {
                res = new CATone.Charging.Telaidian.TelaidianResponse(4001, "签名错误");
            }
            // These field checks run whenever an order parsed, so a 4004 replaces an earlier 4001.
            // ParkID is checked first, and its error also carries the extra value 3.
            if (null != cha)
            {
                if (string.IsNullOrEmpty(cha.ParkID))
                {
                    res = new CATone.Charging.Telaidian.TelaidianResponse(4004, 3, "停车场编号为空");
                }
                else if (string.IsNullOrEmpty(cha.StartChargeSeq))
                {
                    res = new CATone.Charging.Telaidian.TelaidianResponse(4004, "充电订单号为空");
                }
            }
            if (null == res)
            {
                try
                {
                    // ParkID must be numeric; a failed conversion lands in the catch below as code
                    // 500.
                    tordenia.os.Park.Area.AreaParamsModel areaParamsModel = WSProxyFactory.GetAreaParams(Convert.ToInt32(cha.ParkID));
                    string serviceUrl = WSProxyFactory.GetCenterServiceUrl(areaParamsModel);

                    ChargingService chargingService = ObjectFactory.GetService<ChargingService>();
                    // A stored charging record with the same AreaID and StartChargeSeq counts as a
                    // duplicate. The CAException thrown here is caught below and reported as 500
                    // with its message.
                    if (null != chargingService.GetCharging(areaParamsModel.AreaID, cha.StartChargeSeq).Data2)
                    {
                        throw new CAException(2, "停车票已存在");
                    }
                    // Duration is passed in milliseconds: StartTime 10:00:00 and EndTime 10:30:00
                    // give 1,800,000. StationID fills two consecutive arguments.
                    ResJsonPacket packetRes = CaCenterUtil.PushQualatiaElcOrder(serviceUrl, areaParamsModel.AppSecret,
                        cha.StartChargeSeq, cha.Plate, cha.StartTime, cha.EndTime,
                        (long)(DateTime.Parse(cha.EndTime) - DateTime.Parse(cha.StartTime)).TotalMilliseconds,
                        cha.StationID, cha.StationID,cha.StationName, cha.Power, cha.ElecMoney, cha.SeviceMoney, ""
                        , "", areaParamsModel.Protocol, areaParamsModel.AreaID
                        );
                    if (!packetRes.Status)
                    {
                        // A failed push gives code 500, with second value 1 when the center
                        // replied with code 700 and -1 otherwise.
                        res = new CATone.Charging.Telaidian.TelaidianResponse(500, packetRes.Code == 700 ? 1 : -1, packetRes.Message);
                    }
                    else
                    {
                        res = new CATone.Charging.Telaidian.TelaidianResponse(0, "推送成功");
                        // The order is stored locally only after the center accepted it, and the
                        // duplicate check above finds that stored record.
                        chargingService.AddCharging(cha.ToChargingModel(areaParamsModel.AreaID));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("推送停车票到车场时出现错误",ex);
                    res = new CATone.Charging.Telaidian.TelaidianResponse(500, ex.Message);
                }
            }
            // Data is rebuilt from the response and the order's StartChargeSeq, or from an empty
            // string when nothing parsed.
            res.Data = res.ToChargingOrderResponseData(null == cha ? "" : cha.StartChargeSeq);

            Logger.GetRoot().Info(string.Format("推送停车票到车场的应答:{0}", ObjectFactory.JsonSerializeNoFormat<TelaidianResponse>(res)));
            res.Data = TelaidianUtil.EncryptData(res.Data, key, iv);
            // Data is encrypted before signing, so Sig is computed over a response that already
            // holds the encrypted Data.
            res.Sig = TelaidianUtil.Sign(res, md5Key);
            return res;
        }


        #region TelaidianBusiness 成员
        /// <summary>
        /// Sends a vehicle exit record by the same steps as GetToken, but with the current access
        /// token and the PushParkOut timeout. Error codes match GetToken: 1 for a send or parse
        /// failure and 800 for an empty reply.
        /// </summary>
        public TelaidianCarRecordPushResult PushParkOut(string operatorId, TelaidianCarRecord model, string key, string iv, string md5Key)
        {
            TelaidianCarRecordPushResult res = null;
            string response = null;
            var service = HttpHelper.CombinePath(TelaidianConfig.Address, "notification_park_order_consumed");
            string serviceSource = ObjectFactory.JsonSerializeNoFormat<TelaidianCarRecord>(model);

            Logger.GetRoot().Info(string.Format("准备推送车辆离场通知到特来电:{0}, \r\n{1}", service, serviceSource));
            try
            {
                //构造请求数据
                TelaidianResquest request = new TelaidianResquest();
                request.OperatorID = operatorId;
                request.Seq = TelaidianUtil.GetSeq(request.TimeStamp);
                request.Data = TelaidianUtil.EncryptData(serviceSource, key, iv);
                request.Sig = TelaidianUtil.Sign(request, md5Key);

                Logger.GetRoot().Info(string.Format("签名={0},加密={1}",request.Sig, request.Data));

                response = TelaidianUtil.CreatePostHttpResponse(service,
                    TelaidianAccessTokenManager.GetManager().AccessToken.AccessToken,
                    ObjectFactory.JsonSerializeNoFormat<TelaidianResquest>(request),
                    TelaidianConfig.PushParkOutTimeout);

            }
            catch (Exception ex)
            {
                throw new CAException(1, "推送车辆离场通知到特来电时出现错误", ex);
            }

            if (string.IsNullOrEmpty(response))
            {
                throw new CAException(800, "服务器无应答");
            }
            try
            {
                TelaidianResponse resResult = ObjectFactory.JsonDeserialize<TelaidianResponse>(response);
                string decrytData = TelaidianUtil.DecryptData(resResult.Data, key, iv);
                res = ObjectFactory.JsonDeserialize<TelaidianCarRecordPushResult>(decrytData);

                Logger.GetRoot().Info(string.Format("推送车辆离场通知到特来电的应答:{0}", decrytData));
            }
            catch (Exception ex)
            {
                throw new CAException(1, "无法解析推送车辆离场通知到特来电的应答", ex);
            }


            return res;
        }

        /// <summary>
        /// Thin wrappers that expose TelaidianUtil's cipher and signing with the caller's key
        /// material.
        /// </summary>
        public string DecryptData(string data, string key, string iv)
        {
            return TelaidianUtil.DecryptData(data, key, iv);
        }

        public string EncryptData(string data, string key, string iv)
        {
            return TelaidianUtil.EncryptData(data, key, iv);
        }

        public string Sign(string data,string key)
        {
            return TelaidianUtil.Sign(data, key);
        }
        #endregion
    }
}
