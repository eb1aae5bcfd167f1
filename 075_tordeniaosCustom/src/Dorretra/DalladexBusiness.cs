/*
 * Connects the local parking database to a remote service in both directions. Login posts a
 * password-grant form and stores the returned token fields in static fields shared by every
 * instance. GetParkCarIOData collects entry and exit records whose detail rows are not yet marked
 * as uploaded, using this class as the row mapper, and SyncCarIOData posts such a batch with a
 * token the caller supplies. SyncCarUserInfo and RespCarIOPicture serve inbound requests by
 * writing person, card and car rows in a transaction or by reading a picture path, and two helpers
 * derive the next user and card numbers from the newest rows. Each SQL statement runs through the
 * inherited DBAccessor in the order CreateParameters, AddParameters, execute, ClearParameters, and
 * parameter counts must match the indexes used.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;

namespace tordenia.os.Custom.Dorretra
{
    /// <summary>
    /// Combines the inherited DBAccessor data access, the service contract and the row-mapping
    /// callback; GetParkCarIOData passes this instance to the query, so ProcessResultSet maps every
    /// row it returns.
    /// </summary>
    public class DalladexBusiness : DaoBase, DalladexService, DBResultSetProcessor
    {
        /// <summary>
        /// These static fields hold the outcome of the most recent Login for the whole process, so
        /// a later Login by any instance overwrites what an earlier one stored.
        /// </summary>
        static String passkey = "";
        static String token = "";
        static String tokenType = "";
        static String expiresIn = "";
        static String scope = "";
        static String refresh_token = "";
        static bool faceIdentify = false;
        static bool passwdExpired = false;

        #region inner
        /// <summary>
        /// Created in the constructor and used only by UpdateParkInDataDetail.
        /// </summary>
        private tordenia.os.Park.Car.CarInDao inDao;
        /// <summary>
        /// Both values are read once per instance at construction, so SyncCarIOData and GetResponce
        /// build their URLs from the config as it stood then.
        /// </summary>
        private readonly string _api = DalladexConfig.Api;
        private readonly string _suffix = DalladexConfig.sendcarinfosuffix;

        /// <summary>
        /// A plain INSERT of one user row with no existence check; SyncCarUserInfo fills its twenty
        /// placeholders at indexes 0 to 19.
        /// </summary>
        private const string SQL_UPDATE_PUB_HR_USER = @"
            INSERT INTO Pub_HR_User(UserNo,DeptID,FstName,SndName,Gender,Birthday,IdentityType,IdentityNo,DutyID,Mobile,BankID,
                   OperDateTime,Remark,RoomID,CarDot,CitizenType,Census,EmployeeType,SyncType,SyncVersion)
            VALUES (@UserNo,@DeptID,@FstName,@SndName,@Gender,@Birthday,@IdentityType,@IdentityNo,@DutyID,@Mobile,@BankID,
                   @OperDateTime,@Remark,@RoomID,@CarDot,@CitizenType,@Census,@EmployeeType,@SyncType,@SyncVersion)";

        /// <summary>
        /// Upsert keyed on CardNo: if no row has the CardNo it inserts one, otherwise it overwrites
        /// every other column of that row; the nine placeholders match CreateParameters(9) in
        /// SyncCarUserInfo.
        /// </summary>
        private const string SQL_UPDATE_PUB_CARD = @"
            if not exists(select * from Pub_CardInfo where CardNo=@CardNo)
            INSERT INTO Pub_CardInfo(CardNo,CardID,NumNo,UserNo
                  ,CardMaterial,CardStatus,IssueDateTime,StartDateTime,IssueOperID)
            VALUES (@CardNo,@CardID,@NumNo,@UserNo
                  ,@CardMaterial,@CardStatus,@IssueDateTime,@StartDateTime,@IssueOperID)
            else
            UPDATE Pub_CardInfo SET CardID=@CardID,NumNo=@NumNo,UserNo=@UserNo
                  ,CardMaterial=@CardMaterial,CardStatus=@CardStatus,IssueDateTime=@IssueDateTime,StartDateTime=@StartDateTime,IssueOperID=@IssueOperID
            WHERE CardNo=@CardNo";

        /// <summary>
        /// Its twenty-three placeholders match CreateParameters(23); the caller adds CardNo last,
        /// at index 22, and the parameters are named, so this order does not matter.
        /// </summary>
        private const string SQL_ADD_PARK_CARD = @"
            INSERT INTO Park_CardInfo(CardNo,ParkCardTypeID,CardGroupType
                  ,UserGroupID,Reserved,ParkingArea,AreaTime
                  ,TimeGroupID,HasPsw,Psw,GrantID,MonthTariff
                  ,IfOwe,ExpiryDate,SuspendDateTime,AllGrant
                  ,HasBasement,BasementExpiry,TimeLtdCarTypeID,SumFree,CurFree
                  ,ClearDateTime,StoredLtdCarTypeID)
            VALUES (@CardNo,@ParkCardTypeID,@CardGroupType
                  ,@UserGroupID,@Reserved,@ParkingArea,@AreaTime
                  ,@TimeGroupID,@HasPsw,@Psw,@GrantID,@MonthTariff
                  ,@IfOwe,@ExpiryDate,@SuspendDateTime,@AllGrant
                  ,@HasBasement,@BasementExpiry,@TimeLtdCarTypeID,@SumFree,@CurFree
                  ,@ClearDateTime,@StoredLtdCarTypeID)";

        /// <summary>
        /// The car row is inserted without a CardNo; SyncCarUserInfo links it afterwards with a
        /// separate update keyed on the plate.
        /// </summary>
        private const string SQL_ADD_PARK_CARINFO = @"
            insert into Park_CarInfo(LicensePlateNo,COperID,CDateTime)
            values (@LicensePlateNo,@COperID,@CDateTime)";

        /// <summary>
        /// Inserted as the last write of the new-record branch, with the plate number as CardID.
        /// </summary>
        private const string SQL_ADD_PUB_FOREGIFT = @"
            insert into Pub_Foregift(CardNo,PayDateTime,TollOperID,Foregift,CardID)
            values (@CardNo,@PayDateTime,@TollOperID,@Foregift,@CardID)";
        #endregion
        public DalladexBusiness()
        {
            // The DAO comes from ObjectFactory rather than being constructed here, so it is
            // whatever instance the factory hands out.
            inDao = ObjectFactory.GetDao<tordenia.os.Park.Car.CarInDao>();
        }
        public object ProcessResultSet(DataRow row)
        {
            // Every column turns DBNull into "", so the left joins in GetParkCarIOData that find
            // no card, user or controller yield empty strings, not nulls. The column names must
            // match the aliases in that query. Date columns go through ToString and so follow the
            // current culture.
            var data = new ParkCarIOData()
            {
                recordid = row["CardInID"] is DBNull ? "" : row["CardInID"].ToString(),
                carno = row["LicensePlate"] is DBNull ? "" : row["LicensePlate"].ToString(),
                personname = row["FstName"] is DBNull ? "" : row["FstName"].ToString(),
                persondept = row["CompanyName"] is DBNull ? "" : row["CompanyName"].ToString(),
                identityno = row["IdentityNo"] is DBNull ? "" : row["IdentityNo"].ToString(),
                intime = row["InDateTime"] is DBNull ? "" : row["InDateTime"].ToString(),
                indevicename = row["InDeviceName"] is DBNull ? "" : row["InDeviceName"].ToString(),
                outtime = row["OutDateTime"] is DBNull ? "" : row["OutDateTime"].ToString(),
                outdevicename = row["OutDeviceName"] is DBNull ? "" : row["OutDeviceName"].ToString(),
                inpicturepath = row["Photo_In"] is DBNull ? "" : row["Photo_In"].ToString(),
                outpicturepath = row["Photo_Out"] is DBNull ? "" : row["Photo_Out"].ToString(),
                inouttype = row["InOutType"] is DBNull ? "" : row["InOutType"].ToString()
            };
            return data;
        }
        /// <summary>
        /// Works in two phases: the request phase sets baseResponse only when the call throws, and
        /// the parsing phase runs only when baseResponse is still null. The returned result carries
        /// the full ResultData, so callers can read the token directly.
        /// </summary>
        public BaseResponse Login(DorretraLoginReq loginInfo)
        {
            BaseResponse baseResponse = null;
            ResultData data = null;
            HttpWebResponse resp = null;

            String url = DalladexConfig.LoginAddr;
            // The password is transformed by SecurityUtil before it goes into the body; the plain
            // value is never sent or logged here.
            String pwd = SecurityUtil.MD5Encrypt32(loginInfo.LoginSYPTpassWord);

            // Grant type, scope and sn are fixed; only the user name, password, client id and
            // client key come from loginInfo.
            string body = "username=" + loginInfo.LoginSYPTuserName + "&password=" + pwd + "&grant_type=password&scope=all&client_id=" + loginInfo.LoginClientID + "&client_secret=" + loginInfo.LoginClientSecretKey + "&sn=pc-sn";
            // Only the URL and the user name are logged, so the body with the client key stays out
            // of the log.
            Logger.GetRoot().Info(string.Format("send -> Authenticate : \r\n[url,{0}]\r\n[user,{1}]", url, loginInfo.LoginSYPTuserName));

            #region http request
            try
            {

                // Sent as form-urlencoded; the four trailing null arguments leave the remaining
                // HttpHelper options unset.
                resp = HttpHelper.CreatePostHttpResponse(url,
                               body,
                               3000,
                               "application/x-www-form-urlencoded",
                               null,
                               null,
                               null,
                               null);
            }
            catch (WebException ex)
            {
                // Both catch branches behave the same; the non-null failure response they leave
                // behind makes the parsing phase below do nothing.
                Logger.GetRoot().Error("服务器无法登录:", ex);
                baseResponse = new BaseResponse()
                {
                    success = false
                };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("服务器无法登录:", ex);
                baseResponse = new BaseResponse()
                {
                    success = false
                };
            }
            #endregion



            #region 结果
            try
            {
                // Reached with baseResponse null only when the request raised no exception, so
                // resp is the live response.
                if (baseResponse == null)
                {
                    baseResponse = new BaseResponse();
                    string json = HttpHelper.GetResponseString(resp);
                    Logger.GetRoot().Info("receive -> Authenticate");

                    // If deserialization yields null, reading access_token throws, and the catch
                    // below turns that into success = false.
                    data = ObjectFactory.JsonDeserialize<ResultData>(json);
                    // success depends only on a non-empty access_token, but the static fields
                    // below are assigned either way, so a reply without a token also replaces any
                    // previously stored values.
                    if (!string.IsNullOrEmpty(data.access_token))
                    {
                        baseResponse.success = true;
                    }

                    token = data.access_token;
                    tokenType = data.token_type;
                    expiresIn = data.expires_in;
                    scope = data.scope;
                    passkey = data.encryptedAccessToken;
                    faceIdentify = data.faceIdentify;
                    passwdExpired = data.passwdExpired;
                    refresh_token = data.refresh_token;
                    baseResponse.result = data;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("Authenticate -> ERROR 解析登录信息的结果失败！", ex);
                baseResponse = new BaseResponse()
                {
                    success = false
                };
            }

            #endregion
            // Never null: each path assigns a BaseResponse before reaching here.
            return baseResponse;
        }
        public List<ParkCarIOData> GetParkCarIOData()
        {
            // The first SELECT reads the Park_InData chain and tags rows '0'; the second reads the
            // Park_InOutData chain, aliases CardInOutID as CardInID and tags rows '1'. Both keep
            // only detail rows whose Uploaded is null or not 1, and UNION drops rows that are
            // identical in every column.
            return DBAccessor.Query<ParkCarIOData>(
                                        @" select  
		                            a.CardInID,a.LicensePlate,e.FstName,e.CompanyName,e.IdentityNo,b.InDateTime,f.FullName as 'InDeviceName',
		                            b.OutDateTime,g.FullName as 'OutDeviceName',b.Photo_In,b.Photo_Out,'0' as 'InOutType'
                            from	Park_InData a
		                            inner join Park_InDataDetail b on b.CardInID=a.CardInID and (b.Uploaded is null or b.Uploaded<>1)
		                            left join Park_CardInfo c on c.CardNo=a.CardNo
		                            left join Pub_CardInfo d on d.CardNo=c.CardNo
		                            left join Pub_HR_User e on e.UserNo=d.UserNo
		                            left join Park_Controller f on f.ControllerNo=b.InControllerNo
		                            left join Park_Controller g on g.ControllerNo=b.OutControllerNo
                            union
                            select	
		                            a.CardInOutID as CardInID,a.LicensePlate,e.FstName,e.CompanyName,e.IdentityNo,b.InDateTime,f.FullName as 'InDeviceName',
		                            b.OutDateTime,g.FullName as 'OutDeviceName',b.Photo_In,b.Photo_Out,'1' as 'InOutType'
                            from	Park_InOutData a
		                            inner join Park_InOutDataDetail b on b.CardInOutID=a.CardInOutID and (b.Uploaded is null or b.Uploaded<>1)
		                            left join Park_CardInfo c on c.CardNo=a.CardNo
		                            left join Pub_CardInfo d on d.CardNo=c.CardNo
		                            left join Pub_HR_User e on e.UserNo=d.UserNo
		                            left join Park_Controller f on f.ControllerNo=b.InControllerNo
		                            left join Park_Controller g on g.ControllerNo=b.OutControllerNo", this, 0);
        }
        public bool UpdateParkInDataDetail(String field, String fieldValue, String CardInID, String inOutType)
        {
            // Pass-through to CarInDao; the '0' or '1' tag from GetParkCarIOData travels in
            // inOutType unchanged.
            return inDao.UpdateParkInDataDetail(field, fieldValue, CardInID, inOutType);
        }
        /// <summary>
        /// Returns the successor of the newest "0001…" user number, or "0001000000" when none
        /// exists or GetAutoNo gives back "". Example: a newest UserNo of "0001000041" holds one
        /// digit run, 1000041, which becomes 1000042, giving "0001000042".
        /// </summary>
        public string AutoUserNo()
        {
            string adj_id = "0001";
            string userno = "";
            // Ordering by AutoID rather than UserNo means the most recently inserted matching row
            // decides the next number.
            string sq = " select * from Pub_HR_User where UserNo like '" + adj_id + "%' order by  AutoID desc ";
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sq);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string no = GetAutoNo(ds.Tables[0].Rows[0]["UserNo"].ToString());
                if (!string.IsNullOrWhiteSpace(no))
                {
                    userno =no;
                }
                else
                {
                    userno = adj_id + "000000";
                }
            }
            else
            {
                // With no matching row the seed is "0001000000"; the next call then reads that
                // value back and produces "0001000001".
                userno = adj_id + "000000";
            }
          return userno;
        }
        /// <summary>
        /// Same shape as AutoUserNo but uses AutoNo, which keeps the width of the digit run.
        /// Example: "0001000009" gives the run "0001000009", which becomes 1000010 formatted with
        /// ten digits, so the result is "0001000010". A run above the int range makes AutoNo throw,
        /// and the exception reaches the caller.
        /// </summary>
        public string GetAutoCardNo()
        {
            string adj_id = "0001";
            string userno = "";
            string sq = " select * from Pub_CardInfo where CardNo like '" + adj_id + "%' order by  AutoID desc ";
            DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sq);
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string no = AutoNo(ds.Tables[0].Rows[0]["CardNo"].ToString());
                if (!string.IsNullOrWhiteSpace(no))
                {
                    userno = no;
                }
                else
                {
                    userno = adj_id + "000000";
                }
            }
            else
            {
                userno = adj_id + "000000";
            }
            return userno;
        }
        /// <summary>
        /// Returns a ResponseResult on every path: the server's reply when the POST succeeds,
        /// otherwise a local failure with Cli_Code and retcode "9999".
        /// </summary>
        public ResponseResult SyncCarIOData(RequestModel<ParkCarIOData> req, string token)
        {
            ResponseResult result = new ResponseResult();

            HttpWebResponse res = null;

            string json = ObjectFactory.JsonSerialize<RequestModel<ParkCarIOData>>(req);
            // Every escaped slash in the JSON becomes a hyphen, in dates and paths alike; for
            // example a\/b becomes a-b.
            json = json.Replace("\\/", "-");
            String url = "http://" + _api + _suffix;
            // A blank token stops the method before any request is made, with the same failure
            // code as a network error but no retmsg.
            if (string.IsNullOrWhiteSpace(token))
            {
                Logger.GetRoot().Error("PostDataProvider -> ERROR token为空！");
                result.code = DalladexConfig.Cli_Code;
                result.retcode = "9999";
                return result;
            }

            Logger.GetRoot().Info(string.Format("send -> PostDataProvider : \r\n[url,{0}]\r\n[data,{1}]", url, json));
            try
            {
                res = DorretraUtil.HttpPost(url, json, token);

                string re = HttpHelper.GetResponseString(res);


                Logger.GetRoot().Info("receive -> PostDataProvider :\r\n " + re);

                // The deserialized reply replaces the prefilled result entirely, so the codes come
                // from the server.
                result = ObjectFactory.JsonDeserialize<ResponseResult>(re);
                return result;
            }
            catch (WebException ex)
            {
                // Both catch branches build the same client-side failure and copy the exception
                // message into retmsg.
                Logger.GetRoot().Error("服务器无法上传车辆进出数据！", ex);
                result.code = DalladexConfig.Cli_Code;
                result.retcode = "9999";
                result.retmsg = ex.Message;

                return result;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("服务器无法上传车辆进出数据！", ex);
                result.code = DalladexConfig.Cli_Code;
                result.retcode = "9999";
                result.retmsg = ex.Message;
                return result;
            }
        }
        /// <summary>
        /// When all three old fields equal "0", the method creates a new person, card, car, parking
        /// card and deposit; otherwise it finds the existing person by old name and mobile, then
        /// either cancels the card (applicantiontype "3") or updates it. Each branch uses its own
        /// transaction, and its inner catch rolls back and rethrows. The outer catch turns any
        /// exception into retcode "9999"; a missing person or card returns "1", and success returns
        /// "0".
        /// </summary>
        public ResponseResult SyncCarUserInfo(RequestModel<CarCertData> req, string strGrant)
        {
            ResponseResult result = new ResponseResult();
            try
            {
                // A null oldpersoninfo or param throws here, and the outer catch reports it as
                // "9999".
                if(req.param.oldpersoninfo.oldpersonname=="0" && req.param.oldpersoninfo.oldmobile == "0" && req.param.oldpersoninfo.oldcarno == "0")
                {
                    try
                    {
                        // The grant lookup runs before the transaction; if no grant has this name,
                        // grantId is null and Convert.ToInt32 later turns it into 0.
                        string sql = "select AutoID from Park_GrantM where GrantName=@GrantName";
                        DBAccessor.CreateParameters(1);
                        DBAccessor.AddParameters(0, "@GrantName", strGrant ?? "");
                        object grantId = DBAccessor.ExecuteScalar(sql);
                        DBAccessor.ClearParameters();
                        // Both numbers are derived from the newest existing rows before the
                        // transaction starts.
                        string useid = AutoUserNo();
                        string cardno = GetAutoCardNo();
                        DBAccessor.BeginTransaction();
                        DBAccessor.CreateParameters(20);
                        DBAccessor.AddParameters(0, "@UserNo", useid);
                        DBAccessor.AddParameters(1, "@DeptID", 0);
                        DBAccessor.AddParameters(2, "@FstName", req.param.personinfo.personname);
                        DBAccessor.AddParameters(3, "@SndName", "");
                        DBAccessor.AddParameters(4, "@Gender", 1);
                        DBAccessor.AddParameters(5, "@Birthday", DateTime.Now);
                        DBAccessor.AddParameters(6, "@IdentityType", "1");
                        DBAccessor.AddParameters(7, "@IdentityNo", "证件号");
                        DBAccessor.AddParameters(8, "@DutyID", 0);
                        DBAccessor.AddParameters(9, "@Mobile", req.param.personinfo.mobile);
                        DBAccessor.AddParameters(10, "@BankID", 0);
                        DBAccessor.AddParameters(11, "@OperDateTime", DateTime.Now);
                        DBAccessor.AddParameters(12, "@Remark", "接口下发(新增)");
                        DBAccessor.AddParameters(13, "@RoomID", 0);
                        DBAccessor.AddParameters( 14, "@CarDot", "");
                        DBAccessor.AddParameters(15, "@CitizenType", 0);
                        DBAccessor.AddParameters(16, "@Census", "户籍");
                        DBAccessor.AddParameters(17, "@EmployeeType", "本市人员");
                        DBAccessor.AddParameters(18, "@SyncType", 1);
                        DBAccessor.AddParameters(19, "@SyncVersion", 9999);
                        // The twenty parameters added above are consumed here and cleared before
                        // the next statement builds its own set.
                        int ret = DBAccessor.ExecuteNonQuery(SQL_UPDATE_PUB_HR_USER);
                        DBAccessor.ClearParameters();

                        DBAccessor.CreateParameters(9);
                        DBAccessor.AddParameters(0, "@CardNo", cardno);
                        // The plate number is stored as both CardID and NumNo; the same plate is
                        // later used to link Park_CarInfo and as the deposit's CardID.
                        DBAccessor.AddParameters(1, "@CardID", req.param.personinfo.carno);
                        DBAccessor.AddParameters( 2, "@NumNo", req.param.personinfo.carno);
                        DBAccessor.AddParameters(3, "@UserNo", useid);
                        DBAccessor.AddParameters(4, "@CardMaterial", 4);
                        DBAccessor.AddParameters(5, "@CardStatus", 3);
                        DBAccessor.AddParameters(6, "@IssueDateTime", req.param.baseinfo.createdate);
                        DBAccessor.AddParameters(7, "@StartDateTime", req.param.personinfo.startdate);
                        DBAccessor.AddParameters(8, "@IssueOperID", 1);

                        int cardRet = DBAccessor.ExecuteNonQuery(SQL_UPDATE_PUB_CARD);
                        DBAccessor.ClearParameters();

                        DBAccessor.CreateParameters(3);
                        DBAccessor.AddParameters(0, "@LicensePlateNo", req.param.personinfo.carno);
                        DBAccessor.AddParameters( 1, "@COperID", 1);
                        DBAccessor.AddParameters(2, "@CDateTime", DateTime.Now);
                        int carRet = DBAccessor.ExecuteNonQuery(SQL_ADD_PARK_CARINFO);
                        DBAccessor.ClearParameters();

                        // Links by plate, so every Park_CarInfo row with this plate, including
                        // older ones, receives the new CardNo.
                        string sql_cardno = "update Park_CarInfo set CardNo=@CardNo where LicensePlateNo=@LicensePlateNo ";
                        DBAccessor.CreateParameters(2);
                        DBAccessor.AddParameters(0, "@CardNo", cardno ?? "");
                        DBAccessor.AddParameters(1, "@LicensePlateNo", req.param.personinfo.carno ?? "");
                        DBAccessor.ExecuteNonQuery(sql_cardno);
                        DBAccessor.ClearParameters();

                        DBAccessor.CreateParameters(23);
                        DBAccessor.AddParameters(0, "@ParkCardTypeID", 26);
                        DBAccessor.AddParameters(1, "@CardGroupType", 4);
                        DBAccessor.AddParameters(2, "@UserGroupID", 0);
                        DBAccessor.AddParameters(3, "@Reserved", 1);
                        DBAccessor.AddParameters( 4, "@ParkingArea", "");
                        DBAccessor.AddParameters(5, "@AreaTime", 0);
                        DBAccessor.AddParameters(6, "@TimeGroupID", 0);
                        DBAccessor.AddParameters(7, "@HasPsw", 0);
                        DBAccessor.AddParameters(8, "@Psw", "");
                        // 0 when the grant lookup found nothing (see above).
                        DBAccessor.AddParameters(9, "@GrantID", Convert.ToInt32(grantId));
                        DBAccessor.AddParameters(10, "@MonthTariff", 1);
                        DBAccessor.AddParameters( 11, "@IfOwe", 0);
                        // ExpiryDate and SuspendDateTime both take enddate.
                        DBAccessor.AddParameters( 12, "@ExpiryDate", req.param.personinfo.enddate);
                        DBAccessor.AddParameters(13, "@SuspendDateTime", req.param.personinfo.enddate);
                        DBAccessor.AddParameters(14, "@AllGrant", 0);
                        DBAccessor.AddParameters(15, "@HasBasement", 0);
                        DBAccessor.AddParameters(16, "@BasementExpiry", null);
                        DBAccessor.AddParameters(17, "@TimeLtdCarTypeID", 0);
                        DBAccessor.AddParameters(18, "@SumFree", 0);
                        DBAccessor.AddParameters(19, "@CurFree", 0);
                        DBAccessor.AddParameters(20, "@ClearDateTime", null);
                        DBAccessor.AddParameters(21, "@StoredLtdCarTypeID", 0);
                        DBAccessor.AddParameters(22, "@CardNo", cardno);
                        int reta = DBAccessor.ExecuteNonQuery(SQL_ADD_PARK_CARD);
                        DBAccessor.ClearParameters();

                        DBAccessor.CreateParameters(5);
                        DBAccessor.AddParameters(0, "@CardNo", cardno);
                        DBAccessor.AddParameters(1, "@PayDateTime", DateTime.Now);
                        DBAccessor.AddParameters( 2, "@TollOperID", 1);
                        DBAccessor.AddParameters(3, "@Foregift", 0);
                        DBAccessor.AddParameters(4, "@CardID", req.param.personinfo.carno);
                        int pub_ret = DBAccessor.ExecuteNonQuery(SQL_ADD_PUB_FOREGIFT);
                        DBAccessor.ClearParameters();

                        // The commit comes only after all six writes, so a failure in any of them
                        // rolls back the whole new record.
                        DBAccessor.CommitTransaction();
                        Logger.GetRoot().Info("写入数据：" + req.param.personinfo.carno + "...写入数据库成功！");
                    }

                    catch (Exception e)
                    {
                        // The rollback undoes any writes made so far; rethrowing lets the outer
                        // catch build the "9999" reply.
                        DBAccessor.RollbackTransaction();
                        throw e;
                    }
                   
                }
                else
                {
                    try
                    {
                        // The transaction opens before the lookups, so both not-found exits below
                        // must roll it back before returning.
                        DBAccessor.BeginTransaction();
                        // If several users share the old name and mobile, the newest by AutoID is
                        // the one changed.
                        string sq = " select * from Pub_HR_User where FstName=@FstName and Mobile=@Mobile order by  AutoID desc ";
                        DBAccessor.CreateParameters(2);
                        DBAccessor.AddParameters(0, "@FstName", req.param.oldpersoninfo.oldpersonname ?? "");
                        DBAccessor.AddParameters(1, "@Mobile", req.param.oldpersoninfo.oldmobile ?? "");
                        DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sq);
                        DBAccessor.ClearParameters();
                        if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
                        {
                            Logger.GetRoot().Info("更新数据：" + req.param.oldpersoninfo.oldpersonname + "...在表Pub_HR_User中不存在！");
                            result.code = DalladexConfig.Con_Code;
                            result.cmd = "sendcarinfo";
                            result.time = DateTime.Now.ToString();
                            result.retcode = "1";
                            result.retmsg = "原车辆人员信息不存在！";
                            result.data = null;
                            DBAccessor.RollbackTransaction();
                            return result;
                        }
                        string userno = ds.Tables[0].Rows[0]["UserNo"].ToString();
                        // Name and mobile are updated before the card lookup; if that lookup finds
                        // nothing, the rollback undoes this update too.
                        string sql = "update Pub_HR_User set FstName=@FstName,Mobile=@Mobile where UserNo=@UserNo ";
                        DBAccessor.CreateParameters(3);
                        DBAccessor.AddParameters(0, "@FstName", req.param.personinfo.personname ?? "");
                        DBAccessor.AddParameters(1, "@Mobile", req.param.personinfo.mobile ?? "");
                        DBAccessor.AddParameters(2, "@UserNo", userno);
                        int ret = DBAccessor.ExecuteNonQuery(sql);
                        DBAccessor.ClearParameters();
                        sq = "select CardNo from Pub_CardInfo where UserNo=@UserNo";
                        DBAccessor.CreateParameters(1);
                        DBAccessor.AddParameters(0, "@UserNo", userno);
                        ds = DBAccessor.ExecuteDataSet(CommandType.Text, sq);
                        DBAccessor.ClearParameters();
                        if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count <= 0)
                        {
                            Logger.GetRoot().Info("更新数据：" + req.param.oldpersoninfo.oldpersonname + "...在表Pub_CardInfo中不存在！");
                            result.code = DalladexConfig.Con_Code;
                            result.cmd = "sendcarinfo";
                            result.time = DateTime.Now.ToString();
                            result.retcode = "1";
                            result.retmsg = "原车辆信息不存在！";
                            result.data = null;
                            DBAccessor.RollbackTransaction();
                            return result;
                        }
                        // Only the first CardNo returned for the user is used by the cancel path
                        // and by the per-card updates below.
                        string cardno = ds.Tables[0].Rows[0]["CardNo"].ToString();
                        // Cancellation sets CardStatus to 6 on that one card and logs an operate
                        // row with type 3 and operator 1; the name and mobile update above is
                        // committed with it.
                        if (string.Equals(req.param.baseinfo.applicantiontype, "3"))//做注销
                        {
                            sql = " update pub_CardInfo set CardStatus = 6 where cardNo = @CardNo ";
                            DBAccessor.CreateParameters(1);
                            DBAccessor.AddParameters(0, "@CardNo", cardno);
                            DBAccessor.ExecuteNonQuery(sql);
                            DBAccessor.ClearParameters();
                            sql = @" insert into Pub_CardOperate(CardNo,OperDateTime,CardOperType,OperID) 
                                values(@CardNo,@OperDateTime,3,1)";
                            DBAccessor.CreateParameters(2);
                            DBAccessor.AddParameters(0, "@CardNo", cardno);
                            DBAccessor.AddParameters(1, "@OperDateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            DBAccessor.ExecuteNonQuery(sql);
                            DBAccessor.ClearParameters();
                            DBAccessor.CommitTransaction();
                            Logger.GetRoot().Info("注销数据：" + req.param.personinfo.carno + "...更新数据库成功！");
                        }
                        else
                        {
                            // Keyed on UserNo, so every card of this user receives the new plate
                            // and dates, while the following updates touch only the first cardno.
                            sql = " update Pub_CardInfo set CardID=@CardID," +
                                "NumNo=@NumNo," +
                                "IssueDateTime=@IssueDateTime," +
                                "StartDateTime=@StartDateTime" +
                                " where UserNo=@UserNo";
                            DBAccessor.CreateParameters(5);
                            DBAccessor.AddParameters(0, "@CardID", req.param.personinfo.carno ?? "");
                            DBAccessor.AddParameters(1, "@NumNo", req.param.personinfo.carno ?? "");
                            DBAccessor.AddParameters(2, "@IssueDateTime", req.param.baseinfo.createdate ?? "");
                            DBAccessor.AddParameters(3, "@StartDateTime", req.param.personinfo.startdate ?? "");
                            DBAccessor.AddParameters(4, "@UserNo", userno);
                            ret = DBAccessor.ExecuteNonQuery(sql);
                            DBAccessor.ClearParameters();
                            sql = "update Park_CarInfo set LicensePlateNo=@LicensePlateNo where CardNo=@CardNo ";
                            DBAccessor.CreateParameters(2);
                            DBAccessor.AddParameters(0, "@LicensePlateNo", req.param.personinfo.carno ?? "");
                            DBAccessor.AddParameters(1, "@CardNo", cardno);
                            DBAccessor.ExecuteNonQuery(sql);
                            DBAccessor.ClearParameters();
                            sql = "update Park_CardInfo set ExpiryDate=@ExpiryDate where CardNo=@CardNo ";
                            DBAccessor.CreateParameters(2);
                            DBAccessor.AddParameters(0, "@ExpiryDate", req.param.personinfo.enddate ?? "");
                            DBAccessor.AddParameters(1, "@CardNo", cardno);
                            DBAccessor.ExecuteNonQuery(sql);
                            DBAccessor.ClearParameters();
                            sql = "update Pub_Foregift set CardID=@CardID where CardNo=@CardNo ";
                            DBAccessor.CreateParameters(2);
                            DBAccessor.AddParameters(0, "@CardID", req.param.personinfo.carno ?? "");
                            DBAccessor.AddParameters(1, "@CardNo", cardno);
                            DBAccessor.ExecuteNonQuery(sql);
                            DBAccessor.ClearParameters();
                            DBAccessor.CommitTransaction();
                            Logger.GetRoot().Info("更新数据：" + req.param.personinfo.carno + "...更新数据库成功！");
                        }

                    }
                    catch (Exception e)
                    {
                        DBAccessor.RollbackTransaction();
                        throw e;
                    }
                }
               
                // Shared success reply for the new, cancel and update paths; retcode "0".
                result.code = DalladexConfig.Con_Code;
                result.cmd = "sendcarinfo";
                result.time = DateTime.Now.ToString();
                result.retcode = "0";
                result.retmsg = "succeed！";
                result.data = null;
                return result;
            }
            catch (Exception e)
            {
                result.code = DalladexConfig.Con_Code;
                result.cmd = "sendcarinfo";
                result.time = DateTime.Now.ToString();
                result.retcode = "9999";
                result.retmsg = e.Message;
                result.data = null;
                Logger.GetRoot().Error(result.retmsg, e);
                return result;
            }

        }

        /// <summary>
        /// Looks up Photo_In for recordid in both the in and in/out chains and takes the first row.
        /// An unknown id returns zero rows, so Rows[0] throws and control moves to the catch, which
        /// sets retcode "9999".
        /// </summary>
        public ResponseResult RespCarIOPicture(RequestModel<ParkCarIOPicture> req)
        {
            ResponseResult result = new ResponseResult();
            try
            {
                // The same @RecordID filters both halves of the UNION, and only the entry photo
                // column is selected.
                string sql = @" select  distinct a.CardInID,b.Photo_In 
                                from	Park_InData a 
                                        inner join Park_InDataDetail b on b.CardInID=a.CardInID and a.CardInID=@RecordID union 
                                select	distinct a.CardInOutID,b.Photo_In 
                                from	Park_InOutData a 
                                        inner join Park_InOutDataDetail b on b.CardInOutID=a.CardInOutID and a.CardInOutID=@RecordID";
                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@RecordID", req.param.recordid ?? "");
                DataSet ds = DBAccessor.ExecuteDataSet(CommandType.Text, sql);
                DBAccessor.ClearParameters();
                result.code = DalladexConfig.Pic_Code;
                result.cmd = "getpicture";
                result.time = DateTime.Now.ToString();
                result.retcode = "0";
                result.retmsg = "succeed!";
                result.data.picturepath = ds.Tables[0].Rows[0]["Photo_In"].ToString();
                return result;
            }
            catch (Exception e)
            {
                result.code = DalladexConfig.Pic_Code;
                result.cmd = "getpicture";
                result.time = DateTime.Now.ToString();
                result.retcode = "9999";
                result.retmsg = e.Message;
                result.data.picturepath = null;
                Logger.GetRoot().Error(result.retmsg, e);
                return result;
            }

        }

        #region other

        string GetResponce(string param)
        {
            // Fixed path on the configured host, posted as JSON with an empty header collection.
            String url = "http://" + _api + "/api/carpassportInterface/syncCarInOutInfo4JS";
            WebHeaderCollection header = new WebHeaderCollection();
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse(url, param, 5000,
                "application/json", null, null, header, null);
            // Returns the raw response text; any WebException from the POST is not caught here.
            return HttpHelper.GetResponseString(response);
        }
        /// <summary>
        /// Logs the outgoing and incoming JSON and never returns null: a null deserialization
        /// result is replaced by a new T.
        /// </summary>
        T GetResultOBJ<T>(String jsonParm) where T : ResponseResult, new()
        {
            T result = new T();
            Logger.GetRoot().Info("send ->" + jsonParm);

            string json = GetResponce(jsonParm);
            Logger.GetRoot().Info("recieve -> " + json);

            result = ObjectFactory.JsonDeserialize<T>(json);
            return result == null ? new T() : result;
        }

        /// <summary>
        /// 自动增加No
        /// </summary>
        string AutoNo(string no)
        {
            // A blank input returns null, which GetAutoCardNo treats as "use the fallback number".
            if (string.IsNullOrWhiteSpace(no))
            {
                return null;
            }
            String oldNo = no;

            int i = no.Length;
            String end = "";
            String autoNo = "";

            try
            {
                // Only the last run of digits is incremented. Example: "G1200030" has one run,
                // "1200030", so end is "1200030".
                string regexStr = @"\d+";

                Regex reg = new Regex(regexStr);

                MatchCollection matches = reg.Matches(no);

                if (matches.Count > 0)
                {
                    if (matches.Count > 1)
                    {
                        end = matches[matches.Count - 1].Value;
                    }
                    else
                    {
                        end = matches[0].Value;
                    }
                }
            }
            catch
            {
            }

            if (!string.IsNullOrWhiteSpace(end))
            {
                // Formatting with the run's own length keeps leading zeros: "0099" gives 100 as
                // "0100". A run that overflows that width simply grows, so "99" gives "100". This
                // conversion sits outside the try, so a run above the int range throws to the
                // caller.
                autoNo = string.Format("{0:D" + end.Length + "}", Convert.ToInt32(end) + 1);
            }

            if (!string.IsNullOrWhiteSpace(autoNo))
            {
                // Replace changes every occurrence of end, not just the last: "A12B12" gives end
                // "12", which becomes "13", so the result is "A13B13".
                no = no.Replace(end, autoNo);
            }

            // Input with no digits comes back unchanged and gets "1" appended: "ABC" becomes
            // "ABC1".
            if (oldNo == no)
            {
                no += "1";
            }

            return no;
        }

        //G1201105250016,G1200030
        string GetAutoNo(string No)
        {
            // A blank input is returned as it came in.
            if (!string.IsNullOrWhiteSpace(No))
            {
                int value = 0;
                int valuen = 0;
                try
                {
                    string regexStr = @"\d+";

                    Regex reg = new Regex(regexStr);

                    MatchCollection matches = reg.Matches(No);

                    if (matches.Count > 0)
                    {
                        if (matches.Count > 1)
                        {
                            // Example: "G1200030" yields 1200030. "G1201105250016" has the run
                            // 1201105250016, which exceeds the int range, so Convert throws, the
                            // empty catch leaves value at 0, and the method returns "".
                            value = Convert.ToInt32(matches[matches.Count - 1].Value);
                        }
                        else
                        {
                            value = Convert.ToInt32(matches[0].Value);
                        }
                    }

                }
                catch
                {
                }
                // A value of 0, either from an all-zero run such as "0000" or from the swallowed
                // exception, makes the method return "", which AutoUserNo replaces with its
                // fallback.
                if (value > 0)
                {
                    valuen = value + 1;
                }

                if (valuen > 0)
                {
                    // The search uses the int's text, so leading zeros fall outside it. Example:
                    // "A007" gives 7, which becomes 8, so the result is "A008". "A009" gives 10
                    // replacing "9" at index 3, so the result is "A0010".
                    int idx = No.LastIndexOf(value.ToString(), StringComparison.Ordinal);
                    No = No.Remove(idx, value.ToString().Length).Insert(idx, valuen.ToString());
                }
                else
                {
                    No = "";
                }
            }
            return No;
        }
        #endregion
    }
}
