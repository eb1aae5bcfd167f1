/*
 * Business-layer wrapper for lookup data in the management database. It is built on a data-access
 * object from the Mngdb_DataAccess factory rather than DataAccess, and GetMaxId returns that
 * object's result unchanged.
 */
namespace MELTERIA.BLL.MngDb
{
	using MELTERIA.Entity;
	using MELTERIA.Factory;
	using MELTERIA.Interface.MngDb;
	

	///<summary>
	///Unit_LookupData
	///</summary>
	public partial class BLLUnit_LookupData
	{
		private readonly IMngDbUnit_LookupData dal = Mngdb_DataAccess.CreateUnit_LookupData();
		public BLLUnit_LookupData()
		{}
		#region  BasicMethod
		public static BLLUnit_LookupData Instance()
		{
			return new BLLUnit_LookupData();
		}

		/// <summary>
		/// Get Unit_LookupData
		/// </summary>		
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		#endregion
	}
}
