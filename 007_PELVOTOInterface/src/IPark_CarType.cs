using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// 接口层Park_CarType 的摘要说明。
	/// </summary>
	public interface IPark_CarType
	{
		#region  成员方法
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(string CarTypeName,int CarTypeID);


		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(Park_CarType model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		bool Update(Park_CarType model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(int CarTypeID);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        Park_CarType GetModel(int CarTypeID);
        /// <summary>
        /// 通过车型名称得到一个对象实体
        /// </summary>
        Park_CarType GetModel(string CarTypeName);

        #endregion  成员方法
        #region  绑定列表到GridView
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        IList<Park_CarType> GetList();

        /// <summary>
        /// 获得列表数据
        /// </summary>
        IList<Park_CarType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        #endregion  绑定列表到GridView
    }
}
