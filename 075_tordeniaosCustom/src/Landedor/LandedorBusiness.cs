/*
 * Sends parking notices and uploads records from this system to a remote HTTP service, and turns
 * each reply into a result object. The three notice methods post unsigned JSON built from a plate
 * number and a parsed time, and return the reply as a JSON string. Each upload method wraps its
 * arguments in one request object and strips any array brackets. It then signs that exact body
 * with LandedorEncrypt and LandedorConfig.key, posts it to a configured address with the digest
 * appended, and deserializes the reply into WSResult or ResJsonPacket. Failures while sending, or
 * while reading and parsing the reply, are logged and come back as a result with a non-zero code
 * instead of an exception. Some uploads take merchant and lot ids from their arguments and others
 * from LandedorConfig. The two recharge methods skip HTTP and delegate to a RechargeDao that is
 * created on first use.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.WSProxy;
using tordenia.os.Custom.Landedor.Upload;
using tordenia.os.Park.Deal;
using tordenia.os.Park.Area;
using Newtonsoft.Json;
using System.Net;



namespace tordenia.os.Custom.Landedor
{
    /// <summary>
    /// 万科业务。
    /// </summary>
    public class LandedorBusiness : tordenia.os.Custom.Landedor.LandedorService
    {
        #region 数据库操作

        /// <summary>
        /// Backing field for ReChargeDao. It stays null until the property is first read, then
        /// holds the single instance obtained from ObjectFactory.
        /// </summary>
        private tordenia.os.Park.Deal.RechargeDao _reChargeDao;

        /// <summary>
        /// 数据操作。
        /// </summary>
        private tordenia.os.Park.Deal.RechargeDao ReChargeDao
        {
            // Lazy getter: the first read asks ObjectFactory for a RechargeDao and caches it, and
            // later reads return the cached instance. The DAO is therefore only created if one of
            // the recharge methods is actually called.
            get
            {
                if (_reChargeDao == null)
                {
                    _reChargeDao = ObjectFactory.GetDao<tordenia.os.Park.Deal.RechargeDao>();
                }
                return _reChargeDao;
            }
        }


        #endregion

        /// <summary>
        /// 构造函数。
        /// </summary>
        public LandedorBusiness()
        {

        }

        #region 通知接口

        /// <summary>
        /// 通知入场。
        /// 
        /// @return 返回结果码。
        /// </summary>
        public String NoticeParkIn(String licensePlate, String time)
        {

            // wsResult doubles as a failure flag. It stays null only while every step has
            // succeeded, and the second try block reads the reply only in that case.
            WSResult wsResult = null;
            // Filled by the first block and read by the second. If the post throws, it stays null,
            // which is why the second block checks wsResult before touching it.
            HttpWebResponse response = null;

            try
            {
                // DateTime.Parse runs inside the try, so a time string it cannot parse becomes a
                // code 1 result with the entry-notice message rather than an exception for the
                // caller. The literal "IN" marks the direction; NoticeParkOut sends "OUT" to the
                // same address.
                LandedorParkInOut parkInOut = new LandedorParkInOut(licensePlate, DateTime.Parse(time), "IN");

                // Entry and exit notices share this address key, so the remote side can tell them
                // apart only by the direction field set above.
                String url = Config.Get("landedor.getCarStatus.address");
                // Unlike the upload methods, the notice body is not signed and nothing is appended
                // to the URL.
                String data = ObjectFactory.JsonSerialize(parkInOut);

                Logger.GetRoot().Debug("data:\r\n" + data);

                // The JSON body is posted with a form-urlencoded content type and the shared
                // request timeout from LandedorConfig.
                response = HttpHelper.CreatePostHttpResponse(url, data, LandedorConfig.GetRequestTimeout, "application/x-www-form-urlencoded", null, null,
                    null, null);


            }
            catch (Exception e)
            {

                Logger.GetRoot().Error("无法通知车辆入场", e);
                // Code 1 with a fixed text. The exception detail goes only to the log, not to the
                // caller.
                wsResult = new WSResult(1, "无法通知车辆入场");

            }

            try
            {

                // Skips reading when the send step already produced a failure result, because
                // response is still null in that case.
                if (wsResult == null)
                {
                    String str = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + str);

                    // The reply text is deserialized as received. The upload methods first swap
                    // single quotes for double quotes, which this path does not do.
                    wsResult = ObjectFactory.JsonDeserialize<WSResult>(str);
                }

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析通知车辆入场的结果", e);
                // A read or parse failure also gives code 1, but with a message distinct from the
                // send failure, so the two stages can be told apart only by text.
                wsResult = new WSResult(1, "无法解析通知车辆入场的结果");

            }



            // The result, whether it came from the server or was built locally, is serialized back
            // to JSON, so callers get text rather than a WSResult. Example: a failed post yields
            // the JSON of WSResult(1, entry-notice failure message).
            return ObjectFactory.JsonSerialize(wsResult);
        }

        /// <summary>
        /// 通知出场。
        /// 
        /// @return 返回结果码。
        /// </summary>
        public String NoticeParkOut(String licensePlate, String time)
        {

            WSResult wsResult = null;
            HttpWebResponse response = null;

            try
            {
                // Same flow as NoticeParkIn. Only the direction literal "OUT" and the log and
                // error texts differ.
                LandedorParkInOut parkInOut = new LandedorParkInOut(licensePlate, DateTime.Parse(time), "OUT");

                // Uses the same address key as NoticeParkIn; the direction field is what
                // distinguishes an exit.
                String url = Config.Get("landedor.getCarStatus.address");
                String data = ObjectFactory.JsonSerialize(parkInOut);

                Logger.GetRoot().Debug("data:\r\n" + data);

                response = HttpHelper.CreatePostHttpResponse(url, data, LandedorConfig.GetRequestTimeout, "application/x-www-form-urlencoded", null, null,
                    null, null);


            }
            catch (Exception e)
            {

                Logger.GetRoot().Error("无法通知车辆出场", e);
                wsResult = new WSResult(1, "无法通知车辆出场");

            }

            try
            {

                if (wsResult == null)
                {
                    String str = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + str);

                    wsResult = ObjectFactory.JsonDeserialize<WSResult>(str);
                }

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析通知车辆出场的结果", e);
                // As in the entry notice, a read or parse failure is reported as code 1 with its
                // own message.
                wsResult = new WSResult(1, "无法解析通知车辆出场的结果");

            }



            // Returned as JSON text, matching NoticeParkIn, so both notice methods give callers
            // the same shape.
            return ObjectFactory.JsonSerialize(wsResult);
        }

        /// <summary>
        /// 警告未解锁车辆驶出小区。
        /// 
        /// @param licensePlate 车牌号
        /// @param time 离场时间
        /// @return 返回结果码。
        /// </summary>
        public String WarnUnlockWhenParkOut(String licensePlate, String time)
        {

            WSResult wsResult = null;
            HttpWebResponse response = null;

            try
            {
                // Builds a warning payload from the plate and the parsed time. No direction
                // literal is passed, but the send, read and error handling follow the same
                // two-stage pattern as the notices.
                LandedorUnlockWarning parkInOut = new LandedorUnlockWarning(licensePlate, DateTime.Parse(time));

                // Posts to its own configured address, separate from the one used by the entry and
                // exit notices.
                String url = Config.Get("landedor.veWarningInfo.address");
                String data = ObjectFactory.JsonSerialize(parkInOut);

                Logger.GetRoot().Debug("data:\r\n" + data);

                response = HttpHelper.CreatePostHttpResponse(url, data, LandedorConfig.GetRequestTimeout, "application/x-www-form-urlencoded", null, null,
                    null, null);


            }
            catch (Exception e)
            {

                Logger.GetRoot().Error("无法发送车辆未解锁驶出小区警报", e);
                wsResult = new WSResult(1, "无法发送车辆未解锁驶出小区警报");

            }

            try
            {

                if (wsResult == null)
                {
                    String str = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + str);

                    wsResult = ObjectFactory.JsonDeserialize<WSResult>(str);
                }

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析车辆未解锁驶出小区警报的结果", e);
                wsResult = new WSResult(1, "无法解析车辆未解锁驶出小区警报的结果");

            }



            // Like the notices, returns the result as a JSON string rather than as an object.
            return ObjectFactory.JsonSerialize(wsResult);
        }

        #endregion

        #region 获取业主信息和车分区信息

        /// <summary>
        /// 获取业主信息和车分区信息。
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param phone 电话
        /// @return 返回获取信息。
        /// </summary>
        public WSResult UploadOwnerInfo(String mchId, Int64 ts, String parkingId, String phone)
        {

            // Every signed upload below follows one scheme. The body is the JSON of a single
            // request object. The signature is MD5(Base64(body) + ",key=" + LandedorConfig.key),
            // and it travels in the URL rather than in the body.
            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            // Every signed upload declares JSON with UTF-8 in the content type, unlike the
            // form-urlencoded notices.
            String contentType = "application/json;charset=UTF-8";

            // The request is put in a one-element list only so that it can be serialized and then
            // stripped of the list brackets. The list itself is never sent as an array.
            List<GetOwnerInfo> list = new List<GetOwnerInfo>();
            list.Add(new GetOwnerInfo());
            list[0].mchId = mchId;
            list[0].ts = ts;
            list[0].parkingId = parkingId;
            list[0].phone = phone;

            // Example: serializing the list gives [{"mchId":...,"phone":...}], a JSON array
            // holding one object.
            string str = JsonConvert.SerializeObject(list);

            // TrimStart and TrimEnd remove every leading '[' and trailing ']'. After the first '['
            // comes '{', and before the last ']' comes '}', so exactly the outer pair goes and
            // dataStr is the single object's JSON. This same string is both signed and sent, so it
            // must not change between the two steps.
            String dataStr = str.TrimStart('[').TrimEnd(']');
            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            // The digest covers the Base64 of every character of dataStr, so a body that differs
            // only in whitespace or field order still produces a different signature.
            str = encrypt.charToMD5(str);
            String address = Config.Get("landedor.upload.UploadOwnerInfo.adress");
            // The configured address is joined to the digest with '=', and nothing else is added.
            // The configured value therefore has to end at the point where a parameter value can
            // follow.
            String parms = string.Format("{0}={1}", address, str);

            Logger.GetRoot().Debug("params:\r\n" + parms);




            try
            {
                // Network and HTTP failures are expected as WebException; any other exception from
                // the call goes to the general handler.
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("获取业主信息失败", e);
                // For a WebException the caller gets code 1 together with the exception's own
                // message, so the text may be transport detail rather than a fixed message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("获取业主信息失败", e);
                // Any other exception while sending gives code 1 with the fixed owner-info
                // message.
                result = new WSResult(1, "获取业主信息失败");

            }

            try
            {

                // The reply is read only if sending produced no failure result; otherwise response
                // is still null.
                if (result == null)
                {
                    String resStr = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);

                    // Every single quote in the reply becomes a double quote before parsing. A
                    // reply written with single-quoted keys and strings therefore reaches the
                    // deserializer in standard JSON form.
                    resStr = resStr.Replace("'", "\"");
                    // Both the raw and the converted reply are logged, so they can be compared
                    // when parsing fails.
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + resStr);

                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("获取业主信息失败", e);
                // Read or parse failures also give code 1 with the same fixed text as a send
                // failure, so the caller cannot tell from the result which stage failed.
                result = new WSResult(1, "获取业主信息失败");

            }


            // Returns the WSResult object itself, unlike the notice methods, which return its JSON
            // text.
            return result;

        }

        #endregion

        #region 上传图片

        /// <summary>
        /// 上传图片。
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param list unions
        /// @return 返回发送结果
        /// </summary>
        public ResJsonPacket UploadPhotograph(String mchId, Int64 ts, String parkingId, List<PictureList> list)
        {
            LandedorEncrypt encrypt = new LandedorEncrypt();

            HttpWebResponse response = null;
            // The result type here is ResJsonPacket, which takes a success flag as its first
            // constructor argument, followed by a code and a message.
            ResJsonPacket resultJson = null;
            string contentType = "application/json;charset=UTF-8";

            List<PictureUpload> picuploadList = new List<PictureUpload>();
            picuploadList.Add(new PictureUpload());
            // The merchant id comes from LandedorConfig, not from the mchId argument. No parkingId
            // is set on this request.
            picuploadList[0].mchId = LandedorConfig.mchId;
            picuploadList[0].ts = ts;
            // The caller's picture list is placed in the request as given; no entry is checked or
            // filtered before signing.
            picuploadList[0].list = list;

            string str = JsonConvert.SerializeObject(picuploadList);

            // Same bracket stripping as in UploadOwnerInfo: the one-element array becomes the bare
            // object that is signed and sent.
            String dataStr = str.TrimStart('[').TrimEnd(']');
            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);
            String address = Config.Get("landedor.upload.UploadPhotograph.address");
            String parms = string.Format("{0}={1}", address, str);

            Logger.GetRoot().Debug("params:\r\n" + parms);

            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);


            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("上传图片失败", e);
                // Transport failure: success false, code 1, and the exception message.
                resultJson = new ResJsonPacket(false, 1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传图片失败", e);
                // Any other send failure uses code 2 with a prefixed message, so in this method
                // code 2 separates local errors from transport errors.
                resultJson = new ResJsonPacket(false, 2, "上传图片出错:" + e.Message);

            }

            try
            {

                if (resultJson == null)
                {
                    String resStr = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);

                    resStr = resStr.Replace("'", "\"");
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + resStr);

                    // The reply is deserialized into ResJsonPacket rather than WSResult, so the
                    // server's reply must match that shape.
                    resultJson = ObjectFactory.JsonDeserialize<ResJsonPacket>(resStr);
                }

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传图片失败", e);
                // Read or parse failures also give code 2 and carry the exception text after the
                // prefix.
                resultJson = new ResJsonPacket(false, 2, "上传图片出错:" + e.Message);

            }


            return resultJson;

        }

        #endregion

        #region 上传停车场信息

        /// <summary>
        /// 上传停车场信息。
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @return 返回上传结果。
        /// </summary>
        public WSResult UploadParkingLotInfo(String mchId, Int64 ts, String parkingId)
        {
            WSResult result = null;
            LandedorEncrypt encrypt = new LandedorEncrypt();

            HttpWebResponse response = null;
            string contentType = "application/json;charset=UTF-8";

            List<GetParkingInfo> parkinginfoList = new List<GetParkingInfo>();
            parkinginfoList.Add(new GetParkingInfo());
            // Merchant and lot ids are taken from LandedorConfig, so the mchId and parkingId
            // arguments do not reach the request.
            parkinginfoList[0].mchId = LandedorConfig.mchId;
            parkinginfoList[0].ts = ts;
            parkinginfoList[0].parkingId = LandedorConfig.parkingId;

            string str = JsonConvert.SerializeObject(parkinginfoList);

            String dataStr = str.TrimStart('[').TrimEnd(']');
            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);
            // Posts to its own configured address. Signing and the two-stage reply handling match
            // UploadOwnerInfo.
            String address = Config.Get("landedor.upload.UploadParkingLotInfo.address");
            String parms = string.Format("{0}={1}", address, str);

            Logger.GetRoot().Debug("params:\r\n" + parms);

            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);


            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("获取车场信息失败", e);
                // A WebException gives code 1 with its message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("获取车场信息失败", e);
                // Other send failures give code 1 with a fixed text, the same one used for read
                // failures below.
                result = new WSResult(1, "获取车场信息失败");

            }

            try
            {

                if (result == null)
                {
                    String resStr = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);

                    resStr = resStr.Replace("'", "\"");
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + resStr);

                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("获取车场信息失败", e);
                // Read or parse failures share the fixed message and code 1 with the send-stage
                // handler above.
                result = new WSResult(1, "获取车场信息失败");

            }


            return result;

        }


        #endregion

        #region 行驶证信息上报

        /// <summary>
        /// 行驶证信息上报。
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场id
        /// @param list 行驶证信息
        /// @return 返回发送结果
        /// </summary>
        public WSResult UploadDriversLicence(String mchId, Int64 ts, String parkingId, List<DriversLicenseList> list)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            String contentType = "application/json;charset=UTF-8";

            List<DriversLicenseUpload> Uploadlist = new List<DriversLicenseUpload>();
            Uploadlist.Add(new DriversLicenseUpload());
            // Ids come from LandedorConfig rather than the arguments.
            Uploadlist[0].mchId = LandedorConfig.mchId;
            Uploadlist[0].ts = ts;
            Uploadlist[0].parkingId = LandedorConfig.parkingId;
            Uploadlist[0].list = list;

            string str = JsonConvert.SerializeObject(Uploadlist);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            // Logs the unsigned body before signing and the digest afterwards, so both sides of
            // the signature can be checked from the log.
            Logger.GetRoot().Debug("上传行驶证信息数据内容:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传行驶证信息加密后数据:\r\n" + str);

            String address = Config.Get("landedor.upload.UploadDriversLicence.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                // Here sending, reading and parsing share one try block, so a failure at any of
                // those steps lands in the same handlers. No null check on the reply is needed,
                // because reading only runs after a successful send.
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传行驶证信息返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传行驶证信息返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                
               

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("上传行驶证信息失败", e);
                // A WebException raised while sending or while reading the reply gives code 1 with
                // its message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("行驶证信息上传失败", e);
                // Any other failure in this block, including a parse error, gives code 1 with a
                // fixed message.
                result = new WSResult(1, "行驶证信息上传失败");

            }


            return result;

        }

        #endregion

        #region 上报车辆信息
        /// <summary>
        /// 上报车辆信息。
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param monthCarList 月租车信息
        /// @param depositCarList 储值车信息
        /// @return 返回上传结果。
        /// </summary>
        public WSResult UploadCarInfo(String mchId, Int64 ts, String parkingId, List<monthCarList> monthCarList, List<depositCarList> depositCarList)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            String contentType = "application/json;charset=UTF-8";

            List<CarInfoUpload> carsList = new List<CarInfoUpload>();
            carsList.Add(new CarInfoUpload());
            // In this method all identifiers come from the arguments, not from LandedorConfig.
            carsList[0].mchId = mchId;
            carsList[0].ts = ts;
            carsList[0].parkingId = parkingId;
            // Both car lists pass through unchanged and are sent as two separate arrays inside one
            // object.
            carsList[0].monthCarList = monthCarList;
            carsList[0].depositCarList = depositCarList;

            string str = JsonConvert.SerializeObject(carsList);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传车辆信息加密前数据:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传车辆信息加密后数据:\r\n" + str);

            String address = Config.Get("landedor.upload.UploadCarInfo.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                // Single try block: send, read and parse failures all go to the handlers below.
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传车辆信息返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传车辆信息返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("上报车辆信息失败", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上报车辆信息失败", e);
                // Non-network failures give code 3 here, while network failures give code 1, so
                // callers can separate the two by code.
                result = new WSResult(3, "上报车辆信息失败");

            }


            return result;

        }

        #endregion

        #region 上报实时剩余车位数
        /// <summary>
        /// 上报实时剩余车位数。
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param total 车位总数
        /// @param overSpace 超容车位数
        /// @param list 当前分区集合
        /// @return 返回上传结果。
        /// </summary>
        public WSResult UploadRealtimeSurplusCar(String mchId, Int64 ts, String parkingId, Int32 total, Int32 overSpace, List<SurplusStallInfo> list)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            String contentType = "application/json;charset=UTF-8";

            List<SurplusStallUpload> surplusstallsList = new List<SurplusStallUpload>();
            surplusstallsList.Add(new SurplusStallUpload());
            surplusstallsList[0].mchId = mchId;
            surplusstallsList[0].ts = ts;
            surplusstallsList[0].parkingId = parkingId;
            // total and overSpace are copied without checks; no relation between them and the
            // per-area list is enforced here.
            surplusstallsList[0].total = total;
            surplusstallsList[0].overSpace = overSpace;
            surplusstallsList[0].list = list;

            string str = JsonConvert.SerializeObject(surplusstallsList);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传车剩余的车位数加密前数据:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传车剩余的车位数加密后数据:\r\n" + str);

            String address = Config.Get("landedor.upload.UploadRealtimeSurplusCar.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                // Uses its own timeout, UploadRealtimeCarNumTimeout, instead of the shared
                // GetRequestTimeout, so this upload can be tuned separately.
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.UploadRealtimeCarNumTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传车辆信息返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传车辆信息返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);

               

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("上报停车场实时剩余车位失败", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上报停车场实时剩余车位失败", e);
                // Other failures, including parse errors, give code 3.
                result = new WSResult(3, "上报停车场实时剩余车位失败");

            }


            return result;
        }

        #endregion

        #region 上报车牌识别修改记录

        /// <summary>
        /// 上报车牌识别修改记录
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param list 上报车牌识别修改记录集合
        /// @return 返回上传结果。
        /// </summary>
       public WSResult UploadCarNumberChageRecord(String mchId, Int64 ts, String parkingId, List<CarNoRecognitionRecordList> list)
        {
            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            String contentType = "application/json;charset=UTF-8";

            List<CarNoRecognitionRecord> carNoRecordList = new List<CarNoRecognitionRecord>();
            carNoRecordList.Add(new CarNoRecognitionRecord());
            carNoRecordList[0].mchId = mchId;
            carNoRecordList[0].ts = ts;
            carNoRecordList[0].parkingId = parkingId;
            // The list of recognition corrections is passed as given; the ids above come from the
            // arguments.
            carNoRecordList[0].list = list;

            string str = JsonConvert.SerializeObject(carNoRecordList);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传车牌识别修改记录加密前数据:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传车牌识别修改记录加密后数据:\r\n" + str);

            String address = Config.Get("landedor.upload.UploadCarNumberChageRecord.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传车牌识别修改记录返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传车牌识别修改记录返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("车牌识别修改记录上传失败", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("车牌识别修改记录上传失败", e);
                // Other failures give code 3 with a fixed message.
                result = new WSResult(3, "车牌识别修改记录上传失败");

            }

            return result;
        }
        #endregion
        /// <summary>
        ///上传车辆出入场记录信息
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param type 车辆类型
        /// @param list 出入场记录集合
        /// @param status 出入场状态
        /// @return 返回结果。
        /// </summary>
        public WSResult UploadCarInOrOut(String mchId, Int64 ts, String parkingId,String type, List<CarInOutRecordList> list,int status)
        {


            LandedorEncrypt encrypt = new LandedorEncrypt();
            WSResult result = null;
            HttpWebResponse response = null;
            string contentType = "application/json;charset=UTF-8";

            // Unlike most uploads, this request object is serialized directly rather than wrapped
            // in a list.
            CarInOutRecordUpload carInOutList = new CarInOutRecordUpload();
            carInOutList.mchId = mchId;
            carInOutList.ts = ts;
            carInOutList.parkingId = parkingId;
            carInOutList.type = type;
            carInOutList.list = list;
            String str = JsonConvert.SerializeObject(carInOutList);
            // The serialized object starts with '{' and ends with '}', so these trims leave it
            // unchanged and dataStr equals str.
            String dataStr = str.TrimStart('[').TrimEnd(']');

            String encryptStr;

            // status only chooses the log wording: 1 selects the entry text, and any other value
            // the exit text. It is not part of the request body.
            if (status == 1)
                Logger.GetRoot().Debug("上传入场记录加密前数据:\r\n" + dataStr);
            else
                Logger.GetRoot().Debug("上传出场记录加密前数据:\r\n" + dataStr);

            // The digest is built in a separate variable, so dataStr stays the exact body that is
            // sent.
            encryptStr = encrypt.charToBase64(dataStr);
            encryptStr = encryptStr + ",key=" + LandedorConfig.key;
            encryptStr = encrypt.charToMD5(encryptStr);
            if (status == 1)
                Logger.GetRoot().Debug("上传入场记录加密后数据:\r\n" + encryptStr);
            else
                Logger.GetRoot().Debug("上传出场记录加密后数据:\r\n" + encryptStr);

            // Entry and exit records share one configured address.
            String address = Config.Get("landedor.upload.UploadCarInOrOut.address");
            String parms = string.Format("{0}={1}", address, encryptStr);
          

            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);


                String resStr = HttpHelper.GetResponseString(response);
                if (status == 1)
                    Logger.GetRoot().Debug("上传入场记录返回数据：\r\n" + resStr);
                else
                    Logger.GetRoot().Debug("上传出场记录返回数据：\r\n" + resStr);
                    
                resStr = resStr.Replace("'", "\"");
                if (status == 1)
                    Logger.GetRoot().Debug("上传入场记录返回数据（单引号转双引号）：\r\n" + resStr);
                else
                    Logger.GetRoot().Debug("上传出场记录返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);

            }

            catch (WebException e)
            {
                Logger.GetRoot().Error("无法上报车辆出入场记录", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法上报车辆出入场记录", e);
                // Other failures give code 3 with a fixed message.
                result = new WSResult(3, "无法上报车辆出场记录");

            }


            return result;

        }
        /// <summary>
        ///上传车辆缴费(记录)
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param carPaymentRecordList 缴费记录集合
        /// @return 返回结果
        /// </summary>
        public WSResult UploadCarPayment(String mchId, Int64 ts, String parkingId,List<CarPaymentRecordList> carPaymentRecordList)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();
            WSResult result = null;
            HttpWebResponse response = null;
            string contentType = "application/json;charset=UTF-8";

            // Also serialized directly as one object, so the bracket trim below changes nothing.
            CarPaymentRecord carP = new CarPaymentRecord();
            carP.mchId = mchId;
            carP.ts = ts;
            carP.parkingId = parkingId;
            carP.list = carPaymentRecordList;

            String str = JsonConvert.SerializeObject(carP);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传车辆缴费(记录)加密前数据:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传车辆缴费(记录)加密后数据:\r\n" + str);
            String address = Config.Get("landedor.upload.UploadCarPayment.address");
            String parms = string.Format("{0}={1}", address, str);


            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传车辆缴费(记录)返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传车辆缴费(记录)返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);            

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("无法上报车辆缴费记录", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法上报车辆缴费记录", e);
                // Other failures give code 3 with a fixed message.
                result = new WSResult(3, "无法上报车辆缴费记录");

            }


            return result;

        }

        /// <summary>
        /// 上传异常开闸记录
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param listOpenGate 异常开闸数据
        /// @return 返回结果
        /// </summary>
        public WSResult UploadAnomalySwitchingOff(String mchId, Int64 ts, String parkingId, List<AbNormalOpenGateList> listOpenGate)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();
            WSResult result = null;
            HttpWebResponse response = null;
            string contentType = "application/json;charset=UTF-8";

            // Serialized directly as one object; the trims that follow leave the JSON unchanged.
            AbnormalOpenGate abOpenGate = new AbnormalOpenGate();
            abOpenGate.mchId = mchId;
            abOpenGate.ts = ts;
            abOpenGate.parkingId = parkingId;
            abOpenGate.list = listOpenGate;

            String str = JsonConvert.SerializeObject(abOpenGate);

            String dataStr = str.TrimStart('[').TrimEnd(']');
            // Only the unsigned body is logged here, not the digest.
            Logger.GetRoot().Debug("上传报异常开闸记录加密前数据:\r\n" + dataStr);
            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            String address = Config.Get("landedor.upload.UploadAnomalySwitchingOff.address");
            String parms = string.Format("{0}={1}", address, str);

           

            // Two-stage pattern: a send failure sets result, which makes the read step below skip
            // itself.
            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("无法上报异常开闸记录", e);
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法上报异常开闸记录", e);
                // A send failure other than WebException gives code 3, but a failure in the read
                // step gives code 1, so here the code depends on the stage.
                result = new WSResult(3, "无法上报异常开闸记录");

            }
            try
            {

                // Reading runs only when the send produced no failure result, since response is
                // still null otherwise.
                if (result == null)
                {
                    String resStr = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("异常开闸记录返回数据：\r\n" + resStr);

                    resStr = resStr.Replace("'", "\"");
                    Logger.GetRoot().Debug("异常开闸记录返回数据（单引号转双引号）：\r\n" + resStr);

                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }


            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法上报异常开闸记录", e);
                // Read or parse failures give code 1, unlike the code 3 used for a non-network
                // send failure above.
                result = new WSResult(1, "无法上报异常开闸记录");

            }


            return result;

        }
        /// <summary>
        /// 上传预约车辆到访通知
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param bookOrderList 预约车辆到访通知集合
        /// @return 返回结果
        /// </summary>
        public WSResult UploadSubscribe(String mchId, Int64 ts, String parkingId, List<BookingOrderList> bookOrderList)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();
            WSResult result = null;
            HttpWebResponse response = null;
            string contentType = "application/json;charset=UTF-8";

            // Serialized directly as one object, so the bracket trim has no effect.
            BookingOrderInform bookOrder = new BookingOrderInform();
            bookOrder.mchId = mchId;
            bookOrder.parkingId = parkingId;
            bookOrder.ts = ts;
            bookOrder.list = bookOrderList;

            String str = JsonConvert.SerializeObject(bookOrder);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传预约车辆到访通知加密前内容:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传预约车辆到访通知加密后内容:\r\n" + str);
            // The configuration key is UploadCarSubscribe.address, which does not follow the
            // method name like the other keys do.
            String address = Config.Get("landedor.upload.UploadCarSubscribe.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传预约车辆到访通知返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传预约车辆到访通知返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
               

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("上报车辆到访通知失败", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上报车辆到访通知失败", e);
                // Other failures also give code 1, with a fixed message.
                result = new WSResult(1, "上报车辆到访通知失败");

            }


            return result;

        }

        #region 对账单
        /// <summary>
        /// 获取未同步的储值记录
        /// </summary>
        /// <returns>未同步的储值记录列表。</returns>
        public List<RechargeModel> GetUploadRechargeData()
        {
            // Returns the list the DAO yields for the fixed argument 2. The first call here also
            // creates the DAO through the ReChargeDao property.
            return ReChargeDao.GetUploadRechargeData(2);
        }
        

        /// <summary>
        /// 上传后更新储值记录为已同步状态
        /// </summary>
        /// <param name="strId">已经被上传的储值记录的记录编号（是一串用逗号分隔的记录编号样子如：【123,2222】）。</param>
        /// <returns>更新结果。</returns>
        public int UpdateUploadRechargeData(string strId)
        {
            // Passes the comma-separated id string to the DAO unchanged and returns its integer
            // result; the ids are not parsed or validated here.
            return ReChargeDao.UpdateUploadRechargeData(strId);
        }
        #endregion

        #region 上车储值扣费记录

        /// <summary>
        /// 上传停车场储值扣费记录
        /// 
        /// @param mchId 商户号
        /// @param ts 时间戳
        /// @param parkingId 车场id
        /// @param list 停车场储值扣费记录
        /// @return 返回结果
        /// </summary>
        public WSResult UploadCarConsume(String mchId, Int64 ts, String parkingId, List<StoredConsumeRecordList> list)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            String contentType = "application/json;charset=UTF-8";

            List<StoredConsumeRecord> listConsume = new List<StoredConsumeRecord>();
            listConsume.Add(new StoredConsumeRecord());
            // Ids come from LandedorConfig rather than the arguments.
            listConsume[0].mchId = LandedorConfig.mchId;
            listConsume[0].ts = ts;
            listConsume[0].parkingId = LandedorConfig.parkingId;
            // The consume records are placed in the request as given, alongside the configured
            // ids.
            listConsume[0].list = list;

            String str = JsonConvert.SerializeObject(listConsume);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传储值扣费记录加密前内容:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传储值扣费记录加密后内容:\r\n" + str);
            String address = Config.Get("landedor.upload.UploadCarConsume.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传车辆储值扣费记录返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传车辆储值扣费记录返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("上报车辆储值扣费记录失败", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上报车辆储值扣费记录失败", e);
                // Other failures give code 3 with a fixed message.
                result = new WSResult(3, "上报车辆储值扣费记录失败");

            }


            return result;

        }

        #endregion

        # region 临停费用
        /// <summary>
        /// 上传临停费用
        /// </summary>
        public WSResult UploadCarTempPark(String mchId, Int64 ts, String parkingId, string carNo, int fullFee)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            String contentType = "application/json;charset=UTF-8";

            List<TempConsumeUpload> templist = new List<TempConsumeUpload>();
            templist.Add(new TempConsumeUpload());
            // Ids come from LandedorConfig. The single fee entry is written into list[0] of the
            // new TempConsumeUpload.
            templist[0].mchId = LandedorConfig.mchId;
            templist[0].parkingId = LandedorConfig.parkingId;
            templist[0].ts = ts;
            templist[0].list[0].carNo = carNo;
            // fullFee is an integer and is serialized as is, with no unit conversion in this
            // method.
            templist[0].list[0].fullFee = fullFee;

            string str = JsonConvert.SerializeObject(templist);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传临停费用加密前内容:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传临停费用加密后内容:\r\n" + str);
            String address = Config.Get("landedor.upload.UploadCarTempPark.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                // Two-stage pattern: a send failure sets result, so the read block below is
                // skipped.
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("临停费用上传失败", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("临停费用上传失败", e);
                // In this method every failure, at any stage, gives code 1.
                result = new WSResult(1, "临停费用上传失败");

            }

            try
            {

                // The reply is read only when sending produced no failure result.
                if (result == null)
                {
                    String resStr = HttpHelper.GetResponseString(response);

                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);

                    resStr = resStr.Replace("'", "\"");
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + resStr);

                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }


            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("临停费用上传失败", e);
                // Read or parse failures also give code 1 with the same fixed text as the send
                // stage.
                result = new WSResult(1, "临停费用上传失败");

            }


            return result;

        }

        # endregion

        #region 对账单
        /// <summary>
        /// 上传对账单
        /// 
        /// @param mchId  商户id
        /// @param ts 时间戳
        /// @param parkingId 车场ID
        /// @param list 对账单明细
        /// </summary>
        public WSResult UploadStatement(String mchId, Int64 ts, String parkingId, List<StatementOfAccountList> list)
        {

            LandedorEncrypt encrypt = new LandedorEncrypt();

            WSResult result = null;
            HttpWebResponse response = null;
            String contentType = "application/json;charset=UTF-8";

            List<StatementOfAccount> listStatement = new List<StatementOfAccount>();
            listStatement.Add(new StatementOfAccount());
            // mchId comes from the argument, but parkingId comes from LandedorConfig.
            listStatement[0].mchId = mchId;
            listStatement[0].ts = ts;
            listStatement[0].parkingId = LandedorConfig.parkingId;
            // The statement lines are placed in the request as given; no totals are computed here.
            listStatement[0].list = list;

            String str = JsonConvert.SerializeObject(listStatement);

            String dataStr = str.TrimStart('[').TrimEnd(']');

            Logger.GetRoot().Debug("上传对账单上加密前内容:\r\n" + dataStr);

            str = encrypt.charToBase64(dataStr);
            str = str + ",key=" + LandedorConfig.key;
            str = encrypt.charToMD5(str);

            Logger.GetRoot().Debug("上传对账单上加密后内容:\r\n" + str);
            String address = Config.Get("landedor.upload.UploadStatement.address");
            String parms = string.Format("{0}={1}", address, str);

            try
            {
                // Single try block: send, read and parse failures share the handlers below.
                response = HttpHelper.CreatePostHttpResponse(parms, dataStr, LandedorConfig.GetRequestTimeout, contentType, null, null,
                    null, null);
                String resStr = HttpHelper.GetResponseString(response);

                Logger.GetRoot().Debug("上传对账单返回数据：\r\n" + resStr);

                resStr = resStr.Replace("'", "\"");
                Logger.GetRoot().Debug("上传对账单返回数据（单引号转双引号）：\r\n" + resStr);

                result = ObjectFactory.JsonDeserialize<WSResult>(resStr);

            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("对账单上传失败", e);
                // Network failures give code 1 with the exception message.
                result = new WSResult(1, e.Message);

            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("对账单上传失败", e);
                // Other failures give code 3 with a fixed message.
                result = new WSResult(3, "对账单上传失败");

            }


            return result;

        }
        #endregion


    }
}
