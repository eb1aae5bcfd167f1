/*
 * Specializes the client communicator with the Cat package parser, login and health-check packages
 * and the response types to expect, and keeps a free-leave minute value current. StartProcess
 * starts a background thread that reads the "Parking"/"FreeLeaveMinute" setting at once and then
 * roughly every minute until Status becomes Released. Each health-check request carries whatever
 * value that thread last stored; the property is shared between the two without locking. Server
 * responses are ignored.
 */
using System;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.CATone.Server;
using ALROREN.Pub.SysInfoSet;
using ALROREN.Pub;

namespace ALROREN.Client.UI
{
    /// <summary>
    /// 停车企业版客户端通信器
    /// </summary>
    public class ClientCommunicatorCat : ClientCommunicator
    {
        /// <summary>
        /// 免费出场分钟
        /// </summary>
        protected int FreeLeaveMinutes { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public ClientCommunicatorCat(string ip, int port)
            : base(ip, port)
        {
            // Sent in health checks until the refresh thread first reads a non-empty setting.
            FreeLeaveMinutes = 15;//默认离场时间15分钟
        }

        #region ICommunicatorClient 成员

        /// <summary>
        /// 创建健康检测请求包
        /// </summary>
        /// <returns></returns>
        override public Package CreateHealthCheckReqPackage()
        {
            Package reqPackage = CatHealthCheckReqPackage.Create();
            ((CatHealthCheckReqPackage)(reqPackage)).FreeLeaveMinutes = FreeLeaveMinutes;
            return reqPackage;
        }

        /// <summary>
        /// 获取协议分析器
        /// </summary>
        /// <returns></returns>
        public override PackageParser GetPackageParser()
        {
            return new CatPackageParser();
        }

        #endregion

        #region private

        /// <summary>
        /// 创建登录请求的包
        /// </summary>
        /// <returns></returns>
        protected override Package CreateLoginReqPackage()
        {
            // int.Parse throws if CatAreaID is missing or not an integer, so the login package
            // cannot be built without valid configuration.
            return CatLoginReqPackage.Create(
                int.Parse(Config.Get("CatAreaID")),
                Config.Get("CatAppScrect"));
        }

        /// <summary>
        /// 获取登录返回的包类型
        /// </summary>
        /// <returns></returns>
        protected override int GetLoginResPackageType()
        {
            return 32769;
        }

        /// <summary>
        /// 获取健康检测返回的包类型
        /// </summary>
        /// <returns></returns>
        protected override int GetHealthCheckResPackageType()
        {
            return 32770;
        }

        /// <summary>
        /// 启动处理线程
        /// </summary>
        protected override void StartProcess()
        {
            // Marked as background so it won't keep the process alive; the loop itself ends once
            // Status is Released.
            new Thread(RefreshFreeLeaveMinutes) { IsBackground = true }.Start();
            Logger.GetRoot().Info("启动刷新最迟离场时间的线程。");
        }

        /// <summary>
        /// 处理服务器返回
        /// </summary>
        /// <param name="reqPackage"></param>
        /// <param name="resPackage"></param>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {  }

        /// <summary>
        /// 刷新最迟离场时间
        /// </summary>
        private void RefreshFreeLeaveMinutes()
        {
            // Skips the wait on the first pass, so the setting is read right after start.
            bool once = true;
            int sleepMilliscond = 1000 * 60;
            int hadSleepMilliscond = 0;

            while (Status != CommunicatorStatus.Released)
            {
                try
                {
                    // Waits in 200 ms steps up to 60000 ms in all, so a release is noticed within
                    // about 200 ms instead of a full minute.
                    while (!once && Status != CommunicatorStatus.Released && hadSleepMilliscond < sleepMilliscond)
                    {
                        Thread.Sleep(200);//分段sleep，为的是及时可以跳出结束循环
                        hadSleepMilliscond += 200;
                    }

                    if (Status == CommunicatorStatus.Released)
                    {
                        break;
                    }

                    // Resetting here makes the next pass wait a full minute again, even if this
                    // read fails.
                    hadSleepMilliscond = 0;
                    once = false;

                    PubFactory factory = new PubFactory();
                    ISysInfoSetService service = factory.GetService<ISysInfoSetService>();

                    //取免费离场时间
                    string minute = service.GetItemValue("Parking", "FreeLeaveMinute");

                    // A missing or empty value keeps the previous minutes.
                    if (!string.IsNullOrEmpty(minute))
                    {
                        // A non-numeric value throws here; it is logged below, the old value stays
                        // and the read is retried after the next wait.
                        FreeLeaveMinutes = int.Parse(minute);
                    }
                }
                catch (ThreadAbortException)
                { 
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("刷新最近离场时间时出现错误:", ex);
                }
            }
        }

        #endregion
    }
}
