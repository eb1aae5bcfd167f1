// Data-access class PLS_ParkLotX (written for this build from the BLL's calls; table PLS_ParkLotInfo, with PLS_ProbeInfo).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using static TordeNia.ParkLotSystem.DAL.DalRows;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkLotX
    /// </summary>
    public class PLS_ParkLotX : IPLS_ParkLotX
    {
        /// <summary>
        /// Only these five columns are read, so Map leaves every other property of PLS_ParkLotX at
        /// its default.
        /// </summary>
        const string Cols = "select AutoID,ParkLotNo,AreaNo,ProbeNo,PlateNo from PLS_ParkLotInfo";
        /// <summary>
        /// Writes every simple property of the model except AutoID into PLS_ParkLotInfo, and writes
        /// the new identity back.
        /// </summary>
        public int Add(Entity.PLS_ParkLotX model) { return model.AutoID = Insert("PLS_ParkLotInfo", model, "AutoID"); }
        /// <summary>Adds the space and its probe in one transaction.</summary>
        public int AddAndProbe(Entity.PLS_ParkLotX model, Entity.PLS_ProbeInfo modelProbe)
        {
            // Both inserts share one connection and transaction. The probe row goes in first, then
            // the space with the probe's number. If either insert throws, the transaction is
            // disposed without Commit and neither row remains.
            using (SqlConnection conn = new SqlConnection(DbHelperSQL.connectionString))
            {
                conn.Open();
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    SqlCommand c1 = new SqlCommand("insert into PLS_ProbeInfo(ProbeNo,NodeNo,NodePlace) values (@ProbeNo,@NodeNo,@NodePlace)", conn, tx);
                    c1.Parameters.AddRange(new[] { P("@ProbeNo", modelProbe.ProbeNo), P("@NodeNo", modelProbe.NodeNo), P("@NodePlace", modelProbe.NodePlace) });
                    c1.ExecuteNonQuery();
                    SqlCommand c2 = new SqlCommand("insert into PLS_ParkLotInfo(ParkLotNo,AreaNo,ProbeNo,PlateNo) values (@ParkLotNo,@AreaNo,@ProbeNo,@PlateNo);select @@IDENTITY", conn, tx);
                    c2.Parameters.AddRange(new[] { P("@ParkLotNo", model.ParkLotNo), P("@AreaNo", model.AreaNo), P("@ProbeNo", modelProbe.ProbeNo), P("@PlateNo", model.PlateNo) });
                    // @@IDENTITY comes back from ExecuteScalar as a decimal and is converted to
                    // int.
                    model.AutoID = Convert.ToInt32(c2.ExecuteScalar());
                    tx.Commit();
                    return model.AutoID;
                }
            }
        }
        /// <summary>Updates the space; a ProbeNo given binds it to that probe instead of the model's.</summary>
        public bool Update(Entity.PLS_ParkLotX model, string ProbeNo = "")
        {
            // An empty or null ProbeNo keeps the model's own probe. A given one is also written
            // onto the caller's model.
            if (!string.IsNullOrEmpty(ProbeNo)) model.ProbeNo = ProbeNo;
            return DalRows.Update("PLS_ParkLotInfo", model, "AutoID");
        }
        public bool UpdateAreaNo(IList<Entity.PLS_ParkLotX> list)
        {
            // Each space is updated by its own statement with no transaction, so a failure partway
            // keeps the earlier changes. Spaces matching no row are passed over.
            foreach (Entity.PLS_ParkLotX m in list)
                DbHelperSQL.ExecuteSql("update PLS_ParkLotInfo set AreaNo=@AreaNo where ParkLotNo=@ParkLotNo", P("@AreaNo", m.AreaNo), P("@ParkLotNo", m.ParkLotNo));
            // True for any list, even an empty one or one whose spaces matched nothing.
            return true;
        }
        public bool Delete(int AutoID) { return DbHelperSQL.ExecuteSql("delete from PLS_ParkLotInfo where AutoID=@AutoID", P("@AutoID", AutoID)) > 0; }
        public Entity.PLS_ParkLotX GetModel(string ParkLotNo) { return First<Entity.PLS_ParkLotX>(Cols + " where ParkLotNo=@ParkLotNo", P("@ParkLotNo", ParkLotNo)); }
        public IList<Entity.PLS_ParkLotX> GetList() { return List<Entity.PLS_ParkLotX>(Cols); }
        /// <summary>The nodes that carry a probe bound to a space.</summary>
        public IList<Entity.PLS_NodeInfo> GetUsedNodeNO()
        {
            // Finds the nodes reached through a probe number that some space holds. A node with
            // several such probes still appears only once.
            return List<Entity.PLS_NodeInfo>("select * from PLS_NodeInfo where NodeNo in (select NodeNo from PLS_ProbeInfo where ProbeNo in (select ProbeNo from PLS_ParkLotInfo))");
        }
        public IList<Entity.PLS_ParkLotX> GetListByAreaNo(string AreaNo) { return List<Entity.PLS_ParkLotX>(Cols + " where AreaNo=@AreaNo", P("@AreaNo", AreaNo)); }
        public IList<Entity.PLS_ParkLotX> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Pages PLS_ParkLotInfo with all columns and maps them onto PLS_ParkLotX by name.
            return Page<Entity.PLS_ParkLotX>("PLS_ParkLotInfo", "AutoID", PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
    }
}
