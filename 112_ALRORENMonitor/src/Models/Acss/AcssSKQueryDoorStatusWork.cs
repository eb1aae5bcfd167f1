/*
 * Polls door status for XSJ controllers that need querying. Work takes a one-time list of those
 * controllers and exits early if there are none or if no door units are configured. Otherwise it
 * wakes every second and starts a separate thread for each controller whose next query time is
 * unset or due. Each query thread first pushes that time a month ahead, so the one-second loop
 * does not start a second query for the same controller while one is running. When the query ends,
 * it sets the time to now plus the controller's interval.
 */
using ALROREN.AM.Unity;
using System;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server.Communicate.SK;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 冠林（XSJ）单向门禁控制器查询门状态的操作。
    /// </summary>
    public class AcssSKQueryDoorStatusWork : WorkBase
    {
        public AcssSKQueryDoorStatusWork()
        {
        }

        public override void Work()
        {
            try
            {
                // The list is taken once, so controllers added after start are not polled.
                var controllers = ControllerManager.Controllers.Where(i => i.CompanyName == "XSJ" && i.NeedQueryDoorStatus).ToList();
                if (controllers.Count == 0)
                {
                    Logger.Warn("未配置XSJ单控控制器信息，不需要启动XSJ主动查询门状态的线程。");
                    return;
                }

                var units = DefaultBootstrapper._service.CreateUnits().OfType<AcssDoorUnit>();
                if (units.Count() == 0)
                {
                    Logger.Warn("未配置门点信息，不启动XSJ主动查询门状态的线程。");
                    return;
                }

                Logger.Info("启动XSJ主动查询门状态的线程。");
                while (true)
                {
                    Thread.Sleep(1000);

                    Thread thread;
                    foreach (var controller in controllers)
                    {
                        if (!controller.NextDoorStatusQueryTime.HasValue || DateTime.Now >= controller.NextDoorStatusQueryTime.Value)
                        {
                            // Starting the thread is retried every second until it succeeds, which
                            // holds up the remaining controllers until then.
                            while (true)
                            {
                                try
                                {
                                    thread = new Thread(QueryDoorStatus);
                                    thread.Start(controller);
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    Logger.Error(string.Format("{0} - XSJ主动查询门状态时开启新线程失败，1秒后重新开启", controller.Name), ex);
                                    Thread.Sleep(1000);
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("XSJ主动查询门状态时出现错误：", ex);
            }
        }

        private void QueryDoorStatus(object objController)
        {
            var controller = objController as AcssController;
            // Acts as a lock for the duration of the query, until the finally block sets the real
            // next time.
            controller.NextDoorStatusQueryTime = DateTime.Now.AddMonths(1);
            try
            {
                ISKService service = new SKService();
                var res = service.SearchDoorStatus(controller.MainCtrlNo);
                if (res != null)
                {
                    // Any non-null reply counts as a heartbeat and marks the controller connected.
                    controller.LastHeartbeatTime = DateTime.Now;
                    controller.Connected = true;
                    var units = this.ControllerManager.Units.OfType<AcssDoorUnit>().Where(i => i.ControllerNo == controller.No);
                    foreach (AcssDoorUnit unit in units)
                    {
                        // DoorStatus 0 sets every door of this controller to open (1); any other
                        // value sets them to closed (0).
                        unit.MagnetState = res.DoorStatus == 0 ? 1 : 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("{0} - XSJ主动查询门状态时出现错误：", controller.Name), ex);
            }
            finally
            {
                // With DoorStatusQueryInterval set to 5, the next query becomes due about 5
                // seconds after this one ends, whether it succeeded or failed.
                controller.NextDoorStatusQueryTime = DateTime.Now.AddSeconds(controller.DoorStatusQueryInterval);
            }
        }

    }
}
