/*
 * Abstract base for parking-lot lookups by plate or lot: subclasses implement the query methods
 * against the DbContext passed to the constructor, add SqlHint to their SQL, and pass the dynamic
 * rows they fetch to Convert or Convert1, which copy columns into ParkLot models. The finder owns
 * the context and disposes it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Common.Data;
using TordeNia.Touch.Models;
using System.Data;

namespace TordeNia.Touch.Services
{
    public abstract class PlateFinder:IDisposable
    {
        /// <summary>
        /// Set once by the constructor and disposed by Dispose; subclasses run all their queries
        /// through it.
        /// </summary>
        protected DbContext Db;
        protected string SqlHint
        {
            get
            {
                // Computed on first read and cached, so a later change of connection string does
                // not change the hint: a string containing ".sdf" (a SQL Server Compact file) gets
                // no hint, and any other gets the READUNCOMMITTED table hint, which lets reads go
                // ahead without waiting on locks.
                if (_sqlHint == null)
                {
                    _sqlHint = Db.Connection.ConnectionString.Contains(".sdf")
                    ? string.Empty
                    : "with (READUNCOMMITTED)";
                }
                return _sqlHint;
            }
        }
        public PlateFinder(DbContext context) { Db = context; }
        private string _sqlHint;
        /// <summary>
        /// 根据车牌查找所有场内车辆
        /// </summary> 
        public abstract IEnumerable<ParkLot> FindByPlate(string plate);
        /// <summary>
        /// 根据车牌查找场内车辆
        /// </summary> 
        public abstract IEnumerable<ParkLot> FindPlate(string plate);
        public abstract IEnumerable<ParkLot> FindByLot(string plate);
        public abstract IEnumerable<ParkLot> FindNullPlateX(string plate);
        public abstract bool InsertPrakInDate(string plate);
        public abstract DataTable FindParkInDateX(string plate);
        public abstract DataTable FindParkInDateBuildX(string plate);


        /// <summary>
        /// 根据车牌查找场内车辆
        /// 如果未根据前端要求加上拼装的如：（鲁*****），则进行拼装
        /// </summary>
        /// <param name="plate">鲁B:尾号 如：鲁B:0000</param>
        /// <returns></returns>
        public abstract IEnumerable<ParkLot> FindByFullPlate(string plate);

        /// <summary>
        /// Builds the whole list eagerly, one ParkLot per row; every row must expose each column
        /// that Convert(dynamic) reads.
        /// </summary>
        protected IEnumerable<ParkLot> Convert(IEnumerable<dynamic> list)
        {
            var result = new List<ParkLot>();
            foreach (dynamic item in list)
                result.Add(Convert(item));

            return result;
        }

        /// <summary>
        /// Same as Convert, but maps each row through Convert1, so rows also need the address,
        /// floor and lot-image columns.
        /// </summary>
        protected IEnumerable<ParkLot> Convert1(IEnumerable<dynamic> list)
        {
            var result = new List<ParkLot>();
            foreach (dynamic item in list)
                result.Add(Convert1(item));

            return result;
        }
        /// <summary>
        /// Copies the same columns as Convert(dynamic), plus ParkAddress, floorS, ImgDataLotPath
        /// and RelationParkLot.
        /// </summary>
        protected ParkLot Convert1(dynamic item)
        {
            var parkLot = new ParkLot
            {
                No = item.No,
                Name = item.Name,
                Status = item.Status,
                PlateNo = item.PlateNo,
                ParkTime = item.ParkTime,
                MapNo = item.MapNo,
                PixelX = item.X,
                PixelY = item.Y,
                CellHeight = item.CellHeight,
                CellWidth = item.CellWidth,
                ImgDataPath = item.ImgDataPath,
                ParkAddress = item.ParkAddress,
                floorS = item.floorS,
                ImgDataLotPath = item.ImgDataLotPath,
            };
            // The thumbnail is copied only for Status 1 with non-null data; otherwise it keeps the
            // ParkLot default.
            if (parkLot.Status == 1 && (item.ThumbImageData != null)) parkLot.ThumbImageData = item.ThumbImageData;
            parkLot.RelationParkLot = item.RelationParkLot;
            return parkLot;
        }


        /// <summary>
        /// The row's X and Y columns land in PixelX and PixelY.
        /// </summary>
        protected ParkLot Convert(dynamic item)
        {
            var parkLot = new ParkLot
            {
                No = item.No,
                Name = item.Name,
                Status = item.Status,
                PlateNo = item.PlateNo,
                ParkTime = item.ParkTime,
                MapNo = item.MapNo,
                PixelX = item.X,
                PixelY = item.Y,
                CellHeight = item.CellHeight,
                CellWidth = item.CellWidth,
                ImgDataPath = item.ImgDataPath,
            };
            if (parkLot.Status == 1 && (item.ThumbImageData != null))
                parkLot.ThumbImageData = item.ThumbImageData;

            return parkLot;
        }


        /// <summary>
        /// Virtual so subclasses can release more; after this, Db must not be used for queries.
        /// </summary>
        public virtual void Dispose()
        {
            if (Db != null) Db.Dispose();
        }
    }
}
