/*
 * A partial web service class answers counter and display calls by logging the input and passing
 * counts to the static display objects ixvotro and cyveria. The static hashtables, queues, lock
 * object and completion flags are shared by every instance of the class. DisposeResource flips
 * IsClosed and empties the delayed-expiry table, and it does its work only on its first call.
 * PLS_ParkLotStatusEx, the element type of the two status queues, adds an execution time and an
 * update flag to a parking-space status.
 */
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.FileServer.REST.Interface;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.FileServer.ViewModels;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data.SqlTypes;
using System.Timers;

namespace TordeNia.ParkLotSystem.FileServer.REST.Service
{
    public partial class FileServices : IFileServices
    {

        private string _imgIISPath = "";
        private string _uploadPath = "";
        private string _snapImgDirc = string.Empty;

        /// <summary>
        /// Static, so one flag covers every service instance; DisposeResource sets it to true and
        /// never resets it.
        /// </summary>
        public static bool IsClosed = false;

        /// <summary>
        /// 车位状态哈希表（Hashtable：键为车位编号；项为PLS_ParkLotStatusEx（对象））
        /// </summary>
        private static Hashtable _parkLotStatusList = new Hashtable();
        /// <summary>
        /// 车牌识别表（Hashtable：键为车牌号；项为车位编号）
        /// </summary>
        private static Hashtable _licensePlateList = new Hashtable();
        /// <summary>
        /// 抓拍队列
        /// 用于暂时存储控制器图片FTP服务端发送抓拍信息
        /// </summary>
        private static Queue<Entity.PLS_ParkLotStatus_Dev> _snapQueue = new Queue<Entity.PLS_ParkLotStatus_Dev>();
        /// <summary>
        /// 车位状态更新队列
        /// </summary>
        private static Queue<PLS_ParkLotStatusEx> _parkLotStatusUpdateQueue = new Queue<PLS_ParkLotStatusEx>();
        /// <summary>
        /// 车位状态上报队列
        /// </summary>
        private static Queue<PLS_ParkLotStatusEx> _parkLotStatusUploadQueue = new Queue<PLS_ParkLotStatusEx>();
        /// <summary>
        /// 车位组状态更新队列
        /// </summary>
        private static Queue<Entity.PLS_ParkLotGroupStatus> _parkLotGroupStatusUpdateQueue = new Queue<Entity.PLS_ParkLotGroupStatus>();
        /// <summary>
        /// 延迟过期信息队列
        /// </summary>
        private static Hashtable _delayOutList = new Hashtable();

        /// <summary>
        /// 同步对象（锁定队列）
        /// </summary>
        private static object _lockForSnap = new object();

        /// <summary>
        /// LED上显示的IDs
        /// </summary>
        private static IList<LedBase> _ledList = new List<LedBase>();
        /// <summary>
        /// LED屏（带箭头）列表
        /// </summary>
        private static IEnumerable<ArrowLed> _arrowLedList = null;

        /// <summary>
        /// 计数器是否已完成（上一次）延迟计算
        /// </summary>
        public static bool IsFinishedDelayOut = true;
        /// <summary>
        /// 计数器是否已完成（上一次）计算更新抓拍车辆信息
        /// </summary>
        public static bool IsFinishedUpdateSnap = true;
        /// <summary>
        /// 计数器是否已完成（上一次）计算更新车位状态
        /// </summary>
        public static bool IsFinishedUpdateParkLotStatus = true;
        /// <summary>
        /// 计数器是否已完成（上一次）计算更新车位组状态
        /// </summary>
        public static bool IsFinishedUpdateParkLotGroupStatus = true;

        /// <summary>
        /// 计数器是否已完成（上一次）计算车位状态（上报）
        /// </summary>
        public static bool IsFinishedUploadParkLotStatus = true;
        
