/*
 * Business-layer wrapper for workstations, keyed by workstation number. Every method forwards to
 * an IPark_WorkStation from DataAccess.CreatePark_WorkStation, and Instance() returns a new object
 * each time.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Park_WorkStation
    /// </summary>
	public class Park_WorkStation
	{
        public static Park_WorkStation Instance()
        {
            return new Park_WorkStation();
        }

        private readonly IPark_WorkStation dal = DataAccess.CreatePark_WorkStation();

        public Park_WorkStation()
		{}

		public bool Exists(string WorkStationNo)
		{
			return dal.Exists(WorkStationNo);
		}

		public void Add(Entity.Park_WorkStation model)
		{
			dal.Add(model);
		}

		public bool Update(Entity.Park_WorkStation model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// This overload takes only the workstation number, not a model. Which columns it changes
        /// is decided by the data layer.
        /// </summary>
        public bool Update(string workstationNo)
        {
            return dal.Update(workstationNo);
        }

		public bool Delete(string WorkStationNo)
		{
			return dal.Delete(WorkStationNo);
		}

		public Entity.Park_WorkStation GetModel(string WorkStationNo)
		{
			return dal.GetModel(WorkStationNo);
		}

		public IList<Entity.Park_WorkStation> GetList()
		{
			return dal.GetList();
		}

		public IList<Entity.Park_WorkStation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}
	}
}
