// Data-access class PLS_ParkLotLight (written for this build from the BLL's calls; table PLS_ParkLotLight).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using static TordeNia.ParkLotSystem.DAL.DalRows;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// 数据访问类:PLS_ParkLotLight
    /// </summary>
    public class PLS_ParkLotLight : IPLS_ParkLotLight
    {
        public bool Exists(string parkLotNo, string parkingLightNo)
        {
            // Checks one space and light pair; the overload below checks whether the space has any
            // light at all.
            return DbHelperSQL.Exists("select count(1) from PLS_ParkLotLight where ParkLotNo=@ParkLotNo and ParkingLightNo=@ParkingLightNo", P("@ParkLotNo", parkLotNo), P("@ParkingLightNo", parkingLightNo));
        }
        public bool Exists(string parkLotNo) { return DbHelperSQL.Exists("select count(1) from PLS_ParkLotLight where ParkLotNo=@ParkLotNo", P("@ParkLotNo", parkLotNo)); }
        /// <summary>
        /// The identity is left out of the insert, then stored on the model and returned.
        /// </summary>
        public int Add(Entity.PLS_ParkLotLight model) { return model.AutoID = Insert("PLS_ParkLotLight", model, "AutoID"); }
        /// <summary>
        /// Rewrites all simple columns of the row with this AutoID.
        /// </summary>
        public bool Update(Entity.PLS_ParkLotLight model) { return DalRows.Update("PLS_ParkLotLight", model, "AutoID"); }
        /// <summary>Binds the space to the given parking light.</summary>
        public bool Update(string parkLotNo, string parkLightNo)
        {
            // Rebinds every row of the space to the new light at once. Returns false when the
            // space has no binding, since no row is added.
            return DbHelperSQL.ExecuteSql("update PLS_ParkLotLight set ParkingLightNo=@ParkingLightNo where ParkLotNo=@ParkLotNo", P("@ParkLotNo", parkLotNo), P("@ParkingLightNo", parkLightNo)) > 0;
        }
        public bool Delete(int autoID) { return DbHelperSQL.ExecuteSql("delete from PLS_ParkLotLight where AutoID=@AutoID", P("@AutoID", autoID)) > 0; }
        public bool Delete(string parkingLightNo, string parkLotNo)
        {
            // Removes only the binding that matches both numbers.
            return DbHelperSQL.ExecuteSql("delete from PLS_ParkLotLight where ParkingLightNo=@ParkingLightNo and ParkLotNo=@ParkLotNo", P("@ParkingLightNo", parkingLightNo), P("@ParkLotNo", parkLotNo)) > 0;
        }
        public Entity.PLS_ParkLotLight GetModel(int autoID) { return First<Entity.PLS_ParkLotLight>("select * from PLS_ParkLotLight where AutoID=@AutoID", P("@AutoID", autoID)); }
        public IList<Entity.PLS_ParkLotLight> GetList() { return List<Entity.PLS_ParkLotLight>("select * from PLS_ParkLotLight"); }
        public IList<Entity.PLS_ParkLotLight> GetListByMapNo(string MapNo)
        {
            // Limits bindings to spaces on the map through PLS_ParkLotInfo; a binding whose space
            // is missing there is left out.
            return List<Entity.PLS_ParkLotLight>("select * from PLS_ParkLotLight where ParkLotNo in (select ParkLotNo from PLS_ParkLotInfo where MapNo=@MapNo)", P("@MapNo", MapNo));
        }
        public IList<Entity.PLS_ParkLotLight> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // Pages the bindings keyed on AutoID; where may omit the word "where".
            return Page<Entity.PLS_ParkLotLight>("PLS_ParkLotLight", "AutoID", pageSize, pageIndex, where, orderBy, ref recordCount);
        }
    }
}
