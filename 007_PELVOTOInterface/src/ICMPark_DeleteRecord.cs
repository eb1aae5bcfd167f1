using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
	/// <summary>
	/// CaldaFen_DeleteRecord 接口层
	/// </summary>
	public interface ICMPark_DeleteRecord
	{
		#region  Method
		/// <summary>
		/// 增加一条数据
		/// </summary>
		int Add(CaldaFen_DeleteRecord model);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		bool Delete(string plate);
		#endregion  Method

		#region  Method

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		IList<CaldaFen_DeleteRecord> GetList();

		#endregion  Method
	}
}
