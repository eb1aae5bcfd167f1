/*
 * Defines data access for Park_TariffMSeg records by int id; unlike most of these contracts, Add
 * returns nothing and the list is filtered by strWhere without paging.
 */
using System.Collections.Generic;
using PELVOTO.Entity;
namespace PELVOTO.Interface
{
    public interface IPark_TariffMSeg
    {
        bool Exists(int id);
        bool Exists(int tariffID, int CarType, string AreaNo);
        void Add(Park_TariffMSeg model);
        bool Update(Park_TariffMSeg model);
        bool Delete(int id);
        Park_TariffMSeg GetModel(int id);
        IList<Park_TariffMSeg> GetList(string strWhere);
    }
}
