/*
 * Business-layer access to parking-space white-list entries. Most methods forward to a data-access
 * object from the DataAccess factory. Import adds an upsert loop that matches each incoming entry
 * to a stored one by parking-space number and saves it. It logs failures through Log and reports
 * each outcome through a caller-supplied PLS_ParkLotWhiteListUpdatedEvent. Download-status updates
 * can target one row, rows with a given status, or one device's rows.
 */
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_ParkLotWhiteList {
        public static PLS_ParkLotWhiteList Instance() { return new PLS_ParkLotWhiteList(); }
        private readonly IPLS_ParkLotWhiteList dal = DataAccess.CreatePLS_ParkLotWhiteList();
    	public 	PLS_ParkLotWhiteList() { }
		
		#region  成员方法
        public bool Exists(int autoId, string parkLotNo)
        {
            return dal.Exists(autoId, parkLotNo);
        }

        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model)
        {
            return dal.Add(model);
        }

        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// A null or empty list returns at once and raises no events. A stored row with the same
        /// ParkLotNo means update, and its AutoID is first copied onto the entry so the update
        /// targets that row. No match means insert, which counts as saved only when the returned id
        /// is above 0. Events carry 1 on success and 2 on failure, and the handler may be null.
        /// </summary>
        public void Import(IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> list, PLS_ParkLotWhiteListUpdatedEvent parkLotWhiteListUpdated)
        {
            if (list == null || list.Count == 0) return;

            bool saved = false;
            TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model = null;
            string msg;
            foreach (TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList entity in list)
            {
                saved = false;
                try
                {
                    // Goes through this class's GetModel(string), so matching is by parking-space
                    // number, not by the entry's own AutoID.
                    model = GetModel(entity.ParkLotNo);
                    if (model == null)
                    {
                        saved = (dal.Add(entity) > 0);
                    }
                    else
                    {
                        entity.AutoID = model.AutoID;
                        saved = dal.Update(entity);
                    }

                    if (saved)
                    {
                        msg = string.Format("[车位={0}，车牌={1}]白名单导入成功", entity.ParkLotName, entity.LicensePlateNo);
                        if (parkLotWhiteListUpdated != null) parkLotWhiteListUpdated(this, new PLS_ParkLotWhiteListUpdatedEventArgs(entity, 1, msg));
                    }
                    else
                    {
                        msg = string.Format("[车位={0}，车牌={1}]白名单导入失败", entity.ParkLotName, entity.LicensePlateNo);
                        Log.Error(msg);
                        if (parkLotWhiteListUpdated != null) parkLotWhiteListUpdated(this, new PLS_ParkLotWhiteListUpdatedEventArgs(entity, 2, msg));
                    }
                }
                catch (Exception ex)
                {
                    // An exception on one entry is logged with its exception and reported as
                    // status 2, and the loop moves on to the next entry.
                    msg = string.Format("[车位={0}，车牌={1}]白名单导入失败", entity.ParkLotName, entity.LicensePlateNo);
                    Log.Error(msg, ex);
                    if (parkLotWhiteListUpdated != null) parkLotWhiteListUpdated(this, new PLS_ParkLotWhiteListUpdatedEventArgs(entity, 2, msg));
                }
            }
        }

        public bool Delete(int autoID)
		{			
			return dal.Delete(autoID);
		}

        public bool UpdateDownloadStatus(int autoID, int downloadStatus)
        {
            return dal.UpdateDownloadStatus(autoID, downloadStatus);
        }

        public bool UpdateDownloadStatusByStatus(int status, int downloadStatus)
        {
            return dal.UpdateDownloadStatusByStatus(status, downloadStatus);
        }

        public bool UpdateDownloadStatusByDev(string devNo, int status, int downloadStatus)
        {
            return dal.UpdateDownloadStatusByDev(devNo, status, downloadStatus);
        }

		public TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModel(int autoID)
		{
			
			return dal.GetModel(autoID);
		}

        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModel(string parkLotNo)
        {
            return dal.GetModel(parkLotNo);
        }

        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList GetModelByParkLotName(string parkLotName)
        {            
            return dal.GetModelByParkLotName(parkLotName);
        }

		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList()
        {
            return dal.GetList();
        }

        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList(TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model)
        {
            int recordCount = 0;

            // The model is passed as the filter argument; page size int.MaxValue on page 1 returns
            // every match, and the count is dropped.
            return dal.GetList(int.MaxValue, 1, model, ref recordCount);
        }

		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList(int pageSize,int pageIndex,TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList model,ref int recordCount)
		{
            return dal.GetList(pageSize, pageIndex, model, ref recordCount);
		}

        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotWhiteList> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
        }

		#endregion        
    }
}
