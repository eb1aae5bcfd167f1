/*
 * Thin layer over the factory-made data object for charge-period segment rows. Every method passes
 * its arguments through and returns what the data layer returns, with no checks or state of its
 * own.
 */
using System.Collections.Generic;
using System.Collections;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
	/// <summary>
	/// 收费时段第二时段明细接口
	/// </summary>
	public class Park_ChargePeriodSeg
	{

		public static Park_ChargePeriodSeg Instance()
		{
			return new Park_ChargePeriodSeg();
		}
		private readonly PELVOTO.Interface.IPark_ChargePeriodSeg dal=PELVOTO.Factory.DataAccess.CreatePark_ChargePeriodSeg();
		public Park_ChargePeriodSeg()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int AutoID)
		{
			return dal.Exists(AutoID);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PELVOTO.Entity.Park_ChargePeriodSeg model)
		{
              dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PELVOTO.Entity.Park_ChargePeriodSeg model)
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
        /// Forwards flag and tariffID in that order; the data layer decides what the flag values
        /// mean.
        /// </summary>
        public bool UpdateTempFlag(int flag, int tariffID)
        {
            return dal.UpdateTempFlag(flag, tariffID);
        }
         /// <summary>
         /// Keyed by TariffID rather than by the AutoID that Delete uses; the data layer decides
         /// which rows match.
         /// </summary>
         public bool DelPerByTariff(int TariffID)
        {
            
            return dal.DelPerByTariff(TariffID);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PELVOTO.Entity.Park_ChargePeriodSeg GetModel(int AutoID)
		{
			
			return dal.GetModel(AutoID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public IList<PELVOTO.Entity.Park_ChargePeriodSeg> GetList(string where)
		{
			// The where text reaches the data layer as given, and no paging or sorting is added
			// here.
			return dal.GetList(where);
		} 
		#endregion
	}
}
