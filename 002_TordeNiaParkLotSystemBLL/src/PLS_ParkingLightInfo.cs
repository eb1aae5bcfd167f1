/*
 * Business-layer access to parking light records, keyed by parking light number string. Most
 * methods forward to a data-access object from the DataAccess factory. Delete first uses
 * PLS_ParkLotDetectionDev to clear the light's number from any detection device that refers to it,
 * then removes the light. The constructor is private, so objects come only from Instance(), which
 * builds a new one per call.
 */
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_ParkingLightInfo {
        public static PLS_ParkingLightInfo Instance() { return new PLS_ParkingLightInfo(); }
        private readonly IPLS_ParkingLightInfo dal = DataAccess.CreatePLS_ParkingLightInfo();
        private PLS_ParkingLightInfo() { }
		
		#region  成员方法
        public bool Exists(string mapNo, string parkingLightName, int autoID = 0)
		{
            return dal.Exists(mapNo, parkingLightName, autoID);
		}
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo model)
        {
            return dal.Add(model);
        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo model)
        {
            return dal.Update(model);
        }
        public bool UpdateLightStatus(int autoID, int status, DateTime updateTime)
        {
            return dal.UpdateLightStatus(autoID, status, updateTime);
            
        }
        public bool UpdateLightStatus(string parkingLightNo, int status, DateTime updateTime) {
            return dal.UpdateLightStatus(parkingLightNo, status, updateTime);
        }
        public bool Delete(string parkingLightNo)
		{
            // Device cleanup runs only when the light exists; the final delete runs either way.
            TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo model = GetModel(parkingLightNo);
            if (model != null) {
                int recordCount = 0;
                // Finds every device whose ParkLotNo1 or ParkLotNo2 equals the light number, with
                // quotes doubled, on one page. recordCount, not list.Count, decides whether the
                // loop runs.
                IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> list = PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, string.Format("where ParkLotNo1='{0}' or ParkLotNo2='{0}' ", (parkingLightNo ?? "").Replace("'", "''")), "", ref recordCount);
                // Any exception during cleanup is swallowed, so devices after the failing one stay
                // unchanged and the light is still deleted below.
                try
                {
                    if (recordCount > 0)
                    {
                        // Each matching slot is set to "" and the device is saved. Example:
                        // deleting "L5" from a device with ParkLotNo1 "L5" and ParkLotNo2 "L7"
                        // saves ParkLotNo1 "" and ParkLotNo2 "L7".
                        foreach (TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev modeldev in list)
                        {
                            if (modeldev.ParkLotNo1 == parkingLightNo)
                            {
                                modeldev.ParkLotNo1 = string.Empty;
                            }
                            if (modeldev.ParkLotNo2 == parkingLightNo)
                            {
                                modeldev.ParkLotNo2 = string.Empty;
                            }
                            PLS_ParkLotDetectionDev.Instance().Update(modeldev);
                        }
                    }
                }
                catch
                {

                }
            }
            // Returns the data layer's result whatever happened during cleanup.
            return dal.Delete(parkingLightNo);
		}
        public TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo GetModel(string parkingLightNo)
		{			
			return dal.GetModel(parkingLightNo);
		}
        public TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo GetLastModel(string mapNo)
        {
            return dal.GetLastModel(mapNo);
        }

        /// <summary>
        /// Lookups by probe number and by parking-space number each return one light model.
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo GetModelByProbeNo(string probeNo)
        {
            return dal.GetModelByProbeNo(probeNo);
        }

        public TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo GetModelByParkLotNo(string parkLotNo)
        {
            return dal.GetModelByParkLotNo(parkLotNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetList()
        {
            return dal.GetList();
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetListByMapNo(string mapNo) {
            return dal.GetListByMapNo(mapNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetListByMapNoAndAreaNo(string mapNo, string areaNo)
        {
            return dal.GetListByMapNoAndAreaNo(mapNo, areaNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetListByAreaNo(string areaNo)
        {
            return dal.GetListByAreaNo(areaNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetListByMapNoAndNodeNo(string mapNo, string nodeNo)
        {
            return dal.GetListByMapNoAndNodeNo(mapNo,nodeNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetListByMapNoAndProbeNo(string mapNo, string probeNo)
        {
            return dal.GetListByMapNoAndProbeNo(mapNo, probeNo);
        }
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetListByMapNoAndKey(string mapNo, string key) {
            return dal.GetListByMapNoAndKey(mapNo, key);
        }

		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkingLightInfo> GetList(int pageSize,int pageIndex,string where,string orderBy,ref int recordCount)
		{
            return dal.GetList(pageSize, pageIndex, where, orderBy, ref recordCount);
		}
		#endregion
        
    }
}
