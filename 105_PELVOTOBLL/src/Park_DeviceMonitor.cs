/*
 * Business-layer wrapper that reads the device-monitor list by forwarding to a data-access object
 * created per instance through DataAccess.CreatePark_DeviceMonitor.
 */
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Entity;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    public class Park_DeviceMonitor
    {
        public static Park_CounterRecord Instance() {
            return new Park_CounterRecord();
        }
        private readonly PELVOTO.Interface.IPark_DeviceMonitor dal = PELVOTO.Factory.DataAccess.CreatePark_DeviceMonitor();
        public Park_DeviceMonitor()
        { }

        #region  BasicMethod

        /// <summary>
        /// 查询数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_DeviceMonitor> GetList()
        {
            // Returns whatever the data layer yields, with no filtering or paging here.
            return dal.GetList();
        }

        #endregion  BasicMethod
    }
}
