/*
 * Periodically emails pending abnormal-device notices to operators and records each send's outcome
 * in the database. Run starts a background thread that calls DoWork, then sleeps for the
 * configured interval, and repeats. Each pass of DoWork reads the SMTP settings and the recipient
 * list once. It then sends every pending notice through SendEMail. Each notice row is updated to
 * mark it as sent or failed, and failed rows are picked up again on later passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using TordeNia.Common.Data;
using TordeNia.Common.Job;
using ALROREN.Center.Comm;
using System.Configuration;

namespace ALROREN.Center.Jobs
{
    public class SendAbnormalDeviceEmailJob : JobBase
    {
        private Thread _thread;
        /// <summary>
        /// Held in milliseconds; the constructor overrides it from the job arguments.
        /// </summary>
        private int _interval = 60000; //默认1分钟执行一次
        private string _status;
        private string _conn;

        /// <summary>
        /// The connection string is read once here and reused for a new DbContext on every DoWork
        /// pass.
        /// </summary>
        public SendAbnormalDeviceEmailJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];

            // The argument is taken as seconds, so an interval of 30 becomes 30000 milliseconds.
            if (Args.interval != null)
                _interval = (int)(Args.interval * 1000);
        }

        /// <summary>
        /// Each call creates and starts a new thread, so Run is expected to be called once per job
        /// instance.
        /// </summary>
        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        // An exception from DoWork is logged and the loop carries on, so a bad
                        // pass does not end the job.
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("推送异常设备邮件通知时出现错误：", ex);
                    }
                    // The sleep follows both successful and failed passes, so a failing pass is
                    // retried only after a full interval.
                    Thread.Sleep(_interval);
                }
            });
            _thread.Start();
            Logger.GetRoot().Info("已启动推送异常设备邮件通知的定时任务。");
        }

        /// <summary>
        /// 推送异常设备邮件通知 程序实现
        /// </summary>
        private void DoWork()
        {
            // The context is disposed at the end of each pass.
            using (var csdb = new DbContext(_conn))
            {

                Logger.GetRoot().Info(@"正在推送异常设备邮件通知...");

                //取得系统设置
                var sqlSysInformation = string.Format(@" SELECT AutoID, SysType,ItemName,ItemValue FROM Sys_InfoSet WHERE SysType = 'System' ");
                IEnumerable<dynamic> rowsSysInformation = csdb.Query(sqlSysInformation);

                // A missing setting row yields null, and its ItemValue access throws only when
                // there is at least one notice to send; Run then logs it.
                var emailAccount = rowsSysInformation.FirstOrDefault(i => i.ItemName == "EmailAccount");
                var emailAccountAddress = rowsSysInformation.FirstOrDefault(i => i.ItemName == "EmailAccountAddress");
                var emailAuthorizeCode = rowsSysInformation.FirstOrDefault(i => i.ItemName == "EmailAuthorizeCode");
                var emailDisplayName = rowsSysInformation.FirstOrDefault(i => i.ItemName == "EmailDisplayName");
                var emailEnableSSL = rowsSysInformation.FirstOrDefault(i => i.ItemName == "EmailEnableSSL");
                var emailServer = rowsSysInformation.FirstOrDefault(i => i.ItemName == "EmailServer");
                var emailServerPort = rowsSysInformation.FirstOrDefault(i => i.ItemName == "EmailServerPort");

                #region 发送邮件的核心逻辑

                var toAddressList = new List<string>();

                // Recipients are operators who opted in and have a non-blank address; the same
                // list is used for every notice in this pass.
                var sqlOperator = string.Format(@" SELECT EmailAddress FROM Pub_Operator WHERE AcceptEmail = 1 AND EmailAddress IS NOT NULL AND LTRIM(RTRIM(EmailAddress)) <> '' ");
                IEnumerable<dynamic> rowsOperator = csdb.Query(sqlOperator);
                foreach (dynamic row in rowsOperator)
                {
                    toAddressList.Add(row.EmailAddress);
                }

                #endregion

                //获取异常设备通知
                var sqlAbnormalDevice = string.Format(@" SELECT AutoID,DeviceType,DeviceID,DeviceName,DeviceStatus,DeviceStatusMsg,OccurTime,NoticeMessage,EmailStatus,EmailTime,EmailStatusMsg
FROM Park_AbnormalDeviceNotice WHERE (EmailStatus = 0 OR EmailStatus = 2) AND OccurTime >= DATEADD(DAY,-3,GETDATE()) ");
                // Status 0 and 2 rows from the last three days are selected, so a failed notice is
                // retried on every pass until it is three days old.
                IEnumerable<dynamic> rowsAbnormalDevice = csdb.Query(sqlAbnormalDevice);

                var subject = "异常设备通知";

                //格式化欲发送的邮件正文
                var body = "";

                foreach (dynamic row in rowsAbnormalDevice)
                {
                    var resultMsg = new StringBuilder();

                    // The stored notice text is sent unchanged as the plain-text body.
                    body = row.NoticeMessage;
                    // Any SSL setting other than "0" enables SSL; the port text must convert to an
                    // integer.
                    int msgSendResult = SendEMail(Convert.ToString(emailServer.ItemValue), emailEnableSSL.ItemValue == "0" ? false : true, Convert.ToInt32(emailServerPort.ItemValue),
                                                  Convert.ToString(emailAccount.ItemValue), Convert.ToString(emailAuthorizeCode.ItemValue),
                                                  Convert.ToString(emailAccountAddress.ItemValue), Convert.ToString(emailDisplayName.ItemValue), toAddressList, subject, body, out resultMsg);

                    //回写异常设备通知表推送结果
                    string updSql = string.Format(@" update Park_AbnormalDeviceNotice set EmailStatus = {1}, EmailStatusMsg = '{2}',EmailTime = '{3}' where autoID = {0} ",
                        row.AutoID, msgSendResult == 0 ? 1 : 2, resultMsg.ToString().Replace("'", "''"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    // A successful send writes status 1, and a failure writes status 2. Single
                    // quotes in the message are doubled so the text fits inside the SQL literal.
                    csdb.Excute(updSql);

                    // Only failures are logged here; successes leave just the database record.
                    if (msgSendResult != 0)
                    {
                        Logger.GetRoot().Info(string.Format(@"推送异常设备邮件通知失败.{0}", resultMsg));
                    }
                }

            }
        }

        /// <summary>
        /// 停止运行   
        /// </summary>
        public override void Stop()
        {
            // Aborting ends the infinite loop in Run, which otherwise never exits.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        protected override string Name
        {
            get
            {
                // Fixed job name exposed to the JobBase framework.
                return "SendEmailNoticeForAbnormalDevicesJob";
            }
        }

        #region 邮件发送的函数

        /// <param name="emailServer">如smtp.exmail.qq.com</param>
        /// <param name="emailEnableSSL"></param>
        /// <param name="emailServerPort">如25</param>
        /// <param name="emailAccount">发件账号</param>
        /// <param name="emailAuthorizeCode">授权码</param>
        /// <param name="emailAccountAddress"></param>
        /// <param name="emailDisplayName">如Admin</param>
        /// <param name="toAddressList">将接收的邮件地址</param>
        /// <param name="subject">邮件的标题</param>
        /// <param name="body">邮件的内容</param>
        /// <param name="resultMsg">输出的成功或失败的信息</param>
        /// <returns>0 成功 1 失败</returns>
        protected int SendEMail(string emailServer, bool emailEnableSSL, int emailServerPort, string emailAccount, string emailAuthorizeCode, 
                                string emailAccountAddress, string emailDisplayName, List<string> toAddressList, string subject, string body, out StringBuilder resultMsg)
        {
            // Returns 0 on success and 1 on failure. On success resultMsg stays empty; on failure
            // it holds the exception message.
            var iReturn = 0;
            resultMsg = new StringBuilder();

            // GB2312 is applied to the sender display name, the subject and the body so Chinese
            // text is encoded consistently.
            var gb2312 = Encoding.GetEncoding("GB2312");

            //初始化SmtpClient 
            var smtpClient = new SmtpClient();
            smtpClient.EnableSsl = emailEnableSSL;
            smtpClient.UseDefaultCredentials = false;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtpClient.Host = emailServer;
            // A port of zero or less keeps the SmtpClient default port.
            if (emailServerPort > 0)
                smtpClient.Port = emailServerPort;
            smtpClient.Credentials = new NetworkCredential(emailAccount, emailAuthorizeCode);

            //设置发件人信息 
            var from = new MailAddress(emailAccountAddress, emailDisplayName, gb2312);

            //设置邮件对象 
            var mailMessage = new MailMessage();
            mailMessage.From = from;
            // An address that MailAddress cannot parse is logged and skipped, so the remaining
            // recipients still receive the notice.
            foreach (string toAddress in toAddressList)
            {
                try
                {
                    mailMessage.To.Add(new MailAddress(toAddress));
                }
                catch (FormatException ex)
                {
                    Logger.GetRoot().Error(string.Format("[{0}] {1}", subject, toAddress), ex);
                }
            }

            // A plain-text body at normal priority.
            mailMessage.Priority = MailPriority.Normal;
            mailMessage.SubjectEncoding = gb2312;
            mailMessage.Subject = subject;
            mailMessage.IsBodyHtml = false;
            mailMessage.BodyEncoding = gb2312;
            mailMessage.Body = body;

            // If every recipient was skipped or the list was empty, Send fails and lands in the
            // catch below.
            try
            {
                //发送邮件信息
                smtpClient.Send(mailMessage);
                iReturn = 0;
            }
            catch (Exception ex)
            {
                // Failures are reported through the return value and resultMsg rather than thrown,
                // so DoWork can record them per notice.
                iReturn = 1;
                resultMsg.Append(ex.Message);
                Logger.GetRoot().Error(string.Format("[{0}] {1}", subject, "推送异常设备邮件通知失败"), ex);
            }
            return iReturn;

        }

        #endregion

    }


}
