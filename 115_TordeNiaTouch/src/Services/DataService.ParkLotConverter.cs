/*
 * Builds a ParkLot model from a dynamically typed item by copying its fields, mapping X and Y to
 * PixelX and PixelY, and attaching the thumbnail only for lots whose status is 1.
 */
using TordeNia.CardSystem;
using System.Windows;
using System.Windows.Threading;
using TordeNia.Touch.Models;
using TordeNia.Touch.Common;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TordeNia.Touch.Services
{
    public partial class DataService : IDataService
    {
        /// <summary>
        /// Members are bound at runtime, so a missing member or an unconvertible value throws when
        /// the item is read.
        /// </summary>
        protected ParkLot ConvertToParkLot(dynamic item)
        {
            ParkLot parkLot = new ParkLot
            {
                No = item.No,
                Name = item.Name,
                Status = item.Status,
                PlateNo = item.PlateNo,
                ParkTime = item.ParkTime,
                MapNo = item.MapNo,
                PixelX = item.X,
                PixelY = item.Y,
                CellWidth = item.CellWidth,
                CellHeight = item.CellHeight,
                ImgDataPath = item.ImgDataPath,
                floorS = item.floorS
            };
            // For any other status, or a null thumbnail, ThumbImageData keeps whatever value the
            // ParkLot constructor gives it.
            if (parkLot.Status == 1 && item.ThumbImageData != null)
            {
                parkLot.ThumbImageData = item.ThumbImageData;
            }
            return parkLot;
        }
    }
}
