// Data-access class PLS_NodeInfo (written for this build from the BLL's calls; table PLS_NodeInfo).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using static TordeNia.ParkLotSystem.DAL.DalRows;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_NodeInfo
    /// </summary>
    public class PLS_NodeInfo : IPLS_NodeInfo
    {
        public bool ExistsNodeName(string NodeName, int AutoID = 0)
        {
            // Passing the edited node's AutoID keeps it from matching itself. The default 0 checks
            // all nodes with a nonzero AutoID.
            return DbHelperSQL.Exists("select count(1) from PLS_NodeInfo where NodeName=@NodeName and AutoID<>@AutoID", P("@NodeName", NodeName), P("@AutoID", AutoID));
        }
        public bool ExistsNodeIP(string NodeIP, string SwitchNo, int AutoID = 0)
        {
            // An IP counts as taken only on the same switch, so the same IP may sit under another
            // switch.
            return DbHelperSQL.Exists("select count(1) from PLS_NodeInfo where NodeIP=@NodeIP and SwitchNo=@SwitchNo and AutoID<>@AutoID", P("@NodeIP", NodeIP), P("@SwitchNo", SwitchNo), P("@AutoID", AutoID));
        }
        /// <summary>
        /// The new identity is stored on the model as well as returned.
        /// </summary>
        public int Add(Entity.PLS_NodeInfo model) { return model.AutoID = Insert("PLS_NodeInfo", model, "AutoID"); }
        public bool Update(Entity.PLS_NodeInfo model) { return DalRows.Update("PLS_NodeInfo", model, "AutoID"); }
        public bool Delete(int AutoID) { return DbHelperSQL.ExecuteSql("delete from PLS_NodeInfo where AutoID=@AutoID", P("@AutoID", AutoID)) > 0; }
        /// <summary>
        /// Deletes by node number, removing every row that carries it.
        /// </summary>
        public bool Delete(string NodeNo) { return DbHelperSQL.ExecuteSql("delete from PLS_NodeInfo where NodeNo=@NodeNo", P("@NodeNo", NodeNo)) > 0; }
        public Entity.PLS_NodeInfo GetModel(int AutoID) { return First<Entity.PLS_NodeInfo>("select * from PLS_NodeInfo where AutoID=@AutoID", P("@AutoID", AutoID)); }
        /// <summary>The node whose number or IP is the key.</summary>
        public Entity.PLS_NodeInfo GetModel(string SearhKey)
        {
            // One parameter is matched against both columns. When one node's number and another
            // node's IP both equal the key, the first row returned wins.
            return First<Entity.PLS_NodeInfo>("select * from PLS_NodeInfo where NodeNo=@Key or NodeIP=@Key", P("@Key", SearhKey));
        }
        public Entity.PLS_NodeInfo GetModel(string SwitchNo, string NodeName)
        {
            // Looks up a node by name within one switch; null when none matches.
            return First<Entity.PLS_NodeInfo>("select * from PLS_NodeInfo where SwitchNo=@SwitchNo and NodeName=@NodeName", P("@SwitchNo", SwitchNo), P("@NodeName", NodeName));
        }
        public IList<Entity.PLS_NodeInfo> GetList() { return List<Entity.PLS_NodeInfo>("select * from PLS_NodeInfo"); }
        public IList<Entity.PLS_NodeInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return Page<Entity.PLS_NodeInfo>("PLS_NodeInfo", "AutoID", PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        public IList<VW_NodeInfo> GetListVM(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Pages the VW_NodeInfo view instead of the table and fills VW_NodeInfo entities by
            // column name, keyed on AutoID.
            return Page<VW_NodeInfo>("VW_NodeInfo", "AutoID", PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
    }
}
