/*
 * Builds and runs SQL Server queries over park exit records for upload and resend work, overriding
 * the base exit-record data class. Two methods return counts through ExecuteScalar. The rest fill
 * the base class's SQL_GET_CAR_OUT template with the language ID and a "Top N" clause, then append
 * a where clause. That clause is chosen by status flags, a time window or a caller-named column,
 * and DBAccessor.Query maps the rows to CarOutModel using this instance. Every list query keeps
 * only rows whose Park_InDataID is non-null and non-zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Card;
using tordenia.os.Pub.Card;
using tordenia.os.Pub.User;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 车卡系统的离场记录数据操作类(MS SQL SERVER实现)
    /// </summary>
    public class CarOutDaoCsSqlServer : CarOutDaoSqlServer
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CarOutDaoCsSqlServer()
            : base()
        {
        }

        /// <summary>
        /// 构造函数(可以指定连接文字串)
        /// </summary>
        /// <param name="connectString">数据源连接文字串</param>
        public CarOutDaoCsSqlServer(string connectString)
            : base(connectString)
        {
        }

        #region 未上传记录、图片数查询
        /// <summary>
        /// 获取上传失败的记录个数
        /// </summary>
        /// <returns>取得的上传失败的记录个数</returns>
        public override int GetFailedUploadCount()
        {
            // The result adds two counts: exit rows in Park_InOutData with Uploaded equal to the
            // formatted value and a linked entry record, plus Park_InData rows whose SendFlag is
            // 0. UNION ALL matters here: with plain UNION, two equal counts such as 5 and 5 would
            // collapse into one row, and the sum would be 5 instead of 10.
            string SQL_GET_FAILEDUPLOADCOUNT =
                    @"SELECT sum(cnt)
                           FROM (
                         SELECT count(*) as cnt
                           FROM Park_InOutData
                          WHERE Uploaded={0} and ISNULL(Park_InDataID,0) <> 0
                      UNION ALL
                         SELECT count(*) as cnt
                           FROM Park_InData
                          WHERE SendFlag=0) aa";
            // The {0} slot receives 3, so the first branch matches Uploaded=3, the same value
            // GetUploadCarOutByUploaded selects for dataType 2.
            string strSql = string.Format(
                SQL_GET_FAILEDUPLOADCOUNT, 3);

            int retCnt = 0; // 个数
            object ret = DBAccessor.ExecuteScalar(CommandType.Text, strSql);
            // A null scalar leaves retCnt at 0, and so does a value that does not parse, because
            // int.TryParse writes 0 to its out argument on failure.
            if (ret != null)
            {
                int.TryParse(ret.ToString(), out retCnt);
            }

            return retCnt;
        }
        #endregion

        #region 未上传图片数查询
        /// <summary>
        /// 获取未发送离场图片个数
        /// </summary>
        /// <returns>取得的未发送离场图片个数</returns>
        public override int GetFailedUploadParkOutPhotoCount()
        {
            // Counts linked exit rows whose MaxPicUploadStatus equals 3, the value
            // GetUploadCarOutByMaxPicUploadStatus selects for dataType 2.
            string SQL_GET_FAILEDUPLOADCOUNT =
                    @"SELECT count(*) as cnt
                           FROM Park_InOutData
                          WHERE MaxPicUploadStatus={0} and ISNULL(Park_InDataID,0) <> 0";
            string strSql = string.Format(
                SQL_GET_FAILEDUPLOADCOUNT, 3);

            int retCnt = 0; // 个数
            object ret = DBAccessor.ExecuteScalar(CommandType.Text, strSql);
            if (ret != null)
            {
                int.TryParse(ret.ToString(), out retCnt);
            }

            return retCnt;
        }
        #endregion

        #region 获取自动离场记录集合（一天前离场记录）
        /// <summary>
        /// 获取自动离场记录集合（一天前离场记录）
        /// </summary>
        /// <param name="dataCount">记录数</param>
        /// <returns>自动离场记录集合列表</returns>
        public override List<CarOutModel> GetPrevCarOutByDataCountExt(int dataCount)
        {
            // The outer template takes the already-filled base query as {0} and two timestamps as
            // the window. Because the base query is passed as a format argument, any braces inside
            // it are not read as format slots.
            string strSql =
                "{0} where LeaveDateTime>='{1}' and LeaveDateTime<='{2}' and SendFlag is null and ISNULL(Park_InDataID,0) <> 0 " +
                "order by LeaveDateTime asc";

            // 取得符合重发条件的记录
            string SQL_GET_CAR_OUT = string.Format(
                CarOutDaoSqlServer.SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount);
            // The window is the 24 hours up to now on the local clock. A call at 10:00 keeps rows
            // whose LeaveDateTime lies from 10:00 the previous day to 10:00 today, inclusive at
            // both ends, with SendFlag still null, oldest first. Times are written as yyyy-MM-dd
            // HH:mm:ss text literals.
            strSql = string.Format(strSql, SQL_GET_CAR_OUT, DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        #endregion

        #region 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录
        /// <summary>
        /// 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录
        /// </summary>
        /// <param name="dataCount">记录数</param>
        /// <param name="dataType">离场记录类型 0-未发送或上传失败的记录，1-尚未开始发送上传的记录，2-上传失败的记录</param>
        /// <returns>图片上传用的离场记录集合列表</returns>
        public override List<CarOutModel> GetUploadCarOutBySendFlag(int dataCount, int dataType)
        {
            // dataCount is written into the template as text after "Top ", so a value of 0 yields
            // Top 0 and no rows.
            string strSql = string.Format(CarOutDaoSqlServer.SQL_GET_CAR_OUT,
                Config.LangID, "Top " + dataCount);

            // 上传失败或尚未发送的记录
            if (dataType == 0)
            {
                // isnull makes a null SendFlag count as 0, so dataType 0 matches both never-sent
                // rows and rows with SendFlag 0. dataType 1 matches only null and dataType 2 only
                // 0.
                strSql += " where isnull(SendFlag,0)=0";
                // 尚未发送的记录
            }
            else if (dataType == 1)
            {
                strSql += " where SendFlag is null";
                // 发送失败的记录
            }
            else if (dataType == 2)
            {
                strSql += " where SendFlag=0";
            }
            // This tail begins with "and", so it relies on one of the three branches above having
            // opened the where clause; dataType must be 0, 1 or 2. Rows come back with the oldest
            // LeaveDateTime first.
            strSql += " and ISNULL(Park_InDataID,0) <> 0 " +
                    "order by LeaveDateTime asc";

            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        #endregion

        #region 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录（时间段内）
        // ADD 2013/05/16 停车场项目PhaseⅡ服务器程序测试用例追加 No.34 begin
        /// <summary>
        /// 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录
        /// 并满足生成上传的开始结束时间要求（时间段内）
        /// </summary>
        /// <param name="dataCount">记录数</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>图片上传用的离场记录集合列表</returns>
        public override List<CarOutModel> GetUploadCarOutBySendFlag(
            int dataCount, DateTime startTime, DateTime endTime)
        {
            // 取得未发送的离场记录
            string strSql = string.Format("{0} where SendFlag is null and  ISNULL(Park_InDataID,0) <> 0",
                string.Format(CarOutDaoSqlServer.SQL_GET_CAR_OUT,
                Config.LangID, "Top " + dataCount));
            // Both ends of this range are inclusive and precise to the second, so a row entering
            // exactly at endTime is returned. The range tests entry time, not LeaveDateTime.
            strSql += string.Format(
                " and InDateTime>='{0}' and InDateTime<='{1}'",
                startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                endTime.ToString("yyyy-MM-dd HH:mm:ss"));

            // Top is applied inside the subquery before the InDeviceID test, so fewer than
            // dataCount rows can come back when some of the first N lack an entry device. This
            // overload applies no ordering.
            strSql = string.Format("select * from ({0}) t where t.InDeviceID is not null", strSql);

            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        // ADD 2013/05/16 停车场项目PhaseⅡ服务器程序测试用例追加 No.34 end
        #endregion

        #region 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录
        /// <summary>
        /// 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录
        /// </summary>
        /// <param name="dataCount">记录数</param>
        /// <param name="dataType">离场记录类型 0-未发送或上传失败的记录，1-尚未开始发送上传的记录，2-上传失败的记录</param>
        /// <returns>图片上传用的离场记录集合列表</returns>
        public override List<CarOutModel> GetUploadCarOutByUploaded(int dataCount, int dataType)
        {
            string strSql = string.Format(CarOutDaoSqlServer.SQL_GET_CAR_OUT,
                Config.LangID, "Top " + dataCount);

            // 上传失败或尚未发送的记录
            if (dataType == 0)
            {
                // dataType 0 takes Uploaded null, 0 or 3, and dataType 1 takes only null, whereas
                // the MaxPicUploadStatus variant also accepts 0 for dataType 1. dataType 2 takes
                // only 3.
                strSql += " where (isnull(Uploaded,0)=0 or Uploaded=3)";
                // 尚未发送的记录
            }
            else if (dataType == 1)
            {
                strSql += " where Uploaded is null";
                // 发送失败的记录
            }
            else if (dataType == 2)
            {
                strSql += " where Uploaded=3";
            }
            // As in the SendFlag variant, the appended "and" needs one of the branches above to
            // have opened the where clause.
            strSql += " and ISNULL(Park_InDataID,0) <> 0 " +
                    "order by LeaveDateTime asc"; 

            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        #endregion

        #region 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录（时间段内）
        /// <summary>
        /// 根据是否已经上传（发送）图片标志获取上传（发送）的离场记录
        /// 并满足生成上传的开始结束时间要求（时间段内）
        /// </summary>
        /// <param name="dataCount">记录数</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>图片上传用的离场记录集合列表</returns>
        public override List<CarOutModel> GetUploadCarOutByUploaded(
            int dataCount, DateTime startTime, DateTime endTime)
        {
            // 取得未发送的离场记录
            string strSql = string.Format("{0} where Uploaded is null and  ISNULL(Park_InDataID,0) <> 0",
                string.Format(CarOutDaoSqlServer.SQL_GET_CAR_OUT,
                Config.LangID, "Top " + dataCount));
            // Keeps rows with Uploaded still null whose InDateTime lies inside the inclusive
            // range. The outer select then drops rows without an InDeviceID, after Top has already
            // been applied.
            strSql += string.Format(
                " and InDateTime>='{0}' and InDateTime<='{1}'",
                startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                endTime.ToString("yyyy-MM-dd HH:mm:ss"));

            strSql = string.Format("select * from ({0}) t where t.InDeviceID is not null", strSql);

            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        #endregion

        #region 根据图片获取状态MaxPicUploadStatus获取离场记录
        /// <summary>
        /// 根据图片获取状态获取离场记录集合
        /// </summary>
        /// <param name="dataCount">记录数</param>
        /// <param name="dataType">离场记录类型 0-未发送或上传失败的记录，1-尚未开始发送上传的记录，2-上传失败的记录</param>
        /// <returns>图片上传用的离场记录集合列表</returns>
        public override List<CarOutModel> GetUploadCarOutByMaxPicUploadStatus(int dataCount, int dataType)
        {
            string strSql = string.Format(CarOutDaoSqlServer.SQL_GET_CAR_OUT,
                Config.LangID, "Top " + dataCount);

            // 上传失败或尚未发送的记录
            if (dataType == 0)
            {
                // isnull treats null and 0 alike, so dataTypes 0 and 1 both pick up rows whose
                // status was never set. dataType 0 additionally picks up status 3, which dataType
                // 2 selects on its own.
                strSql += " where (isnull(MaxPicUploadStatus,0)=0 or MaxPicUploadStatus=3)";
                // 尚未发送的记录
            }
            else if (dataType == 1)
            {
                strSql += " where isnull(MaxPicUploadStatus,0)=0";
                // 发送失败的记录
            }
            else if (dataType == 2)
            {
                strSql += " where MaxPicUploadStatus=3";
            }
            strSql += " and ISNULL(Park_InDataID,0) <> 0 " +
                    "order by LeaveDateTime asc";
            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        #endregion

        #region 根据指定表字段及其字段值获取离场记录
        public override List<CarOutModel> GetParkInOutDataByField(int dataCount, string field, string fieldValue)
        {
            // Compares a caller-named column with a quoted text value. The column name is inserted
            // verbatim and must exist in the base query. Each single quote in the value is
            // doubled, so it's becomes 'it''s', and a null value is sent as an empty string.
            string strSql = string.Format("{0} where {1}='{2}' and  ISNULL(Park_InDataID,0) <> 0",
                string.Format(CarOutDaoSqlServer.SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount), field, (fieldValue ?? string.Empty).Replace("'", "''"));

            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        #endregion

        #region 按出场抓拍图片获取符合条件记录(获取发送失败的离场记录专用)
        public override List<CarOutModel> GetCarOutByDataCountExt(int dataCount, string field, string fieldValue,
            DateTime startTime, DateTime endTime)
        {
            // ISNULL turns a null column into 99 before the inequality, so null rows are kept
            // unless fieldValue is "99". With fieldValue "1", a row holding null or 2 is returned
            // and a row holding 1 is not. The InDateTime range below is inclusive, and no ordering
            // is applied.
            string strSql = string.Format("{0} where (ISNULL({1},99) !='{2}') and  ISNULL(Park_InDataID,0) <> 0",
                string.Format(CarOutDaoSqlServer.SQL_GET_CAR_OUT, Config.LangID, "Top " + dataCount), field, (fieldValue ?? string.Empty).Replace("'", "''"));
            strSql += string.Format(
                " and InDateTime>='{0}' and InDateTime<='{1}'",
                startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                endTime.ToString("yyyy-MM-dd HH:mm:ss"));

            return DBAccessor.Query<CarOutModel>(strSql, this);
        }
        #endregion
    }
}
