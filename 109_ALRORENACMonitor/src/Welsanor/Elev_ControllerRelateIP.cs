// Written for the build: the business class over the controller-to-partner-IP table (its DAL and entity stand in 043/096, this class nowhere).
using System.Collections.Generic;
using ALROREN.AC.Factory;
using ALROREN.AC.Interface;

namespace ALROREN.AC.BLL
{
    public class Elev_ControllerRelateIP
    {
        public static Elev_ControllerRelateIP Instance()
        {
            return new Elev_ControllerRelateIP();
        }

        private readonly IElev_ControllerRelateIP dal = DataAccess.CreateElev_ControllerRelateIP();

        public IList<Entity.Elev_ControllerRelateIP> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return dal.GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
    }
}
