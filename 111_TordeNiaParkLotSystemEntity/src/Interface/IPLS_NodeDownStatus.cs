/*
 * Data access contract for node down status rows. Besides a whole-model Update, one overload takes
 * a node id, a status and an Operator that defaults to 0.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_NodeDownStatus
    {
        /// <summary>
        /// Exists takes a NodeID, while Delete and GetModel take an AutoID.
        /// </summary>
        bool Exists(int NodeID);
        int Add(Entity.PLS_NodeDownStatus model);
        bool Update(Entity.PLS_NodeDownStatus model);
        bool Update(int nodeid, int status,int Operator = 0);
        bool Delete(int AutoID);
        Entity.PLS_NodeDownStatus GetModel(int AutoID);
        IList<Entity.PLS_NodeDownStatus> GetList();
        IList<Entity.PLS_NodeDownStatus> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

