/*
 * Business-layer wrapper for car-localizer settings. Every method forwards to an
 * IPark_CarLocalizer from DataAccess.CreatePark_CarLocalizer, and Instance() makes a new object
 * each call.
 */
using System.Collections.Generic;
using PELVOTO.Interface;
using PELVOTO.Factory;
using PELVOTO.Entity;

namespace PELVOTO.BLL
{
    /// <summary>
    /// Park_CarLocalizer
    /// </summary>
	public class Park_CarLocalizer
	{
        public static Park_CarLocalizer Instance()
        {
            return new Park_CarLocalizer();
        }

        private readonly IPark_CarLocalizer dal = DataAccess.CreatePark_CarLocalizer();

        public Park_CarLocalizer()
		{}

		/// <summary>
		/// Exists, Delete and GetModel take no key, so the data layer alone decides which record
		/// they touch.
		/// </summary>
		public bool Exists()
		{
			return dal.Exists();
		}

		public void Add(Entity.Park_CarLocalizer model)
		{
			dal.Add(model);
		}

		public bool Update(Entity.Park_CarLocalizer model)
		{
			return dal.Update(model);
		}

		public bool Delete()
		{
			return dal.Delete();
		}

		public Entity.Park_CarLocalizer GetModel()
		{
			return dal.GetModel();
		}

		public IList<Entity.Park_CarLocalizer> GetList()
		{
			return dal.GetList();
		}

		public IList<Entity.Park_CarLocalizer> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
		{
			return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
		}
	}
}
