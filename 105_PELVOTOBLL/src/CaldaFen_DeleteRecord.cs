/*
 * Business-layer pass-through for delete-record entities. Each public method hands its arguments
 * unchanged to an ICMPark_DeleteRecord from DataAccess.CreateCaldaFen_DeleteRecord and returns its
 * result. Instance() returns a new object each time, so callers share no state.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    /// <summary>
    /// CaldaFen_DeleteRecord
    /// </summary>
	public class CaldaFen_DeleteRecord
	{
        public static CaldaFen_DeleteRecord Instance()
        {
            return new CaldaFen_DeleteRecord();
        }

        private readonly ICMPark_DeleteRecord dal = DataAccess.CreateCaldaFen_DeleteRecord();

        public CaldaFen_DeleteRecord()
		{}

        public int Add(Entity.CaldaFen_DeleteRecord model)
		{
			return dal.Add(model);
		}

        public bool Delete(string plate)
        {
            return dal.Delete(plate);
        }

		public IList<Entity.CaldaFen_DeleteRecord> GetList()
		{
			return dal.GetList();
		}
    }
}
