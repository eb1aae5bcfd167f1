/*
 * Offers only a paged query over monitored devices. The page size, index, filter, ordering and
 * count reference are forwarded unchanged to a data-access object that the factory creates per
 * instance.
 */
using System.Collections;
using System.Collections.Generic;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    public class Park_MonitoredDevice
    {
        public static Park_AbnormalData Instance()
        {
            return new Park_AbnormalData();
        }

        private readonly PELVOTO.Interface.IPark_MonitoredDevice dal = PELVOTO.Factory.DataAccess.CreatePark_MonitoredDevice();

        public Park_MonitoredDevice()
        {

        }
        public IList<PELVOTO.Entity.Park_MonitoredDevice> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
    }
}
