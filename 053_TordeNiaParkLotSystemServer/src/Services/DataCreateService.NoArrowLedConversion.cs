/*
 * Copies one dynamically typed source record onto a NoArrowLed model by assigning each field by
 * name, binding members at runtime. The last three assignments sit in empty try/catch blocks, so a
 * failure there leaves that model field as it was.
 */
using System;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Entity;
using Newtonsoft.Json;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService : IDataCreateService
    {
        private static void ConvertToNoArrowLed(dynamic item, NoArrowLed model)
        {
            model.No = item.No;
            model.Name = item.Name;
            model.ControllerNo = item.ControllerNo;
            model.SubAddress = item.SubAddress;
            model.Width = item.Width;
            model.X = item.X;
            model.Y = item.Y;
            model.Height = item.Height;
            model.Angle = item.Angle;
            model.ArrowAction = item.ArrowAction;
            model.ArrowColor = item.ArrowColor;
            model.ArrowDirection = item.ArrowDirection;
            // Only a Type value of 2 sets IsHidden; any other value clears it.
            model.IsHidden = item.Type == 2;
            model.Reserve = item.Reserve;
            model.ConnectDevType = item.ConnectDevType;
            model.Alarm = item.Alarm;
            try
            {
                // With IsShowSpace equal to 1, Remain takes TotalSpace instead (TotalSpace 50,
                // Remain 12 gives 50).
                model.Remain = item.IsShowSpace == 1 ? item.TotalSpace : item.Remain;
            }
            catch
            {
            }
            try
            {
                model.IsShowSpace = item.IsShowSpace;
            }
            catch
            {
            }
            try
            {
                model.MapNo = item.MapNo;
            }
            catch
            {
            }
        }
    }
}
