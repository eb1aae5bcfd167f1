/*
 * Drives the door terminal's HTTP JSON API: login, logout, querying, creating, deleting and bulk
 * clearing of persons, reading the server setting, and remote door opening. Methods that take pwd
 * get a session from the shared KSLoginStateManager, whose Login in turn calls Login here. They
 * then either send the request themselves or hand the session to a BySessionID variant. Each
 * request builds an http URL from ip, logs the request and the raw answer, and wraps read or parse
 * errors in an exception that names the operation and keeps the original as inner exception.
 * ClearPersons alone catches errors and reports false.
 */
using TordeNia.Common.Log;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    /// <summary>
    /// Client for the terminal's HTTP API; every call except the two login steps sends the session
    /// as a "sessionID" cookie, and a null response from HttpHelper is reported as "server did not
    /// answer".
    /// </summary>
    public class KSService : IKSService
    {
        /// <summary>
        /// First login step: fetches the salt, challenge and session ID for the fixed "admin" user;
        /// parse failures are rethrown with the raw error as inner exception.
        /// </summary>
        public virtual KSLoginChallengeResult LoginChallenge(string ip)
        {
            // A null or empty ip is refused before any URL is built; the same check opens most
            // methods below.
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");

            string url = string.Format("http://{0}/api/auth/login/challenge?username=admin", ip);
            Logger.Info(string.Format("正在登录鉴权挑战:{0}", url));

            // The challenge request carries no cookie because no session exists yet.
            var response = HttpHelper.CreateGetHttpResponse(url);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                var responseData = HttpHelper.GetResponseString(response);
                Logger.Info("登录鉴权挑战返回数据：\r\n" + responseData);

                // The Salt, Challenge and SessionID of this result feed the hash and the body
                // built by Login.
                return JsonUtil.JsonDeserializeWithFormat<KSLoginChallengeResult>(responseData);
            }
            catch (Exception e)
            {
                throw new Exception("无法解析登录鉴权挑战的结果", e);
            }
        }

        /// <summary>
        /// Two round trips: a fresh challenge is requested on every call, so the session ID
        /// returned by the challenge must be sent back with the hash computed from it.
        /// </summary>
        public virtual KSLoginResult Login(string ip, string pwd)
        {
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");

            var challengeResult = LoginChallenge(ip);
            // The hash input is password, then salt, then challenge, concatenated in that order;
            // changing the order or case of the digest makes every login fail.
            string password = SecurityUtil.GetSha2Lower(pwd + challengeResult.Salt + challengeResult.Challenge);

            string url = string.Format("http://{0}/api/auth/login", ip);

            // The body holds the hash, never the raw pwd, together with the fixed user name and
            // the challenge's session.
            JObject dataObj = new JObject();
            dataObj["session_id"] = challengeResult.SessionID;
            dataObj["username"] = "admin";
            dataObj["password"] = password;

            // Formatting.None writes compact JSON without line breaks or indentation.
            var data = dataObj.ToString(Formatting.None);

            Logger.Info(string.Format("正在设备登录:{0}", url));

            var response = HttpHelper.CreatePostHttpResponseJson(url, data);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                var responseData = HttpHelper.GetResponseString(response);
                Logger.Info("设备登录返回数据：\r\n" + responseData);

                // KSLoginStateManager.Login reads Status, SessionID and LockInfo from this result
                // and treats only Status 200 as a successful login.
                return JsonUtil.JsonDeserializeWithFormat<KSLoginResult>(responseData);
            }
            catch (Exception e)
            {
                throw new Exception("无法解析设备登录的结果", e);
            }
        }

        /// <summary>
        /// An empty body counts as a successful logout; otherwise success means the device answered
        /// with its empty-object marker.
        /// </summary>
        public virtual bool Logout(string ip, string sessionId)
        {
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");
            // Both arguments are checked before the device is contacted.
            if (string.IsNullOrEmpty(sessionId))
                throw new Exception("Session ID为空");

            string url = string.Format("http://{0}/api/auth/logout", ip);
            Logger.Info(string.Format("正在设备登出:{0}", url));

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Cookie", string.Format("sessionID={0}", sessionId));
            var response = HttpHelper.CreateGetHttpResponse(url, 0, null, null, headers);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                var responseData = HttpHelper.GetResponseString(response);

                if (responseData == "")
                    return true;

                Logger.Info("设备登出返回数据：\r\n" + responseData);

                // JObject.Parse also throws when the body is JSON but not an object, which
                // likewise ends in the parse error below.
                var obj = JObject.Parse(responseData);

                // Throws if either "type" or "title" is missing, which the catch turns into a
                // parse error rather than returning false.
                return obj["type"].ToString() == "object" &&
                        obj["title"].ToString() == "empty object";
            }
            catch (Exception e)
            {
                throw new Exception("无法解析设备登出的结果", e);
            }
        }

        /// <summary>
        /// Gets a session through the shared login state manager, so repeated calls with the same
        /// ip and pwd can reuse one session.
        /// </summary>
        public virtual KSQueryPersonsResult QueryPersons(string ip, string pwd, string queryId = null, int limit = 100, int offset = 0, string sort = "asc", string queryString = null)
        {
            // With no cached session the manager logs in; a failed login gives null and becomes
            // 登录设备失败. An empty ip gets that same message, since here the IP check happens only
            // inside the login.
            string sessionID = KSLoginStateManager.GetManager().GetSessionID(ip, pwd);
            if (string.IsNullOrEmpty(sessionID))
                throw new Exception("登录设备失败");

            return QueryPersonsBySessionID(ip, sessionID, queryId, limit, offset, sort, queryString);
        }

        /// <summary>
        /// The defaults ask for the first 100 persons in ascending order; ClearPersons relies on
        /// the returned Data list and Paging values.
        /// </summary>
        public virtual KSQueryPersonsResult QueryPersonsBySessionID(string ip, string sessionId, string queryId = null, int limit = 100, int offset = 0, string sort = "asc", string queryString = null)
        {
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");
            if (string.IsNullOrEmpty(sessionId))
                throw new Exception("Session ID为空");

            string url = string.Format("http://{0}/api/persons/query", ip);

            JObject dataObj = new JObject();
            // Null queryId and queryString are still sent as JSON null fields rather than omitted.
            dataObj["query_id"] = queryId;
            // limit and offset are sent exactly as passed; zero or negative values are not checked
            // here.
            dataObj["limit"] = limit;
            dataObj["offset"] = offset;
            dataObj["sort"] = sort;
            dataObj["query_string"] = queryString;

            var data = dataObj.ToString(Formatting.None);

            Logger.Info(string.Format("正在按条件查询人员信息:{0}\r\n{1}", url, data));

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Cookie", string.Format("sessionID={0}", sessionId));
            // A POST that carries the session cookie, like the other person calls.
            var response = HttpHelper.CreatePostHttpResponseJson(url, data, headers: headers);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                var responseData = HttpHelper.GetResponseString(response);
                Logger.Info("条件查询人员信息返回数据：\r\n" + responseData);

                return JsonUtil.JsonDeserializeWithFormat<KSQueryPersonsResult>(responseData);
            }
            catch (Exception e)
            {
                throw new Exception("无法解析条件查询人员信息的结果", e);
            }
        }

        /// <summary>
        /// The person is serialized with the same JsonUtil formatting used to read results, so
        /// field names follow KSPersonInfo's mapping.
        /// </summary>
        public virtual KSAddPersonResult AddPerson(string ip, string pwd, KSPersonInfo personInfo)
        {
            // Checked before the session lookup, so an empty ip fails here with IP为空 rather than
            // as a login failure.
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");

            string sessionID = KSLoginStateManager.GetManager().GetSessionID(ip, pwd);
            if (string.IsNullOrEmpty(sessionID))
                throw new Exception("登录设备失败");

            string url = string.Format("http://{0}/api/persons/item", ip);
            string data = JsonUtil.JsonSerializeWithFormat(personInfo);

            Logger.Info(string.Format("正在创建人员信息:{0}\r\n{1}", url, data));

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Cookie", string.Format("sessionID={0}", sessionID));
            var response = HttpHelper.CreatePostHttpResponseJson(url, data, headers: headers);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                var responseData = HttpHelper.GetResponseString(response);
                Logger.Info("创建人员信息返回数据：\r\n" + responseData);
                
                return JsonUtil.JsonDeserializeWithFormat<KSAddPersonResult>(responseData);
            }
            catch (Exception e)
            {
                throw new Exception("无法解析创建人员信息的结果", e);
            }
        }

        /// <summary>
        /// Single-id convenience; goes through the array path, which then uses the per-item URL.
        /// </summary>
        public virtual bool DeletePerson(string ip, string pwd, string id)
        {
            return DeletePerson(ip, pwd, new string[] { id });
        }

        public virtual bool DeletePerson(string ip, string pwd, string[] ids)
        {
            string sessionID = KSLoginStateManager.GetManager().GetSessionID(ip, pwd);
            if (string.IsNullOrEmpty(sessionID))
                throw new Exception("登录设备失败");

            return DeletePersonBySessionID(ip, sessionID, ids);
        }

        /// <summary>
        /// One id is deleted via the item URL with no body; several ids go to the collection URL
        /// with a person_list body of {"id": ...} objects.
        /// </summary>
        public virtual bool DeletePersonBySessionID(string ip, string sessionId, string[] ids)
        {
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");
            if (string.IsNullOrEmpty(sessionId))
                throw new Exception("Session ID为空");
            // Null or empty arrays are refused; the individual ids are not checked.
            if (ids == null || ids.Length == 0)
                throw new Exception("人员ID为空");

            string url = null;
            string data = null;
            // For example, ids {"7"} become a request to .../api/persons/item/7 with no body,
            // while ids {"7","8"} send {"person_list":[{"id":"7"},{"id":"8"}]} to
            // .../api/persons/item.
            if (ids.Length == 1)
            {
                url = string.Format("http://{0}/api/persons/item/{1}", ip, ids[0]);
                Logger.Info(string.Format("正在删除指定id的人员信息:{0}", url));
            }
            else
            {
                url = string.Format("http://{0}/api/persons/item", ip);

                JArray idArray = new JArray();
                foreach (var id in ids)
                {
                    JObject idObj = new JObject();
                    idObj["id"] = id;
                    idArray.Add(idObj);
                }
                JObject dataObj = new JObject();
                dataObj["person_list"] = idArray;

                data = dataObj.ToString(Formatting.None);

                Logger.Info(string.Format("正在删除指定id的人员信息:{0}, 指定人员：{1}", url, data));
            }

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Cookie", string.Format("sessionID={0}", sessionId));
            // Both cases use DELETE; data stays null in the single-id case.
            var response = HttpHelper.CreateDeleteHttpResponseJson(url, data, headers: headers);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                var responseData = HttpHelper.GetResponseString(response);
                Logger.Info("删除指定id的人员信息返回数据：\r\n" + responseData);

                // An empty body is not treated as success here: parsing it throws and ends in the
                // parse error.
                var obj = JObject.Parse(responseData);

                // Same empty-object success check as logout; a missing field throws and surfaces
                // as a parse error.
                return obj["type"].ToString() == "object" &&
                        obj["title"].ToString() == "empty object";
            }
            catch (Exception e)
            {
                throw new Exception("无法解析删除指定id的人员信息的结果", e);
            }
        }

        /// <summary>
        /// Deletes in pages of 100, always querying from offset 0 because each pass removes the
        /// page just read; for 250 persons this takes three passes.
        /// </summary>
        public virtual bool ClearPersons(string ip, string pwd)
        {
            KSQueryPersonsResult queryResult = null;

            // One session serves every query and delete of the loop.
            string sessionID = KSLoginStateManager.GetManager().GetSessionID(ip, pwd);
            if (string.IsNullOrEmpty(sessionID))
                throw new Exception("登录设备失败");

            // Any failure from a query or delete is logged and reported as false instead of
            // thrown, so a partial clear is possible.
            try
            {
                // The loop repeats while the Paging of the page just read shows Offset below
                // Total, and Total is read before that page is deleted. If the device echoes the
                // requested offset 0, 250 persons give totals 250, 150, 50 and then 0. That makes
                // three deleting passes and a final query that finds nothing and ends the loop.
                do
                {
                    // Offset is always 0 because the page just read has been deleted by the time
                    // the next query runs.
                    queryResult = QueryPersonsBySessionID(ip, sessionID, limit: 100, offset: 0, sort: "asc");

                    // A page with null or empty Data deletes nothing; the loop condition alone
                    // decides whether to query again.
                    if (queryResult.Data != null && queryResult.Data.Count > 0)
                    {
                        string[] ids = new string[queryResult.Data.Count];
                        for (int i = 0; i < queryResult.Data.Count; i++)
                            ids[i] = queryResult.Data[i].ID;

                        // A false result is turned into an exception, so the catch below logs it
                        // and returns false.
                        if (!DeletePersonBySessionID(ip, sessionID, ids))
                            throw new Exception("删除人员信息失败");
                    }
                }
                while (queryResult != null && queryResult.Paging.Offset < queryResult.Paging.Total);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("清除人员信息时出现错误:{0}", ip), ex);
                return false;
            }
        }

        /// <summary>
        /// Unlike the other pwd-based calls, an empty session ID is not checked here and is
        /// rejected by GetServerBySessionID instead.
        /// </summary>
        public virtual KSGetServerResult GetServer(string ip, string pwd)
        {
            string sessionID = KSLoginStateManager.GetManager().GetSessionID(ip, pwd);
            return GetServerBySessionID(ip, sessionID);
        }

        /// <summary>
        /// Returns the device's ipaddr and ssl setting as a KSGetServerResult.
        /// </summary>
        public virtual KSGetServerResult GetServerBySessionID(string ip, string sessionId)
        {
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");
            if (string.IsNullOrEmpty(sessionId))
                throw new Exception("Session ID为空");

            string url = string.Format("http://{0}/api/devices/server", ip);
            Logger.Info(string.Format("正在获取服务器配置:{0}", url));

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Cookie", string.Format("sessionID={0}", sessionId));
            // Sent as a GET with the session cookie and no body.
            var response = HttpHelper.CreateGetHttpResponse(url, 0, null, null, headers);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                var responseData = HttpHelper.GetResponseString(response);
                Logger.Info("获取服务器配置返回数据：\r\n" + responseData);

                return JsonUtil.JsonDeserializeWithFormat<KSGetServerResult>(responseData);
            }
            catch (Exception e)
            {
                throw new Exception("无法解析获取服务器配置的结果", e);
            }
        }

        /// <summary>
        /// Same as the overload below with no prompt, so the body sent is {}.
        /// </summary>
        public virtual bool RemoteOpenDoor(string ip, string pwd)
        {
            return RemoteOpenDoor(ip, pwd, null);
        }

        /// <summary>
        /// Without a tip the request body is an empty JSON object; with one, it is nested under
        /// "tips".
        /// </summary>
        public virtual bool RemoteOpenDoor(string ip, string pwd, KSDeviceIOTip tip)
        {
            if (string.IsNullOrEmpty(ip))
                throw new Exception("IP为空");
            
            string sessionID = KSLoginStateManager.GetManager().GetSessionID(ip, pwd);
            if (string.IsNullOrEmpty(sessionID))
                throw new Exception("登录设备失败");

            string url = string.Format("http://{0}/api/devices/io", ip);

            JObject dataObj = new JObject();
            // JObject.FromObject honours the DataMember names, so the tip appears as text and tts,
            // with audio_data and customtips inside tts; null members are written as null.
            if (tip != null)
                dataObj["tips"] = JObject.FromObject(tip);

            // For a tip with Text "ok" and no Sound the body is {"tips":{"text":"ok","tts":null}}.
            var data = dataObj.ToString(Formatting.None);

            Logger.Info(string.Format("正在远程开门:{0}\r\n{1}", url, data));

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Cookie", string.Format("sessionID={0}", sessionID));
            var response = HttpHelper.CreatePostHttpResponseJson(url, data, headers: headers);

            if (response == null)
                throw new Exception("服务器未应答");
            try
            {
                // The response body is only read and logged; any readable answer counts as
                // success.
                var responseData = HttpHelper.GetResponseString(response);
                Logger.Info("远程开门返回数据：\r\n" + responseData);
                        
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("无法解析远程开门的结果", e);
            }
        }

    }
}
