/*
 * Declares an update of one PLS_ParkLotStatus_Dev model and a listing of all of them.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_ParkLotStatus_Dev
    {
        bool Update(TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev model);
        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus_Dev> GetList();
    }
}

