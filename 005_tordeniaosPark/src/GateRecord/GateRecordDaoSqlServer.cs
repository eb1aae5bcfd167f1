/*
 * Reads pending exit records from Sync_GateRecord and marks them as uploaded.
 * GetUploadOutGateRecordList selects rows whose UploadFlag is 0 or NULL and whose OpenType is 2,
 * and maps each one through ProcessResultSet. UpdateUploadFlag writes a flag and an upload time
 * back by AutoID. Once the flag is set to a value other than 0, the row no longer matches the
 * pending query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.GateRecord
{
    public class GateRecordDaoSqlServer : DaoBase, GateRecordDao, DBResultSetProcessor
    {
        #region SQL定义

        /// <summary>
        /// The SQL get
        /// </summary>
        private const string SQL_GET = "SELECT AutoID, ParkingNo, CardID, LicensePlate, InDateTime, OutDateTime, OpenType, GateStatus, Remark, CDateTime, UploadFlag, UploadDateTime FROM Sync_GateRecord";

        #endregion

        /// <summary>
        /// The db result set processor method.
        /// </summary>
        /// <param name="row">The row <see cref="DataRow" />
        /// </param>
        /// <returns>.</returns>
        public object ProcessResultSet(DataRow row)
        {
            // AutoID and ParkingNo are read without a DBNull check. Convert.ToInt64 throws on a
            // DBNull AutoID, while Convert.ToString turns a DBNull string column such as CardID or
            // Remark into an empty string.
            GateRecordModel model = new GateRecordModel();

            model.CarParkID = Convert.ToString(row["ParkingNo"]); //停车场ID 
            model.SeqNo = Convert.ToInt64(row["AutoID"]); //自增ID
            model.CardNo = Convert.ToString(row["CardID"]); //卡号或车牌
            model.LicensePlate = Convert.ToString(row["LicensePlate"]); //车牌号
            if (DBNull.Value != row["OpenType"])
            {
                model.InOutType = Convert.ToInt32(row["OpenType"]); //出入类型
            }
            
if (DBNull.Value != row["InDateTime"])
			{
				// InDate and CreateDate take the DateUtil.Format text of the time, whereas OutDate
				// and UploadDate keep the DateTime value.
				model.InDate = DateUtil.Format(Convert.ToDateTime(row["InDateTime"])); //入场时间
			}
            if (DBNull.Value != row["OutDateTime"])
            {
                model.OutDate = Convert.ToDateTime(row["OutDateTime"]); //出场时间 
            }
            if (DBNull.Value != row["GateStatus"])
            {
                model.GateStatus = Convert.ToInt32(row["GateStatus"]); //门控状态
            }
            model.Remark = Convert.ToString(row["Remark"]); //备注信息
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = DateUtil.Format(Convert.ToDateTime(row["CDateTime"])); //记录时间 
            }
            if (DBNull.Value != row["UploadFlag"])
            {
                model.UploadFlag = Convert.ToInt32(row["UploadFlag"]); //上传标记 
            }
            if (DBNull.Value != row["UploadDateTime"])
            {
                model.UploadDate = Convert.ToDateTime(row["UploadDateTime"]); //上传时间
            }
            return model;
        }

        /// <summary>
        /// 获取需要上传到平台的出场记录
        /// </summary>
        /// <returns></returns>
        public List<GateRecordModel> GetUploadOutGateRecordList()
        {
            // Produces WHERE (UploadFlag = 0 OR UploadFlag IS NULL) AND OpenType = 2; the IS NULL
            // branch is needed because comparing NULL to 0 is never true in SQL.
            string sql = string.Format(@"{0} WHERE (UploadFlag = {1} OR UploadFlag IS NULL) AND OpenType = {2}", SQL_GET, 0, 2);
            return DBAccessor.Query<GateRecordModel>(sql, this, 0);
        }

        /// <summary>
        /// 更新记录上传状态
        /// </summary>
        /// <param name="gateRecord"></param>
        /// <returns></returns>
        public int UpdateUploadFlag(GateRecordModel gateRecord)
        {
            // CONVERT style 120 reads yyyy-mm-dd hh:mi:ss, so the text DateUtil.Format returns for
            // UploadDate has to be in that form. The count DBAccessor.ExecuteNonQuery returns is
            // passed straight back.
            string sql = string.Format(@"UPDATE Sync_GateRecord SET UploadFlag = {0}, UploadDateTime = CONVERT(datetime,'{1}',120) WHERE AutoID = {2}", gateRecord.UploadFlag, DateUtil.Format(gateRecord.UploadDate), gateRecord.SeqNo);
            return DBAccessor.ExecuteNonQuery(sql);
        }
     }
}
