/*
 * Passes notice inserts, and the long each one returns, straight through to an IPub_MonNotice
 * data-access object from the factory.
 */
using System.Collections.Generic;
using System.Data;
using NORLALIX.Interface;
using NORLALIX.Factory;

namespace NORLALIX.BLL
{
	/// <summary>
	/// 业务逻辑类Pub_MonNotice
	/// </summary>
	public class Pub_MonNotice
	{
		/// <summary>
		/// Each call creates a new instance, so the factory is asked for a data-access object
		/// again.
		/// </summary>
		public static Pub_MonNotice Instance()
		{
			return new Pub_MonNotice();
		}

		private readonly IPub_MonNotice dal=DataAccess.GetDal<IPub_MonNotice>();
		public Pub_MonNotice()
		{}

		public long Add(int srcAddr, int type, string description)
		{
			return dal.Add(srcAddr, type, description);
		}
	}
}
