/*
 * Queries a remote vehicle alarm service for one plate over a time range, wrapping the query in a
 * log-in/log-out session. QueryVehicleAlarm first calls login, which makes two POSTs to the
 * configured login address: the first returns an access code, and the second sends the user name,
 * that code and a signature built from the password, and yields a token. The token goes into an
 * Authorization header for a GET on query/vehicle/alarm and is then passed to logout. Errors reach
 * the caller as a serialized WSResult with ErrCode -1, not as exceptions.
 */
using tordenia.os.Util;
using System;
using System.Net;
using Newtonsoft.Json;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using tordenia.os.Util.CaCenter;
namespace tordenia.os.Custom.GarbeVia
{
    public class LaoGanBuBusiness : LaoGanBuService
    {
        /// <summary>
        /// 查询车辆报警列表
        /// </summary>
        /// <param name="plateNum"></param>
        /// <param name="inDate"></param>
        /// <param name="curDate"></param>
        /// <returns></returns>
        public string QueryVehicleAlarm(string plateNum, string inDate,string curDate)
        {
            WSResult res = new WSResult();
            string responeResult = "";
            try
            {
                string URI = Config.Get("GarbeVia.aip.address") + "query/vehicle/alarm"; 
                //先登录
                string accessToken=login();
                // login returns an empty string when a step throws and can return null when the
                // reply holds no token, so both are checked; no query is sent without a token.
                if (accessToken == null || accessToken == "")
                {
                    res.ErrCode = -1;
                    res.ErrMsg = "登录失败";
                    responeResult = JsonConvert.SerializeObject(res);
                    return responeResult;
                }
                VehicleAlarm paramData = new VehicleAlarm();
                
                //查询条件
                List<Condition> conditionList = new List<Condition>();
                Condition condition3_1 = new Condition();
                condition3_1.QueryType = 8;//vi_happen_time：查询条件的较小边界
                condition3_1.LogicFlag = 3;
                condition3_1.QueryData = inDate; 

                Condition condition3_2 = new Condition();
                condition3_2.QueryType = 8;//vi_happen_time
                condition3_2.LogicFlag = 4;
                condition3_2.QueryData = curDate;

                Condition condition3_3 = new Condition();
                condition3_3.QueryType = 357;//code_number：查询条件的号牌号码（模糊）
                condition3_3.LogicFlag = 5;
                condition3_3.QueryData = plateNum; 

                conditionList.Add(condition3_1);
                conditionList.Add(condition3_2);
                conditionList.Add(condition3_3);

                // Kept equal to the three conditions added to conditionList above; adding or
                // removing a condition means changing this count too.
                paramData.ItemNum = 3;//查询条件的数目conditionList
                paramData.Condition = conditionList;
                paramData.QueryCount = 0;//该值大于1时代表第一次查询
                paramData.PageFirstRowNumber = 0;//该页第一行的行数
                // Only one request is made, so only the page starting at row 0 with 20 rows is
                // asked for.
                paramData.PageRowNum = 20;//一页中的行数

                string itemsJson = JsonConvert.SerializeObject(paramData);
                Logger.GetRoot().Info(URI + "查询过车警告列表请求：" + itemsJson);

                Hashtable requestHeader = new Hashtable();
                requestHeader.Add("Authorization", accessToken);
               
                // The serialized query object travels as the condition parameter of a GET, not as
                // a request body.
                URI = URI + "?condition=" + itemsJson;
                string httpRes = GetHttpResponse.GetHttpResponseJson(URI, requestHeader);
                Logger.GetRoot().Info(URI + "查询过车警告列表返回：" + httpRes);

                //退出登录
                logout(accessToken);

                // The service's reply is passed back unchanged, so callers get either the remote
                // JSON or a WSResult with ErrCode -1 built here.
                return httpRes;
            }
            catch (Exception ex)
            {
                // Catches failures from configuration, serialization and the HTTP call; login and
                // logout catch their own exceptions and turn them into return values.
                Logger.GetRoot().Error("查询过车警告列表时出现错误。", ex);
                res.ErrCode = -1;
                res.ErrMsg = ex.Message;
                responeResult = JsonConvert.SerializeObject(res);
                return responeResult;
            }

        }

        /// <summary>
        /// 登录，获取令牌
        /// </summary>
        /// <returns></returns>
        private string login()
        {
            // Returns the token on success and an empty string when any step throws.
            try
            {
                string URI = Config.Get("GarbeVia.aip.address") + "login";
                string userName = Config.Get("GarbeVia.aip.userName");
                string password = Config.Get("GarbeVia.aip.password");
                //第一次登录（主要获取accessCode）
                string loginRseponse = PostHttpResponse.PostHttpResponseJson(URI);
                Logger.GetRoot().Info(URI + "第一次登录返回：" + loginRseponse);

                // If the first reply deserializes to null, reading AccessCode below throws, which
                // ends in the empty-string return.
                LoginResult1 loginRes1 = JsonConvert.DeserializeObject<LoginResult1>(loginRseponse);

                LoginEntity loginEntity = new LoginEntity();
                loginEntity.UserName = userName;
                loginEntity.AccessCode = loginRes1.AccessCode;

                //第二次登录（获取token）
                //登录签名为：httpUtil.encodeBase64(loginParam.username) + loginSession.accessCode + httpUtil.hex_md5(loginParam.md5Password)
                //其中md5Password为密码进行md5编码后的结果
                string loginSignature = SecurityUtil.Base64Code(loginEntity.UserName) + loginEntity.AccessCode + SecurityUtil.MD5Encrypt32(password);
                // The concatenation of Base64 user name, access code and hashed password is hashed
                // again, so the server receives the MD5 of the whole string, not the string
                // itself.
                loginSignature = SecurityUtil.MD5Encrypt32(loginSignature);
                loginEntity.LoginSignature = loginSignature;
                string entityJson = JsonConvert.SerializeObject(loginEntity);

                Logger.GetRoot().Info(URI + "第二次登录请求：" + loginEntity.UserName);

                loginRseponse = PostHttpResponse.PostHttpResponseJson(URI, entityJson); 
               
                //转成对象
                LoginResult2 loginRes2 = JsonConvert.DeserializeObject<LoginResult2>(loginRseponse);
                // The raw reply is logged only when no token was obtained; otherwise a fixed note
                // is written.
                Logger.GetRoot().Info(URI + "第二次登录返回：" + (loginRes2 == null || string.IsNullOrEmpty(loginRes2.AccessToken) ? loginRseponse : "已获取令牌"));

                // A null loginRes2 makes this throw and return an empty string; a reply without a
                // token returns null, which QueryVehicleAlarm also treats as a failed login.
                return loginRes2.AccessToken;

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("登录获取令牌时出现错误。", ex);
                return "";
            }

        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns></returns>
        private bool logout(string accessToken)
        {
            // Returns true only when the reply parses to a WSResult with ErrCode 0; a null result,
            // any other code or an exception gives false.
            try
            {
                string URI = Config.Get("GarbeVia.aip.address") + "logout";

                Hashtable requestHeader = new Hashtable();
                requestHeader.Add("Authorization", accessToken);
                string response = PostHttpResponse.PostHttpResponseJson(URI, requestHeader);
                Logger.GetRoot().Info(URI + "退出登录返回：" + response);

                WSResult res = JsonConvert.DeserializeObject<WSResult>(response);
                if (res == null || res.ErrCode != 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("退出登录时出现错误。", ex);
                return false;
            }
        }
    }
}
