/*
 * Data access contract for the admin password record. GetModel takes no key, and the interface
 * also has update and database-initialization calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_AdminPassword
    {
        bool Update(Entity.PLS_AdminPassword model);
        Entity.PLS_AdminPassword GetModel();
        bool DataBaseInit();
    }
}

