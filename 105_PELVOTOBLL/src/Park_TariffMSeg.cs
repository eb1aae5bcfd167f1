/*
 * Forwards tariff area-segment operations to the data object from the factory and returns each
 * result unchanged. Add returns nothing, and lists are filtered by a caller-supplied where string
 * with no paging.
 */
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 计费规则区域表接口
	/// </summary>
	public class Park_TariffMSeg
	{

		public static Park_TariffMSeg Instance()
		{
			return new Park_TariffMSeg();
		}
		private readonly PELVOTO.Interface.IPark_TariffMSeg dal=PELVOTO.Factory.DataAccess.CreatePark_TariffMSeg();
		public Park_TariffMSeg()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			return dal.Exists(id);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int tariffID, int CarType, string AreaNo)
        {
            // A second existence check, keyed on tariffID, CarType and AreaNo together instead of
            // the single id.
            return dal.Exists(tariffID, CarType, AreaNo);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_TariffMSeg model)
		{
              dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_TariffMSeg model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			return dal.Delete(id);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_TariffMSeg GetModel(int id)
		{
			
			return dal.GetModel(id);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public IList<PELVOTO.Entity.Park_TariffMSeg> GetList(string where)
		{
			// The where string is passed as given; this method adds no ordering or paging.
			return dal.GetList(where);
		} 
		#endregion
	}
}
