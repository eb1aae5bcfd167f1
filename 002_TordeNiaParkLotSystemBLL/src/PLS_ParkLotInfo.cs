/*
 * Business layer for parking lots, forwarding lookups and lists to an IPLS_ParkLotInfo data-access
 * object. Delete is the one method with its own workflow. Before removing the lot row, it clears
 * the lot number from detection devices, deletes detection device items for the lot and deletes
 * the lot's probe, using the PLS_ParkLotDetectionDev, PLS_ParkLotDetectionDevItem and
 * PLS_ProbeInfo business classes. GetListByMapNoAndNoProbe builds its own filter for lots without
 * a probe, optionally also keeping lots on one named probe.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_ParkLotInfo
	/// </summary>	
    public class PLS_ParkLotInfo
    {
        public static PLS_ParkLotInfo Instance()
        {
            return new PLS_ParkLotInfo();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_ParkLotInfo dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_ParkLotInfo();
        public PLS_ParkLotInfo() { }
        #region  BasicMethod
   
		/// <summary>
		/// 是否存在该记录
		/// </summary>
        public bool Exists(string MapNo, string ParkLotName, Int32 AutoID = 0)
        {
            // AutoID defaults to 0 and is passed through along with the map number and lot name.
            return dal.Exists(MapNo, ParkLotName, AutoID);
        }


        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string ParkLotNo)
		{
            // The lot is loaded first so its ProbeNo is known. If no lot is found, the clean-up is
            // skipped and only the final delete runs.
            TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo m = GetModel(ParkLotNo);
            if (m != null)
            {
                Int32 records = 0;
                // Matches devices whose first or second lot slot holds this number, with quotes
                // doubled and a null number treated as empty. int.MaxValue asks for all of them in
                // one page.
                IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> list = PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, string.Format("where ParkLotNo1='{0}' or ParkLotNo2='{0}' ", (ParkLotNo ?? "").Replace("'", "''")), "", ref records);
                try
                {
                    // records, written by the query, guards the loop. Each device has only the
                    // matching slot blanked, so a device tied to lots P1 and P2 keeps P2 when P1
                    // is deleted. Any exception inside the loop is caught and ignored, and the
                    // delete carries on.
                    if (records > 0)
                        foreach (var parkLotDetectionDev in list)
                        {
                            if (parkLotDetectionDev.ParkLotNo1 == ParkLotNo)
                                parkLotDetectionDev.ParkLotNo1 = string.Empty;
                            if (parkLotDetectionDev.ParkLotNo2 == ParkLotNo)
                                parkLotDetectionDev.ParkLotNo2 = string.Empty;
                            PLS_ParkLotDetectionDev.Instance().Update(parkLotDetectionDev);
                        }
                }
                catch { }

                // An item entity with only ParkLotNo set is passed as the delete criterion.
                TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDevItem m0 = new Entity.PLS_ParkLotDetectionDevItem();
                m0.ParkLotNo = ParkLotNo;
                PLS_ParkLotDetectionDevItem.Instance().Delete(m0);

                // The lot's probe is removed using the ProbeNo read at the start.
                PLS_ProbeInfo.Instance().Delete(m.ProbeNo);
            }
			// This runs whether or not the lot was found, and the return value reflects this
			// delete alone, not the clean-up steps.
			return dal.Delete(ParkLotNo);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo GetModel(string ParkLotNo)
		{

            return dal.GetModel(ParkLotNo);
		}

        /// <summary>
        /// 通过车位名称得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo GetModelByName(string parkLotName)
        {
            return dal.GetModelByName(parkLotName);
        }

        /// <summary>
        /// 得到最后一个创建的车位
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo GetLastModel(string MapNo)
        {
            return dal.GetLastModel(MapNo);
        }

        /// <summary>
        /// 通过探测器编号得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo GetModelByProbeNo(string ProbeNo)
        {
            return dal.GetModelByProbeNo(ProbeNo);
        }


		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 通过地图编号获得数据列表
		/// </summary>
		public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNo(string MapNo)
		{
			return dal.GetListByMapNo(MapNo);
		}

        /// <summary>
        /// 通过地图编号获得未分配车位列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNoAndNoProbe(string MapNo, string ProbeNo)
        {
            Int32 records = 0;
            // The filter is built in pieces, and the closing parenthesis is added last so the
            // optional probe clause lands inside it.
            string where = string.Format(" MapNo='{0}' and (ProbeNo=''", (MapNo ?? "").Replace("'", "''"));
            // For example, MapNo M1 with ProbeNo P7 gives MapNo='M1' and (ProbeNo='' or
            // ProbeNo='P7'), which keeps lots that are free or already on P7. A blank ProbeNo
            // leaves just (ProbeNo='').
            if (!String.IsNullOrWhiteSpace(ProbeNo))
            {
                where += string.Format(" or ProbeNo='{0}'", ProbeNo.Replace("'", "''"));
            }
            where += ")";
            // Only the first page of 10000 rows is requested, and the count is discarded.
            return dal.GetList(10000, 1, where, "", ref records);
        }

        /// <summary>
        /// 通过地图编号和区域编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNoAndAreaNo(string MapNo,string AreaNo)
        {
            return dal.GetListByMapNoAndAreaNo(MapNo, AreaNo);
        }

        /// <summary>
        /// 通过地图编号、区域编号、车位组编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNoAndAreaNoAndGroupNo(string mapno, string areano, string groupno)
        {
            return dal.GetListByMapNoAndAreaNoAndGroupNo(mapno, areano, groupno);
        }

        /// <summary>
        /// 通过区域编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByAreaNo(string AreaNo)
        {
            return dal.GetListByAreaNo(AreaNo);
        }

        /// <summary>
        /// 通过显示屏编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByLedNo(string LedNo)
        {
            return dal.GetListByLedNo(LedNo);
        }

        /// <summary>
        /// 通过车位灯编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByParingLightNo(string parkingLightNo)
        {
            return dal.GetListByParingLightNo(parkingLightNo);
        }

        /// <summary>
        /// 通过地图编号和停车诱导显示屏编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNoAndNodeNo(string MapNo, string NodeNo)
        {
            return dal.GetListByMapNoAndNodeNo(MapNo, NodeNo);
        }

        /// <summary>
        /// 通过地图编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNoForVideo(string MapNo)
        {
            return dal.GetListByMapNoForVideo(MapNo);
        }

        /// <summary>
        /// 通过停车诱导显示屏编号获得未使用数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListNoUsedByNodeNo(string NodeNo)
        {
            return dal.GetListNoUsedByNodeNo(NodeNo);
        }

        /// <summary>
        /// 通过地图编号和探测器编号获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNoAndProbeNo(string MapNo, string ProbeNo)
        {
            return dal.GetListByMapNoAndProbeNo(MapNo, ProbeNo);
        }

        /// <summary>
        /// 通过地图编号和关键字获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetListByMapNoAndKey(string MapNo, string Key)
        {
            return dal.GetListByMapNoAndKey(MapNo, Key);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 得到车位名称列表
        /// </summary>
        public IList<String> GetParkLotNameList()
        {
            return dal.GetParkLotNameList();
        }


        /// <summary>
        /// 得到车位名称列表
        /// </summary>
        public IList<String> GetParkLotNameList(int pageSize, int pageIndex, string where, ref Int32 recordCount)
        {
            // Results are always ordered by ParkLotName; callers control only paging and the where
            // text.
            return dal.GetParkLotNameList(pageSize,pageIndex,where, "order by ParkLotName", ref recordCount);
        }
        #endregion  ExtensionMethod
    }
}
