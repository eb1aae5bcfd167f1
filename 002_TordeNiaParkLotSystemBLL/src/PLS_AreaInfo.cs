/*
 * Business-layer wrapper for area records. Each public method forwards to an IPLS_AreaInfo
 * data-access object, which DataAccess.CreatePLS_AreaInfo supplies when the wrapper is built.
 * Instance() builds a new wrapper on every call instead of reusing one. Only GetList with a map
 * number adds logic of its own: it turns that number into a quoted filter for the paged query. The
 * other methods pass arguments and results through unchanged.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_AreaInfo
	/// </summary>	
    public class PLS_AreaInfo
    {
        public static PLS_AreaInfo Instance()
        {
            // A new wrapper, and so a new data-access object, is made per call, so instances share
            // no state.
            return new PLS_AreaInfo();
        }
        /// <summary>
        /// The factory sets this once at construction, and every method below goes through it.
        /// </summary>
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_AreaInfo dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_AreaInfo();
        public PLS_AreaInfo() { }
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string AreaName, string MapNo, Int32 AutoID = 0)
        {
            // AutoID defaults to 0 when omitted and is passed through unchanged along with the
            // name and map number.
            return dal.Exists(AreaName, MapNo, AutoID);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TordeNia.ParkLotSystem.Entity.PLS_AreaInfo model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_AreaInfo model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(Int32 AutoID)
        {
            return dal.Delete(AutoID);
        }

        public bool Delete(String AreaNo)
        {
            return dal.Delete(AreaNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_AreaInfo GetModel(Int32 AutoID)
        {

            return dal.GetModel(AutoID);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_AreaInfo GetModel(string AreaNo)
        {
            return dal.GetModel(AreaNo);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public TordeNia.ParkLotSystem.Entity.PLS_AreaInfo GetModelByLedNo(string LedNo)
        {
            return dal.GetModelByLedNo(LedNo);
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_AreaInfo> GetList(string MapNo = "")
        {
            // A null, empty or whitespace-only map number returns the unfiltered list.
            if (String.IsNullOrWhiteSpace(MapNo))
            {
                return dal.GetList();
            }
            else
            {
                Int32 records=0;
                // Each single quote is doubled so the value stays inside the quoted literal; for
                // example, A'1 becomes MapNo='A''1'. Only the first page of 10000 rows is
                // requested, and the count written to records is discarded.
                return dal.GetList(10000,1, string.Format(" MapNo='{0}' ", MapNo.Replace("'", "''")),"", ref records);
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_AreaInfo> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        /// <summary>
        /// 得到所有区域的剩余车位数
        /// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_AreaTotalRemainSpace> GetListTotalRemainSpace()
        {
            return dal.GetListTotalRemainSpace();
        }
        #endregion  ExtensionMethod
    }
}
