/*
 * Business-layer access to the group–parking-space status table, keyed by group number and
 * parking-space number. Each method forwards to a data-access object from the DataAccess factory
 * and returns its bool or int result unchanged. Only the GetList overload with a group number adds
 * logic, turning a non-blank group number into a quoted filter and a paged read. Updates range
 * from whole-model ones to targeted ones for video results, park-in data and the bound parking
 * space.
 */
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    /// <summary>
    /// 组-车位-字典
    /// </summary>
    public class PLS_ParkLotGroupStatus {
        public static PLS_ParkLotGroupStatus Instance() { return new PLS_ParkLotGroupStatus(); }
        /// <summary>
        /// Obtained from the factory when the object is built; Instance() returns a new object each
        /// time, so callers share nothing.
        /// </summary>
        private readonly IPLS_ParkLotGroupStatus dal = DataAccess.CreatePLS_ParkLotGroupStatus();
    	public 	PLS_ParkLotGroupStatus() { }
		
		#region  成员方法
        /// <summary>
        /// 是否存在相同组同车位的车位信息
        /// </summary>
        /// <param name="groupNo"></param>
        /// <param name="parkLotNo"></param>
        /// <param name="AutoID"></param>
        /// <returns></returns>
        public bool Exists(string groupNo, string parkLotNo, int AutoID = 0)
		{
            return dal.Exists(groupNo, parkLotNo, AutoID);
		}

        public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus model)
        {
            return dal.Add(model);
        }
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新组-车位状态表，只做更新操作，不做插入操作
        /// </summary>
        /// <param name="model">车位状态model</param>
        /// <param name="controlDeviceByPartner">是否为控制车位灯-通过合作方控制</param>
        /// <returns></returns>
        public int UpdateForVideo(TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus model, bool controlDeviceByPartner)
        {
            return dal.UpdateForVideo(model, controlDeviceByPartner);
        }
        /// <summary>
        /// 在车位停车时入数据库后，刷新车位信息（车牌号，图片，入库时间）
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <param name="groupNo"></param>
        /// <param name="imgPath"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool UpdateCarPlaceParkIndata(string licensePlate, string groupNo, string imgPath, string inDate)
        {
            return dal.UpdateCarPlaceParkIndata(licensePlate, groupNo, imgPath, inDate);
        }
        /// <summary>
        /// 修改组车位绑定车位
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="parkLotNo">需要修改的车位号</param>
        /// <returns></returns>
        public bool UpdateParkLot(int autoID, string parkLotNo) {
            return dal.UpdateParkLot(autoID, parkLotNo);
        }
        /// <summary>
        /// Both the group number and the parking-space number are passed, and the int comes back
        /// from the data layer unchanged.
        /// </summary>
        public int DeleteByParkLotNo(string groupNo, string parkLotNo) {
            return dal.DeleteByParkLotNo(groupNo, parkLotNo);
        }
        /// <summary>
        /// 根据车牌号删除车位状态
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="outImgDataPath"></param>
        public int DeleteByPlateNo(string plateNo, string outImgDataPath) {
            return dal.DeleteByPlateNo(plateNo, outImgDataPath);
        }
        /// <summary>
        /// 删除数据前X条
        /// </summary>
        public int DeleteOutData() {
            return dal.DeleteOutData();
        }
        public bool Delete(int autoID)
		{			
			return dal.Delete(autoID);
		}

        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus GetModel(int autoID)
		{
			
			return dal.GetModel(autoID);
		}

        /// <summary>
        /// This overload looks up by parking-space number string, unlike the numeric-id GetModel
        /// above.
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus GetModel(string parkLotNo) {
            return dal.GetModel(parkLotNo);
        }

        /// <summary>
        /// A null, empty or whitespace groupNo reads every row through the unpaged call. Otherwise
        /// the value, with single quotes doubled, becomes the condition groupNo='...' for page 1 of
        /// size 10000 with no ordering. A group with more than 10000 rows stops at that count, and
        /// the total written to recordCount is dropped.
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus> GetList(string groupNo="")
        {
            if (string.IsNullOrWhiteSpace(groupNo))
            {
                return dal.GetList();
            }
            else {
                int recordCount = 0;
                return dal.GetList(10000,1, string.Format(" groupNo='{0}' ", groupNo.Replace("'", "''")), "", ref recordCount);
            }            
        }

        /// <summary>
        /// 获取组内未绑定的车位列表
        /// </summary>
        /// <param name="groupNo"></param>
        /// <param name="parkLotNo"></param>
        /// <returns></returns>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus> GetUnbindParkLotList(string groupNo,string parkLotNo) {
            return dal.GetUnbindParkLotList(groupNo,parkLotNo);
        }

		/// <summary>
		/// Paged read with a raw where and order-by, both passed to the data layer as given.
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotGroupStatus> GetList(int pageSize,int pageIndex,string where,string orderBy,ref int recordCount)
		{
			return dal.GetList(pageSize,pageIndex,where,orderBy,ref recordCount);
		}
		#endregion
        
    }
}
