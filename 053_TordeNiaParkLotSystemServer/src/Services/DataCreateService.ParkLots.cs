/*
 * Reads parking-lot rows from the database and turns each row into a ParkLot object. When
 * onlyPlaneParking is set, the base query SQL_QUERY_PARKLOTS is narrowed by appending joins and a
 * filter. The rows are fetched in one call, and then each row is mapped field by field.
 */
using TordeNia.ParkLotSystem.Server.Models;
using System.Collections.Generic;
using TordeNia.Common.Data;
using TordeNia.ParkLotSystem.Common;
using Newtonsoft.Json;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.Server.Services
{
    public partial class DataCreateService: IDataCreateService
    {
        #region About ParkLot Query

        public IEnumerable<ParkLot> CreateParkLots(bool onlyPlaneParking)
        {
            List<ParkLot> list = new List<ParkLot>();
            string sql = SQL_QUERY_PARKLOTS;
            if (onlyPlaneParking)
            {
                // These joins refer to alias A, so the base query must alias the lot table as A
                // and must not already end in a where clause. The isnull(...,0)=1 test drops lots
                // with no linked device. A lot linked to several enabled devices yields one row
                // per device.
                sql += @" left join PLS_ParkLotDetectionDevItem D on A.ParkLotNo=D.ParkLotNo
                         left join PLS_ParkLotDetectionDev E on D.DevNo=E.DevNo
                             where isnull(E.EnablePlaneParkingGuidance,0)=1";
            }
            IEnumerable<dynamic> data = null;
            using (DbContext db = new DbContext(_conn))
            {
                data = db.Query(sql);
            }
            foreach (var item in data)
            {
                // Members are bound dynamically, so a column whose runtime type does not fit its
                // target fails at runtime.
                ParkLot parkLot = new ParkLot(item.Status, item.StatusUpdateTime, item.IOFlag, item.InDate);
                parkLot.No = item.No;
                parkLot.MapNo = item.MapNo;
                parkLot.Name = item.Name;
                parkLot.ControllerNo = item.ControllerNo;
                parkLot.SubAddress = item.SubAddress;
                parkLot.Width = item.Width;
                parkLot.X = item.X;
                parkLot.Y = item.Y;
                parkLot.Height = item.Height;
                parkLot.Angle = item.Angle;
                parkLot.PlateNo = item.PlateNo;
                parkLot.AreaNo = item.AreaNo;
                parkLot.GroupNo = item.GroupNo;
                // Skipping null columns leaves these properties at the values ParkLot already
                // holds.
                if (item.DetectionDevType != null)
                {
                    parkLot.DetectionDevType = item.DetectionDevType;
                }
                if (item.ParkLotType != null)
                {
                    parkLot.ParkLotType = item.ParkLotType;
                }
                list.Add(parkLot);
            }
            // An empty result set returns an empty list, not null.
            return list;
        }

        #endregion

    }
}
