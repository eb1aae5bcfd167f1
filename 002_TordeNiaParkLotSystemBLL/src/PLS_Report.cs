/*
 * Passes report operations to an IPLS_Report object from the factory. These are add, update,
 * delete, fetch by AutoID, clearing by a day count, and queries by map, date range, area, licence
 * plate or parking lot name. Queries return PLS_Report rows, PLS_ReportIn rows for in-records, or
 * VW_PLS_ReportLog rows for the paged view list. This class adds no logic of its own.
 */
using System;
using System.Collections.Generic;

using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Interface;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// 业务逻辑类PLS_Report 的摘要说明。
	/// </summary>
    public  class PLS_Report
    {
        /// <summary>
        /// Returns a new object, with its own data-access object, on every call.
        /// </summary>
        public static PLS_Report Instance()
        {
            return new PLS_Report();
        }

        /// <summary>
        /// Created once per object by the field initializer and used by every method.
        /// </summary>
        readonly IPLS_Report dal = DataAccess.CreatePLS_Report();

        #region  BasicMethod

        /// <summary>
        /// 构造函数
        /// </summary>
        public PLS_Report()
		{
		}
        
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_Report model)
        {
            return dal.Add(model);
        }


        /// <summary>
        /// 清除几天数据
        /// </summary>
        public bool Clear(int Day)
        {
            // Passes the day count through unchanged; the DAL decides which rows are removed.
            return dal.Clear(Day);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_Report model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int AutoID)
        {
            
			return dal.Delete(AutoID);
        }
      

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_Report GetModel(int AutoID)
        {
            
	        return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList(string mapno,DateTime bdate,DateTime edate,string areano)
        {
            // Passes the map, date range and area through as given; bdate and edate are not
            // compared here.
            return dal.GetList(mapno, bdate, edate, areano);
        }
        /// <summary>
        /// 根据进出场时间查询
        /// </summary>
        /// <param name="mapno"></param>
        /// <param name="bdate"></param>
        /// <param name="edate"></param>
        /// <param name="areano"></param>
        /// <param name="parklotname"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetListByInDateAndOutDate(string mapno, DateTime bdate, DateTime edate, string areano, string parklotname)
        {
            // Also takes a parking lot name, which the date-only overloads do not.
            return dal.GetListByInDateAndOutDate(mapno, bdate, edate, areano, parklotname);
        }

        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetListByIndate(string mapno, DateTime bdate, DateTime edate, string areano)
        {
            // Has the same parameters as GetList(mapno, bdate, edate, areano) but calls the DAL's
            // in-date query instead.
            return dal.GetListByIndate(mapno, bdate, edate, areano);
        }

        public System.Collections.Generic.IList<PLS_ReportIn> GetListIn(string MapNo)
        {
            // Returns PLS_ReportIn rows rather than PLS_Report rows.
            return dal.GetListIn(MapNo);
        }
        /// <summary>
        /// 根据车牌号查询记录
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<PLS_ReportIn> GetListInByLicensePlateNo(string LicensePlateNo)
        {
            // Passes the plate number to the DAL as given, with no trimming or case change.
            return dal.GetListInByLicensePlateNo(LicensePlateNo);
        }
        /// <summary>
        /// 根据车位号查询记录
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<PLS_ReportIn> GetListInByParkLotName(string map,string ParkLotName)
        {
            // Takes the map first and the parking lot name second, the same order as the DAL call.
            return dal.GetListInByParkLotName(map, ParkLotName);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public System.Collections.Generic.IList<TordeNia.ParkLotSystem.Entity.PLS_Report> GetList(int PageSize, int PageIndex, string Where, string OrderBy,ref int RecordCount)
        {
            // The DAL writes the total back through RecordCount.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        public System.Collections.Generic.IList<VW_PLS_ReportLog> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Uses the same paging parameters as GetList but reads VW_PLS_ReportLog view rows,
            // with RecordCount written back by the DAL.
            return dal.GetListVW(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion  BasicMethod
    }
}
