/*
 * Reads and writes Park_CarInfo rows as CarModel objects and answers per-plate lookups against the
 * entry, exit, booking and card tables. Each statement runs through one of three helpers, Query,
 * Execute or Scalar, which take parameters as flat name/value pairs, load them into the shared
 * DBAccessor, run the SQL and then clear the parameters. Query also hands this class to DBAccessor
 * as the row processor, so ProcessResultSet builds the models. The task-based readers first record
 * the matching CarIDs in the task's temp data, then read only the cars still listed there through
 * the InTaskTempData condition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// Car 对象数据库操作 (Park_CarInfo, the columns CarInfoDaoSqlServer reads). Members whose table
    /// no code in the suite names throw NotSupportedException.
    /// </summary>
    public class CarDaoSqlServer : DaoBase, CarDao, DBResultSetProcessor
    {
        /// <summary>
        /// 按条件查询 SQL
        /// </summary>
        private const string SQL_QUERY = "SELECT {0} CarID,LicensePlateNo,LicensePlateNo2,CarType,BrandID,ColorID,CardNo,GroupID,Description,"
                                       + "COperID,CDateTime,LMOperID,LMDateTime,CarDot,PlateColor,PlateColor2 FROM Park_CarInfo ";

        /// <summary>
        /// uploaded is written as the literal 0, so every new car starts out not uploaded and is
        /// matched by GetCarList with UploadStatus 0. Photo and DotUploaded are not set by this
        /// insert.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO Park_CarInfo(LicensePlateNo,LicensePlateNo2,CarType,BrandID,ColorID,CardNo,GroupID,Description,"
                                        + "uploaded,COperID,CDateTime,LMOperID,LMDateTime,CarDot,PlateColor,PlateColor2) "
                                        + "VALUES(@LicensePlateNo,@LicensePlateNo2,@CarType,@BrandID,@ColorID,@CardNo,@GroupID,@Description,"
                                        + "0,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CarDot,@PlateColor,@PlateColor2)";

        public CarDaoSqlServer()
        {
        }

        public CarDaoSqlServer(string connectString)
        {
            _connectString = connectString;
        }

        /// <summary>
        /// 根据查询结果生成实体对象并返回
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            // CarID is read without a DBNull check because it is the key every query selects. The
            // other columns are copied only when they are not NULL, otherwise the model keeps its
            // defaults.
            CarModel model = new CarModel();
            model.CarId = Convert.ToInt32(row["CarID"]);
            // Column and member names differ here and below: LicensePlateNo maps to LicensePlate,
            // CarType to CarTypeID, COperID/CDateTime to CreateOperID/CreateDate, and
            // LMOperID/LMDateTime to UpdateOperID/UpdateDate. SQL_QUERY must keep selecting each
            // of these columns, or the indexer throws.
            if (DBNull.Value != row["LicensePlateNo"])
                model.LicensePlate = Convert.ToString(row["LicensePlateNo"]);
            if (DBNull.Value != row["LicensePlateNo2"])
                model.LicensePlate2 = Convert.ToString(row["LicensePlateNo2"]);
            if (DBNull.Value != row["CarType"])
                model.CarTypeID = Convert.ToInt32(row["CarType"]);
            if (DBNull.Value != row["BrandID"])
                model.BrandID = Convert.ToInt32(row["BrandID"]);
            if (DBNull.Value != row["ColorID"])
                model.ColorID = Convert.ToInt32(row["ColorID"]);
            if (DBNull.Value != row["CardNo"])
                model.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["GroupID"])
                model.GroupID = Convert.ToInt32(row["GroupID"]);
            if (DBNull.Value != row["Description"])
                model.Description = Convert.ToString(row["Description"]);
            if (DBNull.Value != row["COperID"])
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            if (DBNull.Value != row["CDateTime"])
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            if (DBNull.Value != row["LMOperID"])
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            if (DBNull.Value != row["LMDateTime"])
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            if (DBNull.Value != row["CarDot"])
                model.CarDot = Convert.ToString(row["CarDot"]);
            if (DBNull.Value != row["PlateColor"])
                model.PlateColor = Convert.ToString(row["PlateColor"]);
            if (DBNull.Value != row["PlateColor2"])
                model.PlateColor2 = Convert.ToString(row["PlateColor2"]);
            return model;
        }

        private List<CarModel> Query(string where, int top, params object[] nameValues)
        {
            DBAccessor.CreateParameters(nameValues.Length / 2);
            for (int i = 0; i < nameValues.Length / 2; i++)
            {
                // Names sit at even indexes and values at odd ones. A null value becomes DBNull
                // and is sent as SQL NULL, and a comparison such as CardNo=@CardNo with NULL
                // matches no row.
                DBAccessor.AddParameters(i, (string)nameValues[2 * i], nameValues[2 * i + 1] ?? DBNull.Value);
            }
            List<CarModel> list = DBAccessor.Query<CarModel>(string.Format(SQL_QUERY, top > 0 ? "TOP " + top : "") + where, this, 0);
            DBAccessor.ClearParameters();
            return list;
        }

        /// <summary>
        /// Uses the same name/value pairing as Query and returns the number of rows the statement
        /// changed, which the update methods compare with 0.
        /// </summary>
        private int Execute(string sql, params object[] nameValues)
        {
            DBAccessor.CreateParameters(nameValues.Length / 2);
            for (int i = 0; i < nameValues.Length / 2; i++)
            {
                DBAccessor.AddParameters(i, (string)nameValues[2 * i], nameValues[2 * i + 1] ?? DBNull.Value);
            }
            int ret = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>
        /// Reads the Photo column of the first matching row. The as byte[] cast turns both a
        /// missing row (null) and a NULL column (DBNull) into null.
        /// </summary>
        private byte[] GetPhoto(string where, string name, string value)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, name, value);
            object photo = DBAccessor.ExecuteScalar("SELECT TOP 1 Photo FROM Park_CarInfo " + where);
            DBAccessor.ClearParameters();
            return photo as byte[];
        }

        /// <summary>
        /// Returns the first element, or null for an empty list. Callers pass top 1, so at most one
        /// row was fetched.
        /// </summary>
        private static CarModel First(List<CarModel> list)
        {
            return list.Count > 0 ? list[0] : null;
        }

        public CarModel GetCar(int cardId)
        {
            return First(Query("WHERE CarID=@CarID", 1, "@CarID", cardId));
        }

        public CarModel GetCarByCardNo(string cardNo)
        {
            return First(Query("WHERE CardNo=@CardNo", 1, "@CardNo", cardNo));
        }

        public List<CarModel> GetCarsByCardNos(List<string> carNos)
        {
            if (carNos == null || carNos.Count == 0)
                return new List<CarModel>();
            List<object> nameValues = new List<object>();
            List<string> names = new List<string>();
            for (int i = 0; i < carNos.Count; i++)
            {
                names.Add("@CardNo" + i);
                nameValues.Add("@CardNo" + i);
                nameValues.Add(carNos[i]);
            }
            return Query("WHERE CardNo IN (" + string.Join(",", names) + ")", 0, nameValues.ToArray());
        }

        public CarModel GetCarByLicensePlate(string licensePlate)
        {
            return First(Query("WHERE LicensePlateNo=@LicensePlateNo", 1, "@LicensePlateNo", licensePlate));
        }

        public List<CarModel> GetCarList(CarConditionModel condition)
        {
            List<object> nameValues = new List<object>();
            List<string> wheres = new List<string>();
            if (condition.DotUploadStatus.HasValue)
            {
                // ISNULL(...,0) makes a NULL flag count as 0, so rows that were never flagged
                // match status 0.
                wheres.Add("ISNULL(DotUploaded,0)=@DotUploaded");
                nameValues.Add("@DotUploaded");
                nameValues.Add(condition.DotUploadStatus.Value);
            }
            // An empty CardNo or LicensePlate is treated as no filter, not as a search for empty
            // values; HasCardNo covers that case.
            if (!string.IsNullOrEmpty(condition.CardNo))
            {
                wheres.Add("CardNo=@CardNo");
                nameValues.Add("@CardNo");
                nameValues.Add(condition.CardNo);
            }
            if (!string.IsNullOrEmpty(condition.LicensePlate))
            {
                wheres.Add("LicensePlateNo=@LicensePlateNo");
                nameValues.Add("@LicensePlateNo");
                nameValues.Add(condition.LicensePlate);
            }
            if (condition.UploadStatus.HasValue)
            {
                wheres.Add("ISNULL(uploaded,0)=@uploaded");
                nameValues.Add("@uploaded");
                nameValues.Add(condition.UploadStatus.Value);
            }
            // ISNULL(CardNo,'') treats NULL and empty text alike, so HasCardNo false finds both.
            if (condition.HasCardNo.HasValue)
                wheres.Add(condition.HasCardNo.Value ? "ISNULL(CardNo,'')<>''" : "ISNULL(CardNo,'')=''");
            if (condition.HasCarDot.HasValue)
                wheres.Add(condition.HasCarDot.Value ? "ISNULL(CarDot,'')<>''" : "ISNULL(CarDot,'')=''");
            string where = wheres.Count > 0 ? "WHERE " + string.Join(" AND ", wheres) : "";
            // ORDER BY follows the optional WHERE. When there is no WHERE, the leading space keeps
            // the statement valid.
            return Query(where + " ORDER BY CarID", condition.TopCount ?? 0, nameValues.ToArray());
        }

        /// <summary>
        /// Returns the CarID of each car in the group as a string. An unknown group gives an empty
        /// array.
        /// </summary>
        public string[] GetCarListByGroupID(int groupId)
        {
            return Query("WHERE GroupID=@GroupID", 0, "@GroupID", groupId).ConvertAll(c => c.CarId.ToString()).ToArray();
        }

        public bool UpdateCarUploadStatus(int carId, int status)
        {
            // Returns true when a row with this CarID was changed and false when no such row
            // exists.
            return Execute("UPDATE Park_CarInfo SET uploaded=@uploaded WHERE CarID=@CarID", "@uploaded", status, "@CarID", carId) != 0;
        }

        /// <summary>
        /// Returns the row count from the INSERT, 1 on success, not the new CarID. To get the id,
        /// read the car back by plate or card number.
        /// </summary>
        public int AddCar(CarModel carInfo)
        {
            return Execute(SQL_INSERT,
                "@LicensePlateNo", carInfo.LicensePlate, "@LicensePlateNo2", carInfo.LicensePlate2, "@CarType", carInfo.CarTypeID,
                "@BrandID", carInfo.BrandID, "@ColorID", carInfo.ColorID, "@CardNo", carInfo.CardNo, "@GroupID", carInfo.GroupID,
                "@Description", carInfo.Description, "@COperID", carInfo.CreateOperID, "@CDateTime", carInfo.CreateDate,
                "@LMOperID", carInfo.UpdateOperID, "@LMDateTime", carInfo.UpdateDate, "@CarDot", carInfo.CarDot,
                "@PlateColor", carInfo.PlateColor, "@PlateColor2", carInfo.PlateColor2);
        }

        public int UpdateCardNo(string licensePlate, string cardNo)
        {
            // Matches LicensePlateNo only, not LicensePlateNo2, and changes every row with that
            // plate. Returns how many rows changed.
            return Execute("UPDATE Park_CarInfo SET CardNo=@CardNo WHERE LicensePlateNo=@LicensePlateNo", "@CardNo", cardNo, "@LicensePlateNo", licensePlate);
        }

        public byte[] GetCarPhotoByCardNo(string cardNo)
        {
            return GetPhoto("WHERE CardNo=@CardNo", "@CardNo", cardNo);
        }

        public byte[] GetCarPhotoByLicensePlate(string licensePlate)
        {
            return GetPhoto("WHERE LicensePlateNo=@LicensePlateNo", "@LicensePlateNo", licensePlate);
        }

        /// <summary>
        /// Uses the same pairing as Query and Execute and returns ExecuteScalar's value, the first
        /// column of the first row.
        /// </summary>
        private object Scalar(string sql, params object[] nameValues)
        {
            DBAccessor.CreateParameters(nameValues.Length / 2);
            for (int i = 0; i < nameValues.Length / 2; i++)
            {
                DBAccessor.AddParameters(i, (string)nameValues[2 * i], nameValues[2 * i + 1] ?? DBNull.Value);
            }
            object value = DBAccessor.ExecuteScalar(sql);
            DBAccessor.ClearParameters();
            return value;
        }

        /// <summary>
        /// Maps both null (no row) and DBNull (NULL column) to an empty string, so the lookups
        /// below return empty text, never null.
        /// </summary>
        private static string Text(object value)
        {
            return value == null || DBNull.Value == value ? string.Empty : Convert.ToString(value);
        }

        /// <summary>
        /// 入场岗亭编号: the entry controller of the plate's current entry (Park_InData and its detail row)
        /// </summary>
        public string GetInControllerNo(string carNumber)
        {
            // Takes the plate's latest entry by InDateTime and reads InControllerNo from its
            // detail row, joined on CardInID. An empty string means no entry was found.
            return Text(Scalar("SELECT TOP 1 b.InControllerNo FROM Park_InData a INNER JOIN Park_InDataDetail b ON a.CardInID=b.CardInID "
                + "WHERE a.LicensePlate=@LicensePlate ORDER BY a.InDateTime DESC", "@LicensePlate", carNumber));
        }

        /// <summary>
        /// 离场岗亭编号: the column type names ("InControllerNo" or "OutControllerNo") of the plate's last exit record
        /// </summary>
        public string GetOutControllerNo(string carNumber, string type)
        {
            // type is concatenated into the SELECT list, so only these two column names are
            // accepted. Anything else throws before any SQL runs.
            if (type != "InControllerNo" && type != "OutControllerNo")
                throw new ArgumentOutOfRangeException("type");
            return Text(Scalar("SELECT TOP 1 " + type + " FROM Park_InOutDataDetail WHERE OutLicensePlate=@LicensePlate ORDER BY OutDateTime DESC",
                "@LicensePlate", carNumber));
        }

        public string GetPlateColor(string carNumber)
        {
            // Reads from the plate's latest entry in Park_InData, not from Park_CarInfo, and
            // returns empty when the plate has no entry.
            return Text(Scalar("SELECT TOP 1 PlateColor FROM Park_InData WHERE LicensePlate=@LicensePlate ORDER BY InDateTime DESC", "@LicensePlate", carNumber));
        }

        public string GetCarType(string carNumber)
        {
            // Uses the same latest-entry lookup as GetPlateColor and returns the stored CarType as
            // text.
            return Text(Scalar("SELECT TOP 1 CarType FROM Park_InData WHERE LicensePlate=@LicensePlate ORDER BY InDateTime DESC", "@LicensePlate", carNumber));
        }

        /// <summary>
        /// "1" when the plate has a booking whose time span holds now (Park_BookingOrder, Credential is the plate), else "0"
        /// </summary>
        public string IsBookingCar(string carNumber)
        {
            // Both bounds are inclusive and use the database server's clock through GETDATE().
            // COUNT always returns one row, so count is a number even when nothing matches.
            object count = Scalar("SELECT COUNT(0) FROM Park_BookingOrder WHERE Credential=@LicensePlate AND StartTime<=GETDATE() AND GETDATE()<=EndTime",
                "@LicensePlate", carNumber);
            return Convert.ToInt32(count) > 0 ? "1" : "0";
        }

        /// <summary>
        /// 实收金额: the amounts charged at the exits between start and end
        /// </summary>
        public double GetSsMoney(DateTime start, DateTime end)
        {
            // BETWEEN includes both start and end. SUM over no rows yields NULL, which is returned
            // as 0.
            object sum = Scalar("SELECT SUM(Amount) FROM Park_InOutDataDetail WHERE OutDateTime BETWEEN @Start AND @End", "@Start", start, "@End", end);
            return sum == null || DBNull.Value == sum ? 0 : Convert.ToDouble(sum);
        }

        public long GetParkTimeByPlateNo(string plateNo, long cardInOutId)
        {
            // Both the plate and the CardInOutID must match. Returns 0 when no row matches or
            // ParkTime is NULL.
            object parkTime = Scalar("SELECT TOP 1 ParkTime FROM Park_InOutData WHERE LicensePlate=@LicensePlate AND CardInOutID=@CardInOutID",
                "@LicensePlate", plateNo, "@CardInOutID", cardInOutId);
            return parkTime == null || DBNull.Value == parkTime ? 0 : Convert.ToInt64(parkTime);
        }

        /// <summary>
        /// A plate is a monthly car when one of its cards in Park_CardInfo has the monthly type 26 (as CardDaoSqlServer.UpdateParkCardInfo).
        /// </summary>
        public bool IsMonthCar(string licensePlate)
        {
            // The plate may match either of the car's two plate columns, and the car's CardNo
            // links it to Park_CardInfo.
            object count = Scalar("SELECT COUNT(1) FROM Park_CarInfo a INNER JOIN Park_CardInfo b ON a.CardNo=b.CardNo "
                + "WHERE (a.LicensePlateNo=@LicensePlate OR a.LicensePlateNo2=@LicensePlate) AND b.ParkCardTypeID=26", "@LicensePlate", licensePlate);
            return count != null && DBNull.Value != count && Convert.ToInt32(count) > 0;
        }

        private static NotSupportedException Unsupported(string member)
        {
            return new NotSupportedException("CarDaoSqlServer." + member + ": the table it reads is named by no code in the suite");
        }

        /// <summary>
        /// 按任务取车辆: the first call of a task (Status 0) records the ids of the monthly cars (with a card number; with a
        /// car dot when hasCarDot is true) changed in [startDate, endDate) in the task's temp data (Pub_MQTaskTempData,
        /// as the other DAOs' ...ByTask do); every call then reads up to count of the cars still listed there.
        /// </summary>
        public List<CarModel> GetCarListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate, bool? hasCarDot)
        {
            // A null task yields an empty list, and no temp data is written.
            if (task == null)
                return new List<CarModel>();
            // Only a task still in Status 0 records its car list. Later calls go straight to the
            // read below, so the list is fixed at the first call.
            if (task.Status == 0)
            {
                List<object> nameValues = new List<object>();
                string where = "WHERE ISNULL(CardNo,'')<>''";
                // ISNULL(LMDateTime,CDateTime) uses the last change time when it is set and the
                // creation time otherwise. The range is half-open, so a car changed exactly at
                // endDate falls into the next range.
                if (startDate.HasValue)
                {
                    where += " AND ISNULL(LMDateTime,CDateTime)>=@StartDate";
                    nameValues.Add("@StartDate");
                    nameValues.Add(startDate.Value);
                }
                if (endDate.HasValue)
                {
                    where += " AND ISNULL(LMDateTime,CDateTime)<@EndDate";
                    nameValues.Add("@EndDate");
                    nameValues.Add(endDate.Value);
                }
                if (hasCarDot.HasValue)
                    where += hasCarDot.Value ? " AND ISNULL(CarDot,'')<>''" : " AND ISNULL(CarDot,'')=''";
                // Query with top 0 fetches every matching car so its CarID can be taken.
                // AddTaskTempData throws if recording fails, so the read below does not run after
                // a failed recording.
                AddTaskTempData(task, Query(where, 0, nameValues.ToArray()).ConvertAll(c => (long)c.CarId));
            }
            // Reads up to count cars still in the task's temp data; a count of 0 or less removes
            // the TOP and returns them all. The EXISTS on Pub_MQCommandGetTask returns nothing
            // once the task row is gone. @TaskId serves both EXISTS clauses.
            return Query("WHERE EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoID=@TaskId) AND " + InTaskTempData, count,
                "@TaskId", task.AutoID);
        }

        /// <summary>
        /// 按主键取车辆: record ids end in the CarID ("..._12" gives 12; others are skipped); the first call of a task
        /// records them in its temp data, and the cars among them still listed there are read.
        /// </summary>
        public List<CarModel> GetCarListByIds(MQCommandGetTaskModel task, List<string> recordIds)
        {
            // Null or empty record ids return an empty list before any temp data is written.
            if (recordIds == null || recordIds.Count == 0)
                return new List<CarModel>();
            List<long> ids = new List<long>();
            foreach (string recordId in recordIds)
            {
                // Example: car_12 gives 12 and a plain 12 gives 12, while car_x and an empty
                // string are skipped. Empty pieces from doubled or trailing underscores are
                // dropped, so a_12_ still ends in 12.
                string[] parts = recordId.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                long id;
                if (parts.Length > 0 && long.TryParse(parts[parts.Length - 1], out id))
                    ids.Add(id);
            }
            // The ids are recorded only while the task is in Status 0, as in GetCarListByTask.
            // This happens before the check for no ids, so a first call with no usable id still
            // runs the recording step with an empty list.
            if (task.Status == 0)
                AddTaskTempData(task, ids);
            // @TaskId is added first because InTaskTempData needs it, and the numbered @CarID
            // parameters follow.
            List<object> nameValues = new List<object> { "@TaskId", task.AutoID };
            List<string> names = new List<string>();
            for (int i = 0; i < ids.Count; i++)
            {
                names.Add("@CarID" + i);
                nameValues.Add("@CarID" + i);
                nameValues.Add(ids[i]);
            }
            // With no parsable id there is no IN list to build, so an empty list is returned.
            if (names.Count == 0)
                return new List<CarModel>();
            return Query("WHERE CarID IN (" + string.Join(",", names) + ") AND " + InTaskTempData, 0, nameValues.ToArray());
        }

        private const string InTaskTempData = "EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId=@TaskId AND TableName='Park_CarInfo' "
                                            + "AND RecordId=CAST(Park_CarInfo.CarID AS varchar(50)))";

        // the task's cars go to its temp data through Pub_MQTaskTempData_AddBatch, whose statement lists the CarIDs themselves
        private static void AddTaskTempData(MQCommandGetTaskModel task, List<long> carIds)
        {
            // The ids are longs, so joining them into the SQL text yields only digits, commas and
            // minus signs. Example: ids 3 and 7 give SELECT CarID FROM Park_CarInfo WHERE CarID IN
            // (3,7). An empty list gives IN (NULL), which keeps the statement valid and selects
            // nothing.
            string sql = "SELECT CarID FROM Park_CarInfo WHERE CarID IN (" + (carIds.Count > 0 ? string.Join(",", carIds) : "NULL") + ")";
            int result = new SyncTaskBusiness().AddBatchMQTaskTempData(task.AutoID, "Park_CarInfo", "CarID", sql);
            // Any non-zero result counts as a failure and is raised with the task id and the code
            // in the message.
            if (result != 0)
                throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, result));
        }

        // the car dot's upload flag (DotUploaded) is its own column beside the car's (uploaded)
        public bool UpdatCarDotUploadStatus(int carId, int status)
        {
            // Returns true when the car's row was changed. GetCarList's DotUploadStatus filter
            // reads this same column.
            return Execute("UPDATE Park_CarInfo SET DotUploaded=@DotUploaded WHERE CarID=@CarID", "@DotUploaded", status, "@CarID", carId) != 0;
        }

        /// <summary>
        /// These members throw as soon as they are called and touch no table. Unsupported puts the
        /// member's name into the message, so the caller's NotSupportedException names the call.
        /// </summary>
        public string GetAeceivable(string carNumber) => throw Unsupported("GetAeceivable");
        public string GetDiscount(string carNumber) => throw Unsupported("GetDiscount");
        public string GetAmount(string carNumber) => throw Unsupported("GetAmount");
        public string GetIsFree(string carNumber) => throw Unsupported("GetIsFree");
        public FreeCarModel GetFreeCarByCardNo(string cardNo) => throw Unsupported("GetFreeCarByCardNo");
        public FreeCarModel GetFreeCarByLicensePlate(string licensePlate) => throw Unsupported("GetFreeCarByLicensePlate");
        public List<FreeCarModel> GetFreeCarList(FreeCarConditionModel condition) => throw Unsupported("GetFreeCarList");
        public DataTable GetMonthCarList() => throw Unsupported("GetMonthCarList");
        public int UpdateMonthUploadStatus() => throw Unsupported("UpdateMonthUploadStatus");
        public bool UpdateItemIdForCar(Dictionary<string, string> list) => throw Unsupported("UpdateItemIdForCar");
        public DataTable GetParkCardOperator() => throw Unsupported("GetParkCardOperator");
        public bool UpdateCardOperateStatus(List<int> listAutoID) => throw Unsupported("UpdateCardOperateStatus");
        public DataTable GetParkFixedCar() => throw Unsupported("GetParkFixedCar");
        public int UpdateFixedUploadStatus() => throw Unsupported("UpdateFixedUploadStatus");
        public bool UpdateMonthCarStatus(List<string> carNoList) => throw Unsupported("UpdateMonthCarStatus");
        public DataTable GetBaseAreaInfo() => throw Unsupported("GetBaseAreaInfo");
        public bool UpdateAreaItemId(Dictionary<string, string> list) => throw Unsupported("UpdateAreaItemId");
        public DataTable GetAlnoroDeviceAlarm() => throw Unsupported("GetAlnoroDeviceAlarm");
        public DataTable GetJianfaDeviceAlarm() => throw Unsupported("GetJianfaDeviceAlarm");
        public bool UpdateDeviceAlarmStatus(Dictionary<int, string> dic) => throw Unsupported("UpdateDeviceAlarmStatus");
        public DataTable GetJianFaMonthCharge(DateTime dtStart, DateTime dtEnd) => throw Unsupported("GetJianFaMonthCharge");
        public DataTable GetJianFaCarInfo() => throw Unsupported("GetJianFaCarInfo");
        public DataTable GetJianFaFixedIncome(DateTime dtQuery) => throw Unsupported("GetJianFaFixedIncome");
        public DataTable GetJianfaShiftRecord() => throw Unsupported("GetJianfaShiftRecord");
        public DataTable GetAlnoRoMonthCharge(DateTime dtStart, DateTime dtEnd) => throw Unsupported("GetAlnoRoMonthCharge");
        public DataTable GetAlnoRoCarInfo() => throw Unsupported("GetAlnoRoCarInfo");
        public int UpdateCarPositionInfo() => throw Unsupported("UpdateCarPositionInfo");
        public int UpdateCarPositionStatusInfo(List<string> carDotList) => throw Unsupported("UpdateCarPositionStatusInfo");
        public DataTable GetAlnoRoFixedIncome(DateTime dtQuery) => throw Unsupported("GetAlnoRoFixedIncome");
        public DataTable GetParkServiceDORVIREL() => throw Unsupported("GetParkServiceDORVIREL");
        public int GetParkServiceDORVIRELCount() => throw Unsupported("GetParkServiceDORVIRELCount");
        public bool UpdateServiceID(Dictionary<string, string> list) => throw Unsupported("UpdateServiceID");
        public bool UpdateParkServiceUploadStatus() => throw Unsupported("UpdateParkServiceUploadStatus");
        public DataTable GetParkServiceOperatorDORVIREL(int type) => throw Unsupported("GetParkServiceOperatorDORVIREL");
        public int UpdateParkSerOperStatus(int type, Dictionary<string, string> dicList, List<int> operIDList) => throw Unsupported("UpdateParkSerOperStatus");
        public DataTable GetParkEquipStatusDORVIREL(int type) => throw Unsupported("GetParkEquipStatusDORVIREL");
        public DataTable GetParkBlackDORVIREL() => throw Unsupported("GetParkBlackDORVIREL");
        public DataTable GetExceptChargeDORVIREL(DateTime dtToday) => throw Unsupported("GetExceptChargeDORVIREL");
        public DataTable GetSFGZJFTCC() => throw Unsupported("GetSFGZJFTCC");
        public DataTable GetYXKTJFTCC() => throw Unsupported("GetYXKTJFTCC");
        public int SetYXKTJFTCCStatus() => throw Unsupported("SetYXKTJFTCCStatus");
        public bool UpdateYXKTJFTCCStatus(Dictionary<int, string> dic) => throw Unsupported("UpdateYXKTJFTCCStatus");
        public DataTable GetCarPositionRelaion() => throw Unsupported("GetCarPositionRelaion");
        public int UpdateCarPosition() => throw Unsupported("UpdateCarPosition");
        public int UpdateCarPositionStatus(List<string> carDotList) => throw Unsupported("UpdateCarPositionStatus");
        public DataTable GetBasePersonAreaDORVIREL() => throw Unsupported("GetBasePersonAreaDORVIREL");
        public DataTable GetAlnoroShiftRecord() => throw Unsupported("GetAlnoroShiftRecord");
        public bool UpdateShiftRecordStatus(List<int> workIDList) => throw Unsupported("UpdateShiftRecordStatus");
        public DataTable GetCardServiceRelation() => throw Unsupported("GetCardServiceRelation");
        public List<DORVIRELTempSummaryItem> GetTempSummary(DateTime stratTime, DateTime endTime) => throw Unsupported("GetTempSummary");
        public List<DORVIRELMcardSummaryItem> GetMcardSummary(DateTime stratTime, DateTime endTime) => throw Unsupported("GetMcardSummary");
        public List<DORVIRELBasicSummaryItem> GetBasicSummary() => throw Unsupported("GetBasicSummary");
        public DataTable GetCaltavioCarType() => throw Unsupported("GetCaltavioCarType");
        public int UpdateCarTypeStatus(int carTypeId) => throw Unsupported("UpdateCarTypeStatus");
        public DataTable GetCaltavioDelCarType() => throw Unsupported("GetCaltavioDelCarType");
        public int UpdateDelCarTypeStatus(int carTypeId) => throw Unsupported("UpdateDelCarTypeStatus");
        public DataTable GetCaltavioBlackList() => throw Unsupported("GetCaltavioBlackList");
        public int UpdateBlackStatus(string autoID) => throw Unsupported("UpdateBlackStatus");
        public DataTable GetCaltavioDelBlackList() => throw Unsupported("GetCaltavioDelBlackList");
        public int UpdateDelBlackStatus(string autoID) => throw Unsupported("UpdateDelBlackStatus");
        public DataTable GetCaltavioOpenStrobe() => throw Unsupported("GetCaltavioOpenStrobe");
        public int UpdateOpenStrobeStatus(string autoID) => throw Unsupported("UpdateOpenStrobeStatus");
        public DataTable GetCaltavioCarIn() => throw Unsupported("GetCaltavioCarIn");
        public int UpdateCarInStatus(string cardInId) => throw Unsupported("UpdateCarInStatus");
        public DataTable GetCaltavioCarInOut() => throw Unsupported("GetCaltavioCarInOut");
        public int UpdateCarInOutStatus(string cardInOutId) => throw Unsupported("UpdateCarInOutStatus");
        public DataTable GetCaltavioPicFile(int type) => throw Unsupported("GetCaltavioPicFile");
        public int UpdatePicFileStatus(int type, string cardId) => throw Unsupported("UpdatePicFileStatus");
    }
}
