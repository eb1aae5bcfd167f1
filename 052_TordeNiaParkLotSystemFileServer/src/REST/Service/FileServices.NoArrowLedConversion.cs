/*
 * Copies a dynamically typed LED record onto a caller-supplied NoArrowLed model, then attaches a
 * new Controller whose addresses come from IP strings converted by DataCreateService.ToIPAddress.
 */
using System;
using System.IO.Compression;
using TordeNia.ParkLotSystem.FileServer.REST.Interface;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;

namespace TordeNia.ParkLotSystem.FileServer.REST.Service
{
    /// <summary>
    /// 文件装载服务
    /// </summary>
    public partial class FileServices:IFileServices
    {
        #region 用于转换成数据中心的LED模型
        /// <summary>
        /// Members of item are bound at run time, so a missing property fails only when this method
        /// runs.
        /// </summary>
        private static void ConvertToNoArrowLed(dynamic item, Server.Models.NoArrowLed model)
        {
            model.No = item.No;
            model.Name = item.Name;
            model.ControllerNo = item.ControllerNo;
            model.SubAddress = item.SubAddress;
            model.Width = item.Width;
            model.X = item.X;
            model.Y = item.Y;
            model.Height = item.Height;
            model.Angle =item.Angle;
            model.ArrowAction = item.ArrowAction;
            model.ArrowColor = item.ArrowColor;
            model.ArrowDirection = item.ArrowDirection;
            model.ConnectDevType = item.ConnectDevType;
            // Only a Type of exactly 2 marks the LED hidden.
            model.IsHidden = item.Type==2;
            model.Reserve = 0;
            model.Alarm = 0;
            // Replaces any Controller already on the model, dropping earlier switch data.
            model.Controller = new Server.Models.Controller();
            if (!string.IsNullOrWhiteSpace(item.SwitchIP))
            {
                model.Controller.Switch=new Switch();
                model.Controller.Switch.Addr=(byte)(DataCreateService.ToIPAddress(item.SwitchIP));
            }
            // The byte cast keeps only the low eight bits of the converted address.
            model.Controller.Addr= (byte)(DataCreateService.ToIPAddress(item.NodeIP));
        }
        #endregion
    }
}
