/*
 * Business-layer wrapper for device records. Each method passes its arguments unchanged to a
 * data-access object from the factory and returns that object's result, with no checks or changes
 * of its own.
 */
using System.Collections.Generic;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Entity;
namespace MELTERIA.BLL
{
    public class Pub_DeviceInfo
    {
        /// <summary>
        /// Returns a new instance on every call, so each caller also gets its own data-access
        /// object from the factory.
        /// </summary>
        public static Pub_DeviceInfo Instance()
        {
            return new Pub_DeviceInfo();
        }
        private readonly IPub_DeviceInfo dal = DataAccess.CreatePub_DeviceInfo();
        public Pub_DeviceInfo()
        { }
        public bool Exists()
        {
            return dal.Exists();
        }
        public int Add(MELTERIA.Entity.Pub_DeviceInfo model)
        {
           return dal.Add(model);
        }

        public bool Update(MELTERIA.Entity.Pub_DeviceInfo model)
        {
            return dal.Update(model);
        }

        public bool Delete(int DeviceID)
        { 
            return dal.Delete(DeviceID);
        }

        public MELTERIA.Entity.Pub_DeviceInfo GetModel(int DeviceID)
        {
            return dal.GetModel(DeviceID);
        }

        public IList<MELTERIA.Entity.Pub_DeviceInfo> GetList()
        {
            return dal.GetList();
        }
        /// <summary>
        /// RecordCount is passed by reference so the data layer can write back the total number of
        /// matches along with the requested page.
        /// </summary>
        public IList<MELTERIA.Entity.Pub_DeviceInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }

    }
}
