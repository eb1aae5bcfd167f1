/*
 * Copies a dynamically typed record into a BookingLed model, then gives the model a new Controller
 * whose addresses are derived from the record's IP strings by DataCreateService.ToIPAddress.
 */
using TordeNia.ParkLotSystem.FileServer.REST.Interface;
using TordeNia.ParkLotSystem.Server;
using TordeNia.ParkLotSystem.Server.Services;
using TordeNia.ParkLotSystem.Server.Models;
namespace TordeNia.ParkLotSystem.FileServer.REST.Service
{
    public partial class FileServices : IFileServices
    {
        /// <summary>
        /// Members of item are bound at run time, so a missing property or an incompatible value
        /// fails only when this runs.
        /// </summary>
        private static void ConvertToBookingLed(dynamic item, BookingLed model)
        {
            model.No = item.No;
            model.Name = item.Name;
            model.ControllerNo = item.ControllerNo;
            model.SubAddress = item.SubAddress;
            model.FirstRowFixShow = item.FirstRowFixShow;
            model.SecondRowFixShow = item.SecondRowFixShow;
            // The source's Format field, not a same-named one, fills ShowInfo.
            model.ShowInfo = item.Format;
            model.ConnectDevType = item.ConnectDevType;
            //模拟原先解析方式，建立一个控制器实体
            model.Controller = new TordeNia.ParkLotSystem.Server.Models.Controller();
            //Controller.Switch交换机设置
            if (!string.IsNullOrWhiteSpace(item.SwitchIP))
            {
                // Only reached when SwitchIP has non-whitespace text; otherwise the Switch is left
                // unset.
                model.Controller.Switch = new TordeNia.ParkLotSystem.Server.Models.Switch();
                model.Controller.Switch.Addr = (byte)DataCreateService.ToIPAddress(item.SwitchIP);
            }
            //Controller.Ethernet.IP IP地址
            model.Controller.Addr = (byte)DataCreateService.ToIPAddress(item.NodeIP);
        }
     
    }
}
