// Data-access class PLS_ParkLotInfo (written for this build from the BLL's calls; table PLS_ParkLotInfo).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using static TordeNia.ParkLotSystem.DAL.DalRows;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkLotInfo
    /// </summary>
    public class PLS_ParkLotInfo : IPLS_ParkLotInfo
    {
        /// <summary>
        /// Every lookup in this class builds on this query, so each one returns full rows.
        /// </summary>
        const string Sel = "select * from PLS_ParkLotInfo";
        /// <summary>
        /// Appends the caller's text after " where ", so that text may carry trailing clauses too,
        /// as the "order by AutoID desc" of GetLastModel does. Every match is loaded and mapped
        /// even when only the first is used.
        /// </summary>
        static IList<Entity.PLS_ParkLotInfo> Rows(string where, params SqlParameter[] p) { return List<Entity.PLS_ParkLotInfo>(Sel + " where " + where, p); }

        public bool Exists(string MapNo, string ParkLotName, int AutoID = 0)
        {
            // Space names must be unique per map. The passed AutoID excludes the row being edited,
            // and the default 0 checks all rows with a nonzero AutoID.
            return DbHelperSQL.Exists("select count(1) from PLS_ParkLotInfo where MapNo=@MapNo and ParkLotName=@ParkLotName and AutoID<>@AutoID", P("@MapNo", MapNo), P("@ParkLotName", ParkLotName), P("@AutoID", AutoID));
        }
        /// <summary>
        /// The new identity is written onto the model and returned.
        /// </summary>
        public int Add(Entity.PLS_ParkLotInfo model) { return model.AutoID = Insert("PLS_ParkLotInfo", model, "AutoID"); }
        public bool Update(Entity.PLS_ParkLotInfo model) { return DalRows.Update("PLS_ParkLotInfo", model, "AutoID"); }
        /// <summary>
        /// Removes every row with this space number.
        /// </summary>
        public bool Delete(string ParkLotNo) { return DbHelperSQL.ExecuteSql("delete from PLS_ParkLotInfo where ParkLotNo=@ParkLotNo", P("@ParkLotNo", ParkLotNo)) > 0; }
        /// <summary>
        /// Each single lookup returns the first match, or null when there is none.
        /// </summary>
        public Entity.PLS_ParkLotInfo GetModel(string ParkLotNo) { return Rows("ParkLotNo=@ParkLotNo", P("@ParkLotNo", ParkLotNo)).FirstOrDefault(); }
        public Entity.PLS_ParkLotInfo GetModelByName(string parkLotName) { return Rows("ParkLotName=@ParkLotName", P("@ParkLotName", parkLotName)).FirstOrDefault(); }
        /// <summary>The space last added to the map.</summary>
        public Entity.PLS_ParkLotInfo GetLastModel(string MapNo) { return Rows("MapNo=@MapNo order by AutoID desc", P("@MapNo", MapNo)).FirstOrDefault(); }
        /// <summary>
        /// A probe bound to several spaces yields only the first of them.
        /// </summary>
        public Entity.PLS_ParkLotInfo GetModelByProbeNo(string ProbeNo) { return Rows("ProbeNo=@ProbeNo", P("@ProbeNo", ProbeNo)).FirstOrDefault(); }
        public IList<Entity.PLS_ParkLotInfo> GetList() { return List<Entity.PLS_ParkLotInfo>(Sel); }
        public IList<Entity.PLS_ParkLotInfo> GetListByMapNo(string MapNo) { return Rows("MapNo=@MapNo", P("@MapNo", MapNo)); }
        public IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndAreaNo(string MapNo, string AreaNo) { return Rows("MapNo=@MapNo and AreaNo=@AreaNo", P("@MapNo", MapNo), P("@AreaNo", AreaNo)); }
        public IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndAreaNoAndGroupNo(string mapno, string areano, string groupno)
        {
            // All three numbers must match. A null argument reaches SQL as NULL, and comparing
            // with = to NULL matches no row.
            return Rows("MapNo=@MapNo and AreaNo=@AreaNo and GroupNo=@GroupNo", P("@MapNo", mapno), P("@AreaNo", areano), P("@GroupNo", groupno));
        }
        public IList<Entity.PLS_ParkLotInfo> GetListByAreaNo(string AreaNo) { return Rows("AreaNo=@AreaNo", P("@AreaNo", AreaNo)); }
        /// <summary>The spaces bound to the LED (PLS_ParkLotLed).</summary>
        public IList<Entity.PLS_ParkLotInfo> GetListByLedNo(string LedNo) { return Rows("ParkLotNo in (select ParkLotNo from PLS_ParkLotLed where LedNo=@LedNo)", P("@LedNo", LedNo)); }
        /// <summary>The spaces bound to the parking light (PLS_ParkLotLight).</summary>
        public IList<Entity.PLS_ParkLotInfo> GetListByParingLightNo(string parkingLightNo)
        {
            // Follows PLS_ParkLotLight from the light to space numbers.
            return Rows("ParkLotNo in (select ParkLotNo from PLS_ParkLotLight where ParkingLightNo=@ParkingLightNo)", P("@ParkingLightNo", parkingLightNo));
        }
        /// <summary>The map's spaces whose probe sits on the node.</summary>
        public IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndNodeNo(string MapNo, string NodeNo)
        {
            // Goes through PLS_ProbeInfo: a space matches when it lies on the map and its probe
            // number belongs to the node.
            return Rows("MapNo=@MapNo and ProbeNo in (select ProbeNo from PLS_ProbeInfo where NodeNo=@NodeNo)", P("@MapNo", MapNo), P("@NodeNo", NodeNo));
        }
        /// <summary>The map's spaces watched by a video detection device (PLS_ParkLotDetectionDevItem).</summary>
        public IList<Entity.PLS_ParkLotInfo> GetListByMapNoForVideo(string MapNo)
        {
            // Any space listed in PLS_ParkLotDetectionDevItem counts, whichever device lists it.
            return Rows("MapNo=@MapNo and ParkLotNo in (select ParkLotNo from PLS_ParkLotDetectionDevItem)", P("@MapNo", MapNo));
        }
        /// <summary>The spaces free for the node: with no probe, or with a probe on this node.</summary>
        public IList<Entity.PLS_ParkLotInfo> GetListNoUsedByNodeNo(string NodeNo)
        {
            // isnull turns a null probe into '', so null and empty both count as no probe. This
            // list is not limited to one map.
            return Rows("isnull(ProbeNo,'')='' or ProbeNo in (select ProbeNo from PLS_ProbeInfo where NodeNo=@NodeNo)", P("@NodeNo", NodeNo));
        }
        public IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndProbeNo(string MapNo, string ProbeNo) { return Rows("MapNo=@MapNo and ProbeNo=@ProbeNo", P("@MapNo", MapNo), P("@ProbeNo", ProbeNo)); }
        /// <summary>The map's spaces whose name, number or plate holds the key.</summary>
        public IList<Entity.PLS_ParkLotInfo> GetListByMapNoAndKey(string MapNo, string Key)
        {
            // The key is wrapped in % for a contains match, so "12" finds "A12" and "B120". A null
            // key becomes "%%", which matches every non-null name, number or plate, and any % or _
            // in the key keeps its LIKE meaning.
            return Rows("MapNo=@MapNo and (ParkLotName like @Key or ParkLotNo like @Key or PlateNo like @Key)", P("@MapNo", MapNo), P("@Key", "%" + Key + "%"));
        }
        public IList<Entity.PLS_ParkLotInfo> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            return Page<Entity.PLS_ParkLotInfo>("PLS_ParkLotInfo", "AutoID", PageSize, PageIndex, Where, OrderBy, ref RecordCount);
        }
        /// <summary>
        /// Loads every space, then drops repeated names in memory using ordinal, case-sensitive
        /// comparison.
        /// </summary>
        public IList<string> GetParkLotNameList() { return GetList().Select(m => m.ParkLotName).Distinct().ToList(); }
        public IList<string> GetParkLotNameList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount)
        {
            // Returns the names of one page of spaces without removing duplicates; RecordCount
            // counts spaces, not distinct names.
            return GetList(PageSize, PageIndex, Where, OrderBy, ref RecordCount).Select(m => m.ParkLotName).ToList();
        }
    }
}
