/*
 * Forwards licence-plate discount requests to a data object created by PELVOTO.Factory.DataAccess
 * and returns its results unchanged. Records are keyed by autoId, Add returns the data layer's
 * int, and lists are only available in pages.
 */
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    /// <summary>
    /// 车牌折扣配置表接口
    /// </summary>
    public class Park_LicensePlateDiscount
    {

        /// <summary>
        /// Returns a new instance on every call; no instance state is shared between them.
        /// </summary>
        public static Park_LicensePlateDiscount Instance()
        {
            return new Park_LicensePlateDiscount();
        }
        /// <summary>
        /// Bound at construction and never replaced, so each instance works with one data object
        /// for its whole lifetime.
        /// </summary>
        private readonly PELVOTO.Interface.IPark_LicensePlateDiscount dal = PELVOTO.Factory.DataAccess.CreatePark_LicensePlateDiscount();
        public Park_LicensePlateDiscount()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int autoId)
        {
            return dal.Exists(autoId);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PELVOTO.Entity.Park_LicensePlateDiscount model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PELVOTO.Entity.Park_LicensePlateDiscount model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int autoId)
        {

            return dal.Delete(autoId);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PELVOTO.Entity.Park_LicensePlateDiscount GetModel(int autoId)
        {

            return dal.GetModel(autoId);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_LicensePlateDiscount> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // OrderBy and Where pass through untouched, and the total record count comes back in
            // RecordCount by reference.
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

        #endregion
    }
}
