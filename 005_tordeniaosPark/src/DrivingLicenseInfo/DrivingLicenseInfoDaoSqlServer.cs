/*
 * Reads Park_DrivingLicenseInfo rows into DrivingLicenseInfoModel objects and tracks their upload
 * state. GetDrivingLicenseInfo returns the type-6 rows still marked uploaded=0.
 * UpdateDrivingLicenseInfoUploadStatus sets uploaded=1 on one of them, which removes it from later
 * fetches. The two calls therefore form a fetch-then-mark cycle.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Data;
namespace tordenia.os.Park.DrivingLicenseInfo
{
    /// <summary>
    /// 驾驶证信息表
    /// </summary>
    public class DrivingLicenseInfoDaoSqlServer : DaoBase, DrivingLicenseInfoDao, DBResultSetProcessor
    {
        public DrivingLicenseInfoDaoSqlServer()
        {

        }

        /// <summary>
        /// 通用查询字段
        /// </summary>
        private const String SQL_QUERY = "SELECT ID,type,name,sex,carNo,cardNo,address,issueTime,expireStart,expireEnd,agency,engineNo,mobilePhone,uploaded,COperID,CDateTime,LMOperID,LMDateTime FROM Park_DrivingLicenseInfo ";

        /// <summary>
        /// 处理结果集中的行
        /// </summary>
        /// <param name="row">结果行</param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            DrivingLicenseInfoModel drivingLicenseInfo = new DrivingLicenseInfoModel();
            // The first ten columns are converted without a DBNull check. A null in ID, type, sex
            // or any of the three dates makes Convert throw, while a null text column becomes an
            // empty string.
            drivingLicenseInfo.ID = Convert.ToInt64(row["ID"]);
            drivingLicenseInfo.type = Convert.ToInt32(row["type"]);
            drivingLicenseInfo.name = Convert.ToString(row["name"]);
            drivingLicenseInfo.sex = Convert.ToInt32(row["sex"]);
            drivingLicenseInfo.carNo = Convert.ToString(row["carNo"]);
            drivingLicenseInfo.cardNo = Convert.ToString(row["cardNo"]);
            drivingLicenseInfo.address = Convert.ToString(row["address"]);
            drivingLicenseInfo.issueTime = Convert.ToDateTime(row["issueTime"]);
            drivingLicenseInfo.expireStart = Convert.ToDateTime(row["expireStart"]);
            drivingLicenseInfo.expireEnd = Convert.ToDateTime(row["expireEnd"]);
            // The remaining columns are optional, and a null leaves the model's default in place.
            if (DBNull.Value != row["agency"])
                drivingLicenseInfo.agency = Convert.ToString(row["agency"]);
            if (DBNull.Value != row["engineNo"])
                drivingLicenseInfo.engineNo = Convert.ToString(row["engineNo"]);
            if (DBNull.Value != row["mobilePhone"])
                drivingLicenseInfo.mobilePhone = Convert.ToString(row["mobilePhone"]);
            if (DBNull.Value != row["COperID"])
                drivingLicenseInfo.COperID = Convert.ToInt32(row["COperID"]);
            if (DBNull.Value != row["CDateTime"])
                drivingLicenseInfo.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            if (DBNull.Value != row["LMOperID"])
                drivingLicenseInfo.LMOperID = Convert.ToInt32(row["LMOperID"]);
            if (DBNull.Value != row["LMDateTime"])
                drivingLicenseInfo.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            return drivingLicenseInfo;
        }

        /// <summary>
        /// 获取驾驶证信息
        /// </summary>
        /// <returns>驾驶证信息</returns>
        public List<DrivingLicenseInfoModel> GetDrivingLicenseInfo()
        {
            // Only type-6 rows that are not yet uploaded are returned.
            String sql = string.Format("{0} where type=6 and uploaded=0", SQL_QUERY);
            List<DrivingLicenseInfoModel> result = DBAccessor.Query<DrivingLicenseInfoModel>(sql, this);
            return result;
        }

        /// <summary>
        /// 更新驾驶证上传状态
        /// </summary>
        /// <param name="drivingInfoId">驾驶证信息ID</param>
        /// <returns></returns>
        public bool UpdateDrivingLicenseInfoUploadStatus(String drivingInfoId)
        {
            long id;
            // An id that is not a valid long returns false without touching the database.
            if (!long.TryParse(drivingInfoId, out id))
            {
                return false;
            }
            // The update also requires type=6, so the id of a row of another type changes nothing
            // and the method returns false.
            string strSql = string.Format("Update Park_DrivingLicenseInfo set uploaded=1 where type=6 and ID={0}", id);
            return (DBAccessor.ExecuteNonQuery(strSql) != 0 ? true : false);
            
        }
    }
}
