/*
 * Declares the data operations for status records keyed by group and park lot numbers. It covers
 * existence checks, add and update, targeted updates of the lot, of a plate's entry data and for
 * video input, deletes by lot, by plate or by id, and lookups by id, lot or group.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotGroupStatus
    {
        bool Exists(string groupNo, string parkLotNo, int autoID=0);
        int Add(Entity.PLS_ParkLotGroupStatus model);
        bool Update(Entity.PLS_ParkLotGroupStatus model);
        int UpdateForVideo(Entity.PLS_ParkLotGroupStatus model,bool controlDeviceByPartner);
        bool UpdateParkLot(int autoID,string parkLotNo);
        bool UpdateCarPlaceParkIndata(string licensePlate,string groupNo,string imgPath,string Indate);
        int DeleteByParkLotNo(string groupNo, string parkLotNo);
        /// <summary>
        /// DeleteByPlateNo takes an image path besides the plate and, like DeleteByParkLotNo and
        /// DeleteOutData, returns an int rather than a bool.
        /// </summary>
        int DeleteByPlateNo(string plateNo, string outImgDataPath);
        int DeleteOutData();
        bool Delete(int autoID);
        Entity.PLS_ParkLotGroupStatus GetModel(int autoID);
        Entity.PLS_ParkLotGroupStatus GetModel(string parkLotNo);
        IList<Entity.PLS_ParkLotGroupStatus> GetList();
        IList<Entity.PLS_ParkLotGroupStatus> GetListByGroupNo(string groupNo);
        IList<Entity.PLS_ParkLotGroupStatus> GetUnbindParkLotList(string groupNo, string parkLotNo);
        IList<Entity.PLS_ParkLotGroupStatus> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}

