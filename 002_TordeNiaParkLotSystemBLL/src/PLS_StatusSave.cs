/*
 * Business-layer pass-through for saved status records. Add, update, delete, single lookup by
 * AutoID and both list forms go straight to an IPLS_StatusSave data-access object created by the
 * factory, and its results are returned unchanged.
 */
using System;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.BLL
{
	/// <summary>
	/// PLS_StatusSave
	/// </summary>	
    public class PLS_StatusSave
    {
        public static PLS_StatusSave Instance()
        {
            // Each call builds a new wrapper with its own data-access object.
            return new PLS_StatusSave();
        }
        private readonly TordeNia.ParkLotSystem.Interface.IPLS_StatusSave dal = TordeNia.ParkLotSystem.Factory.DataAccess.CreatePLS_StatusSave();
        public PLS_StatusSave() { }
        #region  BasicMethod

        /// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(TordeNia.ParkLotSystem.Entity.PLS_StatusSave model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(TordeNia.ParkLotSystem.Entity.PLS_StatusSave model)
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
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public TordeNia.ParkLotSystem.Entity.PLS_StatusSave GetModel(Int32 AutoID)
		{
			return dal.GetModel(AutoID);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_StatusSave> GetList()
		{
			return dal.GetList();
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public IList<TordeNia.ParkLotSystem.Entity.PLS_StatusSave> GetList(Int32 PageSize, Int32 PageIndex, string Where, string OrderBy, ref Int32 RecordCount)
		{
			// RecordCount is passed by reference so the data layer can write the total back to the
			// caller.
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}

		#endregion  ExtensionMethod
    }
}
