/*
 * Reads and writes rows of Cat_ParkLotInfo by building SQL text and handing it to DBAccessor. Each
 * lookup appends a WHERE clause to SQL_GET and passes this object as the row processor. DBAccessor
 * then calls ProcessResultSet once per row to build each ParkLotModel, and the lookup returns the
 * first one or null. Writes build literal INSERT and UPDATE statements from the model, passing
 * every text value through GetFieldValueSql and writing empty optional codes as SQL NULL. A slot
 * is keyed by AreaID plus ParkLotNo, which the upsert test, the update's WHERE clause and
 * DeleteParkLot all share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Util;

namespace tordenia.os.CATone.Berth
{
    /// <summary>
    /// 车位数据访问对象接口实现类
    /// </summary>
    public class ParkLotDaoSqlServer : DaoBase, ParkLotDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询所有车位数据Sql语句
        /// </summary>
        private const string SQL_GET = @"
            SELECT AutoID,AreaID,ParkLotNo,ParkLotName,ParkLotHeight,ParkLotWidth
                  ,ParkLotX,ParkLotY,ParkLotAngle,MapNo,AreaNo,GroupNo,ProbeNo,LicensePlate
                  ,DetectionDevType,ParkLotType
              FROM Cat_ParkLotInfo";

        /// <summary>
        /// 添加车位数据Sql语句
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_ParkLotInfo(AreaID,ParkLotNo,ParkLotName,ParkLotHeight,ParkLotWidth
                  ,ParkLotX,ParkLotY,ParkLotAngle,MapNo,AreaNo,GroupNo,ProbeNo,LicensePlate
                  ,DetectionDevType,ParkLotType)
            VALUES({0});";

        #region DBResultSetProcessor 成员

        /// <summary>
        /// 处理数据
        /// </summary>
        /// <param name="row">数据</param>
        /// <returns>车位数据</returns>
        public object ProcessResultSet(DataRow row)
        {
            // AutoID, AreaID, DetectionDevType and ParkLotType go through Convert.ToInt32 with no
            // DBNull check, so a NULL in any of them throws and fails the whole query; the other
            // integer columns keep the model's default when NULL.
            ParkLotModel model = new ParkLotModel();
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            if (row["ParkLotNo"] != DBNull.Value)
            {
                model.ParkLotNo = Convert.ToString(row["ParkLotNo"]);
            }
            if (row["ParkLotName"] != DBNull.Value)
            {
                model.ParkLotName = Convert.ToString(row["ParkLotName"]);
            }
            if (row["ParkLotHeight"] != DBNull.Value)
            {
                model.ParkLotHeight = Convert.ToInt32(row["ParkLotHeight"]);
            }
            if (row["ParkLotWidth"] != DBNull.Value)
            {
                model.ParkLotWidth = Convert.ToInt32(row["ParkLotWidth"]);
            }
            if (row["ParkLotX"] != DBNull.Value)
            {
                model.ParkLotX = Convert.ToInt32(row["ParkLotX"]);
            }
            if (row["ParkLotY"] != DBNull.Value)
            {
                model.ParkLotY = Convert.ToInt32(row["ParkLotY"]);
            }
            if (row["ParkLotAngle"] != DBNull.Value)
            {
                model.ParkLotAngle = Convert.ToInt32(row["ParkLotAngle"]);
            }
            // Convert.ToString turns DBNull into an empty string, so a NULL AreaNo, GroupNo,
            // ProbeNo or LicensePlate written by GetInsertSql reads back as "" rather than null.
            model.MapNo = Convert.ToString(row["MapNo"]);
            model.AreaNo = Convert.ToString(row["AreaNo"]);
            model.GroupNo = Convert.ToString(row["GroupNo"]);
            model.ProbeNo = Convert.ToString(row["ProbeNo"]);
            model.LicensePlate = Convert.ToString(row["LicensePlate"]);
            model.DetectionDevType = Convert.ToInt32(row["DetectionDevType"]);
            model.ParkLotType = Convert.ToInt32(row["ParkLotType"]);
            return model;
        }

        #endregion

        #region ParkLotDao 成员

        /// <summary>
        /// 根据区域ID和车位编号获取车位实体
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="parkLotNo">车位编号</param>
        /// <returns>车位实体</returns>
        public virtual ParkLotModel GetParkLot(int areaId, string parkLotNo)
        {
            // The area ID is formatted as a number and the slot number as a quoted string; if
            // several rows match, only the first one DBAccessor returns is used.
            string sql = string.Format("{0} WHERE AreaID={1} and ParkLotNo='{2}'", SQL_GET, areaId, GetFieldValueSql(parkLotNo));
            List<ParkLotModel> datas = DBAccessor.Query<ParkLotModel>(sql, this);
            // Null is returned both when DBAccessor gives no list and when it gives an empty one.
            return datas == null || datas.Count == 0 ? null : datas[0];
        }

        /// <summary>
        /// 根据探测器顺序号获取车位实体
        /// </summary>
        /// <param name="probeNo">探测器顺序号</param>
        /// <returns>车位实体</returns>
        public virtual ParkLotModel GetParkLotByProbeNo(string probeNo)
        {
            // Matches on ProbeNo alone across all areas, so if two slots share a probe number the
            // first row returned wins.
            string sql = string.Format("{0} WHERE ProbeNo='{1}'", SQL_GET, GetFieldValueSql(probeNo));
            List<ParkLotModel> datas = DBAccessor.Query<ParkLotModel>(sql, this);
            return datas == null || datas.Count == 0 ? null : datas[0];
        }

        /// <summary>
        /// 根据室外探测器MAC地址获取车位实体
        /// </summary>
        /// <param name="mac">室外探测器MAC地址</param>
        /// <returns>车位实体</returns>
        public virtual ParkLotModel GetParkLotByOutdoorDetectionDevMac(string mac)
        {
            // The MAC is looked up in Cat_OutdoorDetectionDev, and that device's DevNo is matched
            // against ProbeNo, so an outdoor detector is linked to its slot through the probe
            // number.
            string sql = string.Format("{0} WHERE ProbeNo in (select DevNo from Cat_OutdoorDetectionDev where Mac='{1}')", SQL_GET, GetFieldValueSql(mac));
            List<ParkLotModel> datas = DBAccessor.Query<ParkLotModel>(sql, this);
            return datas == null || datas.Count == 0 ? null : datas[0];
        }

        /// <summary>
        /// 添加车位实体
        /// </summary>
        /// <param name="parkLot">车位实体</param>
        /// <returns>受影响的行数</returns>
        public virtual int AddParkLot(ParkLotModel parkLot)
        {
            // Inserts with no existence check; AutoID is left out of the column list and is never
            // written by this class.
            return DBAccessor.ExecuteNonQuery(GetInsertSql(parkLot));
        }

        /// <summary>
        /// 更新车位实体
        /// </summary>
        /// <param name="parkLot">车位实体</param>
        /// <returns>受影响的行数</returns>
        public virtual int UpdateParkLot(ParkLotModel parkLot)
        {
            // Both statements are built up front and combined into one batch that SQL Server
            // branches on. An existing AreaID and ParkLotNo pair runs the UPDATE, otherwise the
            // INSERT runs. The call therefore acts as an upsert and returns the rows affected by
            // whichever branch ran.
            string insertSql = GetInsertSql(parkLot);
            string updateSql = GetUpdateSql(parkLot);
            string sql = string.Format("IF EXISTS(SELECT AreaID FROM Cat_ParkLotInfo WHERE AreaID={0} and ParkLotNo='{1}') {2} else {3}", parkLot.AreaID, GetFieldValueSql(parkLot.ParkLotNo), updateSql, insertSql);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 删除车位
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <param name="parkLotNo">车位编号</param>
        /// <returns>受影响的行数</returns>
        public int DeleteParkLot(int areaId, string parkLotNo)
        {
            // Deletes by the same AreaID and ParkLotNo key; a slot that does not exist gives 0
            // affected rows.
            string sql = string.Format("DELETE FROM Cat_ParkLotInfo WHERE AreaID={0} and ParkLotNo='{1}'", areaId, GetFieldValueSql(parkLotNo));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 获取插入Sql语句数据的形式数据
        /// </summary>
        /// <param name="parkLot">车位实体</param>
        /// <returns>Sql语句数据的形式数据</returns>
        protected string GetInsertSql(ParkLotModel parkLot)
        {
            // Values are appended in the exact order of the column list in SQL_INSERT, fifteen in
            // all, so adding or moving a column means changing both together.
            StringBuilder sb = new StringBuilder();
            sb.Append("").Append(parkLot.AreaID).Append(",");
            sb.Append("'").Append(GetFieldValueSql(parkLot.ParkLotNo)).Append("',");
            // ParkLotName and MapNo are always written as quoted strings, never as NULL, unlike
            // the four optional codes below.
            sb.Append("'").Append(GetFieldValueSql(parkLot.ParkLotName)).Append("',");
            sb.Append("").Append(parkLot.ParkLotHeight).Append(",");
            sb.Append("").Append(parkLot.ParkLotWidth).Append(",");
            sb.Append("").Append(parkLot.ParkLotX).Append(",");
            sb.Append("").Append(parkLot.ParkLotY).Append(",");
            sb.Append("").Append(parkLot.ParkLotAngle).Append(",");
            sb.Append("'").Append(GetFieldValueSql(parkLot.MapNo)).Append("',");
            // An empty AreaNo, GroupNo, ProbeNo or LicensePlate becomes the bare keyword null, so
            // a model with only ProbeNo set yields null,null,'<probe>',null in those four
            // positions.
            if (string.IsNullOrEmpty(parkLot.AreaNo))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(parkLot.AreaNo)).Append("',");
            }
            if (string.IsNullOrEmpty(parkLot.GroupNo))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(parkLot.GroupNo)).Append("',");
            }
            if (string.IsNullOrEmpty(parkLot.ProbeNo))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(parkLot.ProbeNo)).Append("',");
            }
            if (string.IsNullOrEmpty(parkLot.LicensePlate))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(parkLot.LicensePlate)).Append("',");
            }
            sb.Append("").Append(parkLot.DetectionDevType).Append(",");
            // The last value has no trailing comma, leaving a clean list for the {0} placeholder
            // in SQL_INSERT.
            sb.Append("").Append(parkLot.ParkLotType).Append("");
            return string.Format(SQL_INSERT, sb.ToString());
        }

        /// <summary>
        /// 获取更新Sql语句数据的形式数据
        /// </summary>
        /// <param name="parkLot">车位实体</param>
        /// <returns>Sql语句数据的形式数据</returns>
        protected string GetUpdateSql(ParkLotModel parkLot)
        {
            // Builds the UPDATE branch for UpdateParkLot. AreaID and ParkLotNo are not in the SET
            // list because they form the WHERE key, so this statement never moves a slot to
            // another area or number.
            StringBuilder sb = new StringBuilder("UPDATE Cat_ParkLotInfo SET ");
            // Unlike the insert, which always quotes the name, an empty ParkLotName is set to NULL
            // here, so which branch of the upsert runs decides how an empty name is stored.
            if (string.IsNullOrEmpty(parkLot.ParkLotName))
            {
                sb.Append("ParkLotName=null,");
            }
            else
            {
                sb.Append("ParkLotName='").Append(GetFieldValueSql(parkLot.ParkLotName)).Append("',");
            }
            sb.Append("ParkLotHeight=").Append(parkLot.ParkLotHeight).Append(",");
            sb.Append("ParkLotWidth=").Append(parkLot.ParkLotWidth).Append(",");
            sb.Append("ParkLotX=").Append(parkLot.ParkLotX).Append(",");
            sb.Append("ParkLotY=").Append(parkLot.ParkLotY).Append(",");
            sb.Append("ParkLotAngle=").Append(parkLot.ParkLotAngle).Append(",");
            sb.Append("MapNo='").Append(GetFieldValueSql(parkLot.MapNo)).Append("',");
            if (string.IsNullOrEmpty(parkLot.AreaNo))
            {
                sb.Append("AreaNo=null,");
            }
            else
            {
                sb.Append("AreaNo='").Append(GetFieldValueSql(parkLot.AreaNo)).Append("',");
            }
            if (string.IsNullOrEmpty(parkLot.GroupNo))
            {
                sb.Append("GroupNo=null,");
            }
            else
            {
                sb.Append("GroupNo='").Append(GetFieldValueSql(parkLot.GroupNo)).Append("',");
            }
            if (string.IsNullOrEmpty(parkLot.ProbeNo))
            {
                sb.Append("ProbeNo=null,");
            }
            else
            {
                sb.Append("ProbeNo='").Append(GetFieldValueSql(parkLot.ProbeNo)).Append("',");
            }
            if (string.IsNullOrEmpty(parkLot.LicensePlate))
            {
                sb.Append("LicensePlate=null,");
            }
            else
            {
                sb.Append("LicensePlate='").Append(GetFieldValueSql(parkLot.LicensePlate)).Append("',");
            }
            sb.Append("DetectionDevType=").Append(parkLot.DetectionDevType).Append(",");
            sb.Append("ParkLotType=").Append(parkLot.ParkLotType).Append("");
            // The WHERE clause uses the same key as the IF EXISTS test in UpdateParkLot, so the
            // UPDATE touches the rows that test found.
            sb.Append(string.Format(" WHERE AreaID={0} and ParkLotNo='{1}'", parkLot.AreaID, GetFieldValueSql(parkLot.ParkLotNo)));
            return sb.ToString();
        }

        #endregion
    }
}
