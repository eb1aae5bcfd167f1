/*
 * Copies fields from a loosely typed source object onto an existing BookingLed entity, filling the
 * model in place.
 */
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Models;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {


        /// <summary>
        /// Because item is dynamic, each member lookup and conversion happens at runtime, so a
        /// missing or mismatched property throws then rather than failing compilation.
        /// </summary>
        private static void ConvertToBookingLed(dynamic item, BookingLed model)
        {
            //模型信息
            model.No = item.No;
            model.Name = item.Name;
            model.ControllerNo = item.ControllerNo;
            model.SubAddress = item.SubAddress;
            model.FirstRowFixShow = item.FirstRowFixShow;
            model.SecondRowFixShow = item.SecondRowFixShow;
            // Only this field differs in name: the source's Format fills ShowInfo.
            model.ShowInfo = item.Format;
            model.ConnectDevType = item.ConnectDevType;
            model.MapNo = item.MapNo;
        
        }
    }
}
