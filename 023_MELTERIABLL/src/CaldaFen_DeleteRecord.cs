/*
 * Thin business-layer wrapper over the deletion-record data access: Add, Delete and GetList
 * forward unchanged to a dal object the factory builds per instance, and Instance() returns a
 * fresh object on each call. Delete is keyed by a plate value, and results and failures come
 * straight from the data layer.
 */
using System.Collections;
using System.Collections.Generic;
using MELTERIA.Interface;
using MELTERIA.Factory;
using MELTERIA.Entity;

namespace MELTERIA.BLL
{
	/// <summary>
	/// CaldaFen_DeleteRecord数据访问逻辑
	/// </summary>
	public class CaldaFen_DeleteRecord
	{
		    /// <summary>
        /// CaldaFen_DeleteRecord实例化
        /// </summary>
        /// <returns>CaldaFen_DeleteRecord实例化对象</returns>
        public static CaldaFen_DeleteRecord Instance()
        {
            return new CaldaFen_DeleteRecord();
        }
		#region 构造函数
		/// <summary>
		/// Created once per instance by the factory; it is the only state the class holds.
		/// </summary>
		private readonly ICMPark_DeleteRecord dal=DataAccess.CreateCaldaFen_DeleteRecord();
		/// <summary>
        /// 构造函数
        /// </summary>
        public CaldaFen_DeleteRecord()
        {}
		#endregion  

	/// <summary>
    /// 增加一条数据
    /// </summary>
    public int Add(MELTERIA.Entity.CaldaFen_DeleteRecord model)
    {
         return dal.Add(model);
    }

	/// <summary>
    /// 删除一条记录
    /// </summary>
    public bool Delete(string plate)
    {
         return dal.Delete(plate);
    }
	
	    /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <returns>记录</returns>
        public IList<MELTERIA.Entity.CaldaFen_DeleteRecord> GetList()
        {
            return dal.GetList();

        }
		
	}
}