        /// <summary>
        /// NodeIP and NodePlaceLst appear only in the log line; only Num reaches the display
        /// driver.
        /// </summary>
        public bool LEDShow(string NodeIP, int NodePlaceLst, int Num)
        {
            try
            {
                Log.Info(String.Format("LED屏显示:{0},NodePlaceLst:{1},Num:{2}", NodeIP, NodePlaceLst, Num));
                ixvotro.DriverFiveFloorLedDisplay(Num);
            }
            catch (Exception ex)
            {
                Log.Error("LED屏显示时出现错误。", ex);
                // False is returned only when the logging or the driver call throws; any completed
                // call yields true.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns whatever cyveria reports, but a thrown exception is logged and still answered
        /// with true, so callers cannot tell a failed update from a successful one.
        /// </summary>
        public bool Today_TotalShow(int Num)
        {
            try
            {
                Log.Info(String.Format("今日累计:{0}", Num));
                return cyveria.Today_TotalShow(Num);
            }
            catch (Exception ex)
            {
                Log.Error("今日累计时出现错误:", ex);
                return true;
            }
        }
        /// <summary>
        /// Stores the in-lot car count on cyveria and then asks it to recalculate, so the
        /// recalculation runs after the new count is stored.
        /// </summary>
        public bool CarIn(int ParkInTotal)
        {
            try
            {
                Log.Info(String.Format("车子驶入后场内车数量:{0}", ParkInTotal));
                cyveria.Park_RemainNumShow = ParkInTotal;
                cyveria.U1F_RemainNumCalc();
            }
            catch (Exception ex)
            {
                Log.Error("车子驶入后场内车数量统计时出现错误", ex);
                // The caller receives true whether or not the update threw; the error is recorded
                // only in the log.
                return true;
            }

            return true;
        }

        /// <summary>
        /// The same steps as CarIn: it writes the same Park_RemainNumShow property and triggers the
        /// same recalculation, so only the log text tells an exit from an entry.
        /// </summary>
        public bool CarOut(int ParkInTotal)
        {
            try
            {
                Log.Info(String.Format("车子驶出后场内车数量:{0}", ParkInTotal));
                cyveria.Park_RemainNumShow = ParkInTotal;
                cyveria.U1F_RemainNumCalc();
            }
            catch (Exception ex)
            {
                Log.Error("车子驶出后场内车数量统计时出现错误", ex);
                return true;
            }

            return true;
        }

        /// <summary>
        /// 计数器统计
        /// （调用后计算）
        /// </summary>
        public bool CalcTotal(string Area, int ParkInTotal)
        {
            // Area appears only in the log messages and is not passed on.
            try
            {
                Log.Info(String.Format("计数器统计:{0}区域内车数量为{1}。", Area, ParkInTotal));
                // Unlike CarIn and CarOut, this writes RF_RemainNumShow but then calls the same
                // U1F_RemainNumCalc.
                cyveria.RF_RemainNumShow = ParkInTotal;
                cyveria.U1F_RemainNumCalc();
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("计数器统计（{0}区域内车数量为{1}）时出现错误。", Area, ParkInTotal), ex);
                return true;
            }

            return true;
        }


       /// <summary>
       /// Static, so it clears shared state for every instance; after the first call, later calls
       /// return at the IsClosed check.
       /// </summary>
       public static void DisposeResource()
        {
            if (IsClosed) return;
            Log.Info("正在释放Web服务资源......");

            // The flag is set before the table is cleared, so any call that reaches the check
            // after this point returns without clearing again.
            IsClosed = true;
            try
            {
                // Locks the hashtable object itself, so clearing is excluded from any other code
                // that locks _delayOutList; exceptions are swallowed so the final log line is
                // still written.
                lock (_delayOutList)
                {
                    _delayOutList.Clear();
                }
            }
            catch(Exception)
            {
                
            }

            Log.Info("已释放Web服务资源。");
        }


        
    }

    /// <summary>
    /// A parking-space status together with the time it was taken and whether it still needs
    /// writing; it is the element type of the update and upload queues.
    /// </summary>
    public class PLS_ParkLotStatusEx : Entity.PLS_ParkLotStatus
    {

        /// <summary>
        /// Copies only these seven properties from entity, so any other property inherited from the
        /// base class keeps its default. A null entity throws at the first read. The new object
        /// always starts with IsNeedUpdate false and ExecDate set to dt.
        /// </summary>
        public PLS_ParkLotStatusEx(Entity.PLS_ParkLotStatus entity, DateTime dt)
        {
            ImgData = entity.ImgData;
            ImgDataPath = entity.ImgDataPath;
            ImgThumsData = entity.ImgThumsData;
            InDate = entity.InDate;
            LicensePlateNo = entity.LicensePlateNo;
            ParkLotNo = entity.ParkLotNo;
            Status = entity.Status;

            IsNeedUpdate = false;
            ExecDate = dt;
        }

        private DateTime _execDate;

        public DateTime ExecDate
        {
            get { return _execDate; }
            set { _execDate = value; }
        }

        /// <summary>
        /// Defaults to false, and the constructor sets it to false again; callers must set it to
        /// true themselves to mark an entry for writing.
        /// </summary>
        private bool _isNeedUpdate = false;
        public bool IsNeedUpdate
        {
            get { return _isNeedUpdate; }
            set { _isNeedUpdate = value; }
        }
    }
}
