/*
 * Data access contract for LED rows, with overloaded Exists, Add, Update, Delete and GetModel
 * calls and lists by node, map, area or park lot. The paged lists take Where and OrderBy text and
 * write a count back through ref RecordCount. GetListVM returns VM_LedInfo rows, not entities.
 */
using System;
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Entity;

namespace TordeNia.ParkLotSystem.Interface
{
    public interface IPLS_LedInfo
    {
        /// <summary>
        /// A call with two strings binds to the LedName/LedNo overload below, because that one
        /// needs no default filled in. To check by MapNo and LedName, the caller must pass the
        /// AutoID argument explicitly.
        /// </summary>
        bool Exists(string MapNo , string LedName, int AutoID = 0);
        bool Exists(string LedName, int AutoID = 0);
        bool Exists(string LedName = "", string LedNo = "");
        bool ExistsIP(string LedIP, int AutoID = 0);
        int Add(Entity.PLS_LedInfo model);
        /// <summary>
        /// Add and Update each have an overload that also takes an area entity.
        /// </summary>
        int Add(Entity.PLS_LedInfo model,PLS_AreaInfo modelArea);
        bool Update(Entity.PLS_LedInfo model);
        bool Update(Entity.PLS_LedInfo model,PLS_AreaInfo entityArea);
        /// <summary>
        /// Both names are optional and default to "", so a caller passes the one it matches by.
        /// </summary>
        bool UpdateByLedNoOrLedName(int arrowAspect, int arrowToLeft, string leftShow, string rightShow, string ledName = "", string ledNo = "");
        bool UpdateByLedNo(string ledno, int arrowAspect, int arrowColor, int arrowAction, int remain);
        bool Delete(int AutoID);
        bool Delete(string LedNo);
        Entity.PLS_LedInfo GetModel(int AutoID);
        /// <summary>
        /// With two strings this binds here, not to the NodeNo/NodePlace form, which needs an int
        /// second argument.
        /// </summary>
        Entity.PLS_LedInfo GetModel(string LedNo = "",string ledName = "");
        Entity.PLS_LedInfo GetModel(string NodeNo, int NodePlace);
        IList<Entity.PLS_LedInfo> GetList();
        IList<Entity.PLS_LedInfo> GetListByNodeNo(string NodeNo);
        IList<Entity.PLS_LedInfo> GetListByMapNo(string MapNo);
        IList<Entity.PLS_LedInfo> GetListByAreaNo(string AreaNo);
        IList<Entity.PLS_LedInfo> GetListByParkLotNo(string ParkLotNo);
        IList<Entity.PLS_LedInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
        IList<VM_LedInfo> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}

