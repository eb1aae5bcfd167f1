/*
 * Refreshes the remaining-space figure on each group LED. It loads the group records, the current
 * count per group, the LED-to-group mappings and the LED objects once, up front. For each LED it
 * then sums the totals and current counts of the groups listed for it and sets Remain to their
 * difference, never below zero, before calling SetDisplay. A loading failure ends the whole pass,
 * while a failure on one LED is logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    /// <summary>
    /// 区域分组处理实现类
    /// </summary>
    public class GroupProcess: IProcess
    {
        /// <summary>
        /// 数据服务提供类
        /// </summary>
        private IDataService _service = null;

        /// <summary>
        /// 系统状态
        /// </summary>
        SystemStatus status;

        /// <summary>
        /// 系统状态
        /// </summary>
        public virtual SystemStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 系统是否关闭
        /// </summary>
        public virtual bool IsClose
        {
            // StopPenging and Stoped both count as closed; Process checks this before each LED so
            // a pass can end midway.
            get { return (Status == SystemStatus.StopPenging || Status == SystemStatus.Stoped); }
        }

        /// <summary>
        /// 构建处理实例
        /// </summary>
        public GroupProcess()
        {
            ServiceFactory factory = new ServiceFactory();
            _service = factory.CreateDataService();
            Status = SystemStatus.Initialized;
        }

        /// <summary>
        /// 处理实现
        /// </summary>
        /// <param name="package"></param>
        public void Process(Package package)
        {
            IList<PLS_ParkLotGroupInfo> grpList = new List<PLS_ParkLotGroupInfo>();
            Dictionary<string, int> dicgrpLedNum = new Dictionary<string, int>();
            IList<PLS_LedInfo> ledinfo = new List<PLS_LedInfo>();
            List<LedBase> ledlist = new List<LedBase>();
            try
            {
                // All four sources are read before any LED is touched; an exception in any of them
                // returns without updating a display.
                grpList = BLL.PLS_ParkLotGroupInfo.Instance().GetList("");
                dicgrpLedNum = _service.GetGroupCarNum();
                ledinfo = BLL.PLS_LedInfo.Instance().GetList();
                ledlist = _service.CreateGroupLeds().ToList();
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("区域分组定时刷新LED信息异常:获取基础信息发生异常"), ex);
                return;
            }

            Log.Debug(string.Format("区域分组定时刷新LED数量:{0}", ledlist.Count));

            foreach (LedBase led in ledlist)
            {
                if (IsClose)
                {
                    break;
                }
                try
                {
                    // Several LedInfo rows may share this LedNo, but only the Groups of the first
                    // one are used below.
                    var sss = (from q in ledinfo where q.LedNo == led.No select q.Groups).ToList();

                    if (sss == null || sss.Count == 0)
                    {
                        Log.Debug(string.Format("区域分组定时刷新忽略LED编号:{0},所属分组数量为0", led.No));
                        continue;
                    }
                    int totalNum = 0, curNum = 0;
                    foreach (string item in sss[0])
                    {
                     
                        // A group missing from the dictionary adds no current cars, and negative
                        // counts are treated as zero.
                        if (dicgrpLedNum.ContainsKey(item))
                        {
                            curNum += dicgrpLedNum[item] > 0 ? dicgrpLedNum[item] : 0;                           
                        }
                        // A group with no matching group record still contributes its current
                        // count but adds nothing to the total.
                        var arrTotal = (from p in grpList where p.GroupNo == item select p.TotalCarNum).ToList();
                        if (arrTotal == null || arrTotal.Count == 0)
                        {
                            continue;
                        }
                        totalNum += arrTotal[0];
                    }
                    // For example, total 50 and current 12 give 38, while total 50 and current 53
                    // give 0.
                    led.Remain = totalNum - curNum < 0 ? 0 : totalNum - curNum;

                    Log.Debug(string.Format("区域分组定时刷新LED[{0}]:total:{1},curr:{2},Remain:{3}......", led.Name, totalNum, curNum, led.Remain));

                    led.SetDisplay(true, "ZS");

                    
                }
                catch (Exception ex)
                {
                    // If the failure came before the assignment, the Remain logged here is the
                    // value from an earlier pass.
                    Log.Error(string.Format("区域分组定时刷新LED[{0}]失败:Remain:{1}", led.Name, led.Remain), ex);
                }

            }           
        }   
    }
}
