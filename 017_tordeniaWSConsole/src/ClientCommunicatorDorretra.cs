/*
 * Logs in to a remote service with configured client credentials, then keeps uploading vehicle
 * entry and exit records to it on a background thread started with the communicator. LoginProc
 * retries the login about every 5 seconds until it succeeds, stores the access and refresh tokens
 * and hands control to ParkIOData_Proc, which keeps running while the status is other than
 * connected. Each upload pass reads records, refreshes the access token through a form-encoded
 * refresh_token grant when it is within a minute of expiry, sends each record with the current
 * token and marks accepted records as uploaded. The token fields and the expiry time are the state
 * these two methods share.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using tordenia.os.Custom.Dorretra;
using ResultData = tordenia.os.Custom.Dorretra.ResultData;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Net;
using Newtonsoft.Json;
using System.Diagnostics;

namespace tordenia.WSConsole
{
    class ClientCommunicatorDorretra : ClientCommunicatorDefault
    {
        /// <summary>
        /// Expiry instant of the current access token, set to now plus expires_in seconds after a
        /// login or refresh; being static, every instance of this class reads and overwrites the
        /// same value.
        /// </summary>
        private static DateTime expiresTime = DateTime.Now;
        /// <summary>
        /// Background thread that runs LoginProc and, after a successful login, the upload loop.
        /// </summary>
        private System.Threading.Thread stThread = null;

        /// <summary>
        /// token is sent with every upload and refresh_token is sent to get a new one; a successful
        /// refresh overwrites token, tokenType, expiresIn and refresh_token together.
        /// </summary>
        private string token { get; set; }
        private string refresh_token { get; set; }
        private string expiresIn { get; set; }
        private string tokenType { get; set; }
        private string encryptedToken { get; set; }

        public ClientCommunicatorDorretra(string ip, int port)
            : base(ip, port)
        {
            // Both loops run only while the status is other than connected, so this starting value
            // lets them begin.
            this.Status = CommunicatorStatus.CS_DISCONNECTED;
        }

        protected override void StartProcess()
        {
            // The login and upload loops run on their own background thread, so they neither block
            // the caller nor keep the process alive at exit; it starts before the base start-up
            // runs.
            stThread = new System.Threading.Thread(LoginProc);
            stThread.IsBackground = true;
            stThread.Start();

            base.StartProcess();
        }
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;
            // Frame 1 is the caller of this helper; its method name and source line (0 when no
            // symbol file is present) prefix the file log entry but not the list view entry.
            var sf = new StackTrace(true).GetFrame(1);
            var idx = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.GetRoot().Info(idx + str);
            LogListView.Info(LogType.LT_CUSTOM, str);
        }
        private void WriteError(string str, Exception ex = null)
        {
            // A null message counts as empty, so a call with only an exception still logs, while a
            // call with neither logs nothing.
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;
            if (ex == null)
            {
                var sf = new StackTrace(true).GetFrame(1);
                var idx = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
                Logger.GetRoot().Error(idx + str);
                LogListView.Error(LogType.LT_COMMUNICATOR, str);
            }
            else
            {
                // With an exception, its inner exception is logged when there is one, otherwise
                // the exception itself, and no caller prefix is added.
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.LT_COMMUNICATOR, str + " : ", ex.InnerException ?? ex);
            }
        }
        //登录链接
        private void LoginProc()
        {
            string stepName = "登录";
            DalladexService service = ObjectFactory.GetService<DalladexService>();
            Logger.GetRoot().Info(string.Format("登录授权{0}......", ServerIP));
            int timeOut = 0;
            // Keeps trying until a login succeeds; on success this method returns only after
            // ParkIOData_Proc returns.
            while (Status != CommunicatorStatus.CS_CONNECTED)
            {
                try
                {
                    DorretraLoginReq loginReq = new DorretraLoginReq();
                    loginReq.LoginClientID = DalladexConfig.LoginClientID;
                    loginReq.LoginClientSecretKey = DalladexConfig.LoginClientSecretKey;
                    loginReq.LoginSYPTuserName = DalladexConfig.LoginSYPTuserName;
                    loginReq.LoginSYPTpassWord = DalladexConfig.LoginSYPTpassWord;
                    // Credentials are read from configuration again on each attempt.
                    BaseResponse login = service.Login(loginReq);
                        
                    if (login.success)
                    {
                        WriteInfo(stepName + "成功！");
                        token = login.result.access_token;
                        refresh_token = login.result.refresh_token;
                        expiresIn = login.result.expires_in;
                        // expires_in is a string count of seconds, so "7200" puts expiry two hours
                        // from now; a non-numeric value throws here after token and refresh_token
                        // are already set, and the catch below logs it before the next attempt.
                        expiresTime = DateTime.Now.AddSeconds(int.Parse(expiresIn));
                        encryptedToken = login.result.encryptedAccessToken;
                        //走数据上传功能
                        ParkIOData_Proc();
                        return;
                    }
                    else
                    {
                        WriteInfo(stepName+"失败！");
                    }
                }
                catch (Exception ex)
                {
                    WriteError(stepName + "发生异常,",ex);
                }

                // Waits in 300 ms steps while not connected: timeOut reaches 5100 after 17 sleeps,
                // about 5.1 s, before the next attempt, and the wait ends early once the status
                // becomes connected.
                timeOut = 0;
                while (this.Status != CommunicatorStatus.CS_CONNECTED && timeOut < 5000)
                {
                    timeOut += 300;
                    Thread.Sleep(300);
                }
            }
        }

        /// <summary>
        /// 上传车辆进出数据
        /// </summary>
        public void ParkIOData_Proc()
        {
            DalladexService service = ObjectFactory.GetService<DalladexService>();
            // Each turn of this loop is one upload pass over the records returned by the service.
            while (Status != CommunicatorStatus.CS_CONNECTED)
            {
                string stepName = "上传车辆进出数据";
                try
                {
                    List<ParkCarIOData> lstpcio = service.GetParkCarIOData();
                    Logger.GetRoot().Info(string.Format("开始上传车辆进出数据，共[{0}]",
                                                lstpcio.Count.ToString()));
                    foreach (ParkCarIOData pcio in lstpcio)
                    {
                        #region 构造请求参数
                        // A fresh request is built per record, with a fixed command name, the
                        // configured client code and the local time as text.
                        RequestModel<ParkCarIOData> reqdata = new RequestModel<ParkCarIOData>();
                        reqdata.cmd = "sendcarrecordinfo";
                        reqdata.code = DalladexConfig.Cli_Code;
                        reqdata.time = DateTime.Now.ToString();
                        reqdata.param = pcio; 
                        #endregion

                        #region 获取令牌
                        // Refreshes when under a minute of validity remains: with expiry 60 s away
                        // the check is true, with 61 s away it is false.
                        if (DateTime.Now.AddMinutes(1) >= expiresTime)
                        {
                            Logger.GetRoot().Info(string.Format("令牌即将过期，开始重新获取令牌"));

                            // 请求令牌
                            HttpWebResponse hwReq = null;
                            ResultData resAuthenticate = null;
                            string url = DalladexConfig.LoginAddr;
                            // The form body carries the refresh token and client secret; the log
                            // line below records only the grant type and client id.
                            string param = "grant_type=refresh_token&refresh_token="+refresh_token+"&client_id="+DalladexConfig.LoginClientID + "&client_secret=" + DalladexConfig.LoginClientSecretKey;

                            Logger.GetRoot().Info(string.Format("send -> Authenticate : \r\n[url,{0}]\r\n[data,{1}]", url, "grant_type=refresh_token&client_id=" + DalladexConfig.LoginClientID));
                            // A failed request is only logged here; the response is still read in
                            // the next block, whose own catch logs any failure and leaves the
                            // previous token in place.
                            try
                            {
                                hwReq = HttpHelper.CreatePostHttpResponse(url, param, 3000, "application/x-www-form-urlencoded");
                            }
                            catch (WebException webEx)
                            {
                                Logger.GetRoot().ErrorFormat("重新获取令牌失败:{0}", webEx);
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().ErrorFormat("重新获取令牌失败:{0}", ex);
                            }
                            try
                            {
                                string responseContent = HttpHelper.GetResponseString(hwReq);
                                Logger.GetRoot().Info("receive -> Authenticate");
                                resAuthenticate = ObjectFactory.JsonDeserialize<ResultData>(responseContent);
                                // Token fields change only when the reply has a non-empty
                                // access_token; a non-numeric expires_in then throws after token,
                                // tokenType, expiresIn and refresh_token are replaced, leaving
                                // expiresTime unchanged, so the next record tries the refresh
                                // again.
                                if (!string.IsNullOrEmpty(resAuthenticate.access_token))
                                {
                                    Logger.GetRoot().Info(string.Format("重新获取令牌成功"));
                                    token = resAuthenticate.access_token;
                                    tokenType = resAuthenticate.token_type;
                                    expiresIn = resAuthenticate.expires_in;
                                    refresh_token = resAuthenticate.refresh_token;
                                    expiresTime = DateTime.Now.AddSeconds(int.Parse(expiresIn));
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().ErrorFormat("Authenticate -> ERROR 解析令牌信息的结果失败！{0}", ex);
                            }
                        }
                        #endregion

                        // Each record is sent with whatever token is current, which is the old one
                        // when the refresh did not succeed.
                        ResponseResult res = service.SyncCarIOData(reqdata,token);
                        //成功
                        if (res.retcode == "0" && res.code == DalladexConfig.Cli_Code)
                        {
                            bool flg = service.UpdateParkInDataDetail("Uploaded",
                                "1",
                                pcio.recordid,
                                pcio.inouttype);
                            WriteInfo(stepName + ":" + pcio.recordid + "，成功.");
                        }
                        else
                        {
                            WriteInfo(stepName + ":" + pcio.recordid + "，失败.");
                        }
                    }
                    // Pause between passes; it sits inside the try, so a pass that throws goes on
                    // to the next pass without this pause.
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    // An exception ends the current pass and skips its remaining records; the loop
                    // then starts a new pass.
                    WriteError(stepName + "发生异常,", ex);
                }
            }
        }

    }
}
