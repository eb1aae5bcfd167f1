/*
 * Holds a management-database data-access object for lookup details, created by the
 * Mngdb_DataAccess factory; Instance returns a new object on each call.
 */
namespace MELTERIA.BLL.MngDb
{
	using MELTERIA.Entity;
	using MELTERIA.Factory;
	using MELTERIA.Interface.MngDb;
	

	///<summary>
	///Unit_LookupDetail
	///</summary>
	public partial class BLLUnit_LookupDetail
	{
		private readonly IMngDbUnit_LookupDetail dal = Mngdb_DataAccess.CreateUnit_LookupDetail();
		public BLLUnit_LookupDetail()
		{}
		#region  BasicMethod
		public static BLLUnit_LookupDetail Instance()
		{
			return new BLLUnit_LookupDetail();
		}
		#endregion
	}
}
