/*
 * Reads device alarms and trouble reports from SQL Server, turns each row into an alarm package,
 * and records how far each alarm has got in being sent. Rows are converted by DBResultSetProcessor
 * objects. The class itself builds upload packages from the live state table, and nested
 * processors build upload or sync packages from the trouble, notice and history tables.
 * GetTroubleList brings Pub_MonNotice in line with RM_TroubleUpload by inserting, updating or
 * archiving notices before the packages are returned. UpdateSendStatus or UpdateFlag write send
 * progress back, and ResetSendStatus and ResetFlag return rows left in Sending to Unsend.
 */
using tordenia.os.Common;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Status;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.DeviceStatus
{
    public class DeviceStatusDaoSqlServer : DaoBase, DeviceStatusDao, DBResultSetProcessor
    {
        /// <summary>
        /// {0} receives the numeric value of a DataSendStatus, so only live state rows at that
        /// stage of sending are read.
        /// </summary>
        const string SELECT_SQL_SEND =
            @"
            SELECT a.AutoID
                  ,a.DevNo
                  ,b.TypeID
                  ,a.StateID
                  ,a.CDateTime AS OccurTime
                  ,a.IsPrimary
                  ,a.Remark
                  ,a.SendStatus
             FROM Pub_MonDeviceDynamicState a
        LEFT JOIN Pub_MonDeviceInfo b 
               ON a.DevNo=b.DevNo
            WHERE a.SendStatus={0} AND a.StateID=3 AND b.TypeID=4
        ";

        /// <summary>
        /// Same columns as SELECT_SQL_SEND but read from the record table, for rows created after
        /// the date in {0}. There is no IsPrimary column, and SendStatus is a constant that
        /// ProcessDeviceStatusResultSet casts to DataSendStatus.
        /// </summary>
        const string SELECT_SQL_HISTORY =
            @"
            SELECT a.AutoID
                  ,a.DevNo
                  ,b.TypeID
                  ,a.StateID
                  ,a.CDateTime AS OccurTime
                  ,a.Remark
                  ,2 AS SendStatus
              FROM Pub_MonDeviceDynamicStateRecord a
         LEFT JOIN Pub_MonDeviceInfo b 
                ON a.DevNo=b.DevNo
             WHERE a.CDateTime>CONVERT(DateTime,'{0}',111) AND a.StateID=3 AND b.TypeID=4
        ";

        /// <summary>
        /// The first branch picks reports with Status 0 that have no Pub_MonNotice row for the same
        /// device and code. The second picks reports whose notice has a Type different from the
        /// report's Status, or the same Type with a Flag that is NULL or 0. UNION ALL keeps both
        /// sets without removing duplicates.
        /// </summary>
        const string SELECT_SQL_TROUBLE = @"
            SELECT DeviceID,TroubleID,TroubleDateTime,Status FROM RM_TroubleUpload a 
            WHERE NOT EXISTS(SELECT * FROM Pub_MonNotice b WHERE b.DevNo=a.DeviceID and b.description = a.TroubleID) and a.status=0
            Union ALL
            SELECT DeviceID,TroubleID,TroubleDateTime,Status FROM RM_TroubleUpload a 
            WHERE EXISTS(SELECT * FROM Pub_MonNotice b WHERE b.DevNo=a.DeviceID and b.description = a.TroubleID and (b.Type<>a.Status OR (b.Type=a.Status and (b.Flag IS NULL or b.Flag=0))))";
        /// <summary>
        /// Both notice queries share one column list so the same row mapping reads either table;
        /// callers append their own WHERE clause.
        /// </summary>
        const string SELECT_SQL_MONNOTICE = "SELECT AutoID,DevNo,Type,Description,OperID,OperDate,CDateTime,Flag FROM Pub_MonNotice";
        const string SELECT_SQL_MONNOTICE_HISTORY = "SELECT AutoID,DevNo,Type,Description,OperID,OperDate,CDateTime,Flag FROM Pub_MonNoticeHistory";

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null, which string.Format writes as empty text.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Type 0 maps to Level 4 and any other Type to 8, the inverse of the Level-to-Type mapping
        /// used when notices are written. OperDate, when present, becomes the retract time.
        /// ResetModel runs last, so the stored trouble code in Description is replaced by a reason
        /// number and text.
        /// </summary>
        static void ProcessMonNoticeResultSet(DataRow row, AlarmUploadReqPackage model)
        {
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.ObjectType = 4;
            model.Level = Convert.ToInt32(row["Type"]) == 0 ? 4 : 8;
            model.Type = 1;
            model.ObjectID = Convert.ToString(row["DevNo"]);
            model.Description = Convert.ToString(row["Description"]);
            if (DBNull.Value != row["CDateTime"])
            {
                model.OccurTime = Convert.ToDateTime(row["CDateTime"]);
            }
            if (DBNull.Value != row["OperDate"])
            {
                model.RetractTime = Convert.ToDateTime(row["OperDate"]);
            }
            model.SendStatus = DataSendStatus.Unsend;
            ResetModel(model);
        }


        #region Implementation of DBResultSetProcessor

        /// <summary>
        /// GetAlarmList passes this object as the processor, so each live state row becomes an
        /// upload request with a fresh sequence number.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            AlarmUploadReqPackage model = new AlarmUploadReqPackage();
            model.Version = PackageUtil.NewSeqNo();
            model.Status = (int)DataPackageStatus.Request;
            model.CommandID = 0xF10001;
            ProcessDeviceStatusResultSet(row, model);
            return model;
        }

        /// <summary>
        /// Shared by the live and history paths. Both queries alias CDateTime as OccurTime and
        /// supply SendStatus, so the same column names work for either. A NULL occur time leaves
        /// the package's default value.
        /// </summary>
        static void ProcessDeviceStatusResultSet(DataRow row, AlarmUploadReqPackage model)
        {
            model.AutoID = Convert.ToInt32(row["AutoID"]);
            model.ObjectType = Convert.ToInt32(row["TypeID"].ToString());
            model.Reason = Convert.ToInt32(row["StateID"].ToString());
            model.Level = 4;
            model.Type = 1;
            model.ObjectID = row["DevNo"].ToString();
            model.Description = row["Remark"].ToString();

            if (DBNull.Value != row["OccurTime"])
            {
                model.OccurTime = Convert.ToDateTime(row["OccurTime"].ToString());
            }

            model.SendStatus = (DataSendStatus)Convert.ToInt32(row["SendStatus"].ToString());
        }

        #endregion


        #region Implementation of DeviceStatusDao

        /// <summary>
        /// ToString("D") writes the enum's number into the query, so passing Unsend selects only
        /// rows stored with that number.
        /// </summary>
        public List<Package> GetAlarmList(DataSendStatus sendStatus)
        {
            return this.DBAccessor.Query<Package>(string.Format(SELECT_SQL_SEND, sendStatus.ToString("D")), this);
        }


        /// <summary>
        /// Uses DeviceStatusHistoryProcessor, so the results are sync packages rather than upload
        /// requests.
        /// </summary>
        public List<Package> GetAlarmStatusHistoryAfter(DateTime date)
        {
            return this.DBAccessor.Query<Package>(string.Format(SELECT_SQL_HISTORY,DateUtil.Format(date)), new DeviceStatusHistoryProcessor());
        }


        /// <summary>
        /// Every package gets the same status inside one transaction, and the method returns the
        /// sum of affected rows. Any failure, including a package that is not an
        /// AlarmUploadReqPackage, rolls back all updates and rethrows. A null or empty list returns
        /// 0 without opening a transaction.
        /// </summary>
        public int UpdateSendStatus(List<Package> packages, DataSendStatus sendStatus)
        {
            var updateCount = 0;
            // 开启事务
            if (packages != null && packages.Count > 0)
            {
                this.DBAccessor.BeginTransaction();
                try
                {

                    foreach (var p in packages)
                    {
                        updateCount += UpdateSendStatus(((AlarmUploadReqPackage)p), sendStatus);
                    }

                    this.DBAccessor.CommitTransaction();
                }
                catch (Exception e)
                {
                    this.DBAccessor.RollbackTransaction();
                    throw e;
                }
            }

            return updateCount;
        }

        public int UpdateSendStatus(AlarmUploadReqPackage package, DataSendStatus sendStatus)
        {
            // Undefined means "keep the status already on the package" instead of writing a fixed one.
            var sStatus = sendStatus == DataSendStatus.Undefined ? package.SendStatus : sendStatus;

            // The row is matched by AutoID, so the package must carry the
            // Pub_MonDeviceDynamicState key that ProcessResultSet read.
            return this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pub_MonDeviceDynamicState SET SendStatus={0} Where AutoID={1}",
                sStatus.ToString("D"),
                package.AutoID));
        }

        /// <summary>
        /// Uses the same status choice as UpdateSendStatus but stores it in Pub_MonNotice.Flag, so
        /// AutoID must be a notice key such as the one GetTroubleList assigns.
        /// </summary>
        public int UpdateFlag(AlarmUploadReqPackage package, DataSendStatus sendStatus)
        {
            var sStatus = sendStatus == DataSendStatus.Undefined ? package.SendStatus : sendStatus;

            return this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pub_MonNotice SET Flag={0} Where AutoID={1}",
                sStatus.ToString("D"),
                package.AutoID));
        }

        /// <summary>
        /// Moves rows left in Sending back to Unsend so they are picked up and sent again.
        /// </summary>
        public int ResetSendStatus()
        {
            return this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pub_MonDeviceDynamicState SET SendStatus={0} Where SendStatus={1}", DataSendStatus.Unsend.ToString("D"), DataSendStatus.Sending.ToString("D")));
        }
        /// <summary>
        /// Counterpart of ResetSendStatus for notices: Flag values left at Sending go back to
        /// Unsend.
        /// </summary>
        public int ResetFlag()
        {
            return this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pub_MonNotice SET Flag={0} Where Flag={1}", DataSendStatus.Unsend.ToString("D"), DataSendStatus.Sending.ToString("D")));
        }

        /// <summary>
        /// Rebuilds Pub_MonDeviceInfo from scratch. Every row is deleted, then one row is inserted
        /// per DeviceName among devices with DeviceTypeID 200, taking the largest DeviceId and
        /// TypeID 4, which is the type the alarm queries filter on.
        /// </summary>
        public int UpdateMonDeviceInfos()
        {
            return this.DBAccessor.ExecuteNonQuery(@"
                delete from Pub_MonDeviceInfo;
                insert into Pub_MonDeviceInfo(DevNo,DevName,TypeID)
                select MAX(DeviceId) as DeviceId,DeviceName,4 from Pub_DeviceInfo where DeviceTypeID=200 group by DeviceName");
        }

        /// <summary>
        /// Each trouble row is matched to its notice by device and raw trouble code before
        /// ResetModel replaces that code with text, so this order of steps must be kept.
        /// </summary>
        public List<Package> GetTroubleList()
        {
            List<Package> list = this.DBAccessor.Query<Package>(string.Format(SELECT_SQL_TROUBLE), new TroubleProcessor());
            if (list != null)
            {
                AlarmUploadReqPackage newPack;
                Package oldPack;
                foreach (var p in list)
                {
                    newPack = (AlarmUploadReqPackage)p;
                    oldPack = GetMonNotice(newPack.ObjectID, newPack.Description);
                    if (oldPack == null)
                    {
                        // A new trouble gets a fresh notice row, and that row's identity becomes
                        // the package key.
                        newPack.AutoID = InsertMonNotice(newPack);
                    }
                    else
                    {
                        // A level different from the stored notice means the report's status has
                        // changed. UpdateFlag then either updates the notice in place or archives
                        // it and starts a new one.
                        if (newPack.Level != ((AlarmUploadReqPackage)oldPack).Level)
                        {
                            newPack.AutoID = UpdateFlag(newPack, oldPack);
                        }
                        else
                        {
                            // An unchanged level reuses the existing notice key.
                            newPack.AutoID = ((AlarmUploadReqPackage)oldPack).AutoID;
                        }

                        // When the old notice had no retract time, this package reports the end of
                        // that alarm. For example, an alarm raised at 08:00 and cleared at 09:00
                        // goes out with OccurTime 08:00 and RetractTime 09:00.
                        if (newPack.Level != ((AlarmUploadReqPackage)oldPack).Level && DateUtil.IsEmpty(((AlarmUploadReqPackage)oldPack).RetractTime))
                        {
                            newPack.RetractTime = newPack.OccurTime;
                            newPack.OccurTime = ((AlarmUploadReqPackage)oldPack).OccurTime;
                        }
                    }
                    ResetModel(newPack);
                }
            }

            return list;
        }

        /// <summary>
        /// Maps four known trouble codes to a reason number and fixed text. Any other description
        /// becomes reason 0 with the unknown-reason text, so running this twice on one package
        /// turns a mapped text into reason 0.
        /// </summary>
        static void ResetModel(AlarmUploadReqPackage newPack)
        {
            switch (newPack.Description)
            {
                case "MC/DR/006":
                    newPack.Reason = 6;
                    newPack.Description = "出卡或收卡机已动作，但读写卡失败";
                    break;
                case "TC/KJ/003":
                    newPack.Reason = 3;
                    newPack.Description = "道闸不开";
                    break;
                case "TC/KJ/004":
                    newPack.Reason = 4;
                    newPack.Description = "道闸感应器死机";
                    break;
                case "TC/KJ/007":
                    newPack.Reason = 7;
                    newPack.Description = "出卡机不出卡";
                    break;
                default:
                    newPack.Reason = 0;
                    newPack.Description = "未知原因";
                    break;
            }
        }

        /// <summary>
        /// Returns the first notice for the device and raw code, or null when nothing matches. The
        /// returned package has already passed through ResetModel.
        /// </summary>
        public Package GetMonNotice(string devNo, string description)
        {
            List<Package> list = this.DBAccessor.Query<Package>(string.Format("{0} where DevNo='{1}' and Description='{2}'", SELECT_SQL_MONNOTICE, EscapeSql(devNo), EscapeSql(description)), new MonNoticeProcessor());
            return (list != null && list.Count != 0 ? list[0] : null);
        }

        /// <summary>
        /// Stores Level 4 as Type 0 and any other level as 1, and returns the new row's identity
        /// from SCOPE_IDENTITY, or 1 when no identity comes back.
        /// </summary>
        public int InsertMonNotice(Package monNotice)
        {
            AlarmUploadReqPackage p = (AlarmUploadReqPackage)monNotice;
            var autoId = DBAccessor.ExecuteScalar(CommandType.Text, string.Format(@"insert into Pub_MonNotice(DevNo,Type,Description,CDateTime) values('{0}',{1},'{2}',CONVERT(DateTime,'{3}',111)); select SCOPE_IDENTITY() as id", EscapeSql(p.ObjectID), p.Level == 4 ? 0 : 1, EscapeSql(p.Description), DateUtil.Format(p.OccurTime)));
            return (autoId == null || autoId == DBNull.Value) ? 1 : Convert.ToInt32(autoId.ToString());
        }

        public int UpdateFlag(Package newNotice, Package oldNotice)
        {
            var model = (AlarmUploadReqPackage)newNotice;
            var old = (AlarmUploadReqPackage)oldNotice;
            object autoId;
            // A notice without a retract time is still open, so its OperDate is set to the new
            // occur time and its Type to the new level, and the old key is returned.
            if (DateUtil.IsEmpty(old.RetractTime))
            {
                DBAccessor.ExecuteNonQuery(string.Format("update Pub_MonNotice set operdate=CONVERT(DateTime,'{0}',111),type={1} where DevNo='{2}' and description='{3}'", DateUtil.Format(model.OccurTime), model.Level == 4 ? 0 : 1, EscapeSql(model.ObjectID), EscapeSql(model.Description)));
                return old.AutoID;
            }
            else
            {
                // For a notice that has already been retracted, one batch copies it to
                // Pub_MonNoticeHistory, deletes it and inserts a fresh row, and the new identity
                // is returned (1 if none comes back).
                autoId = DBAccessor.ExecuteScalar(CommandType.Text, string.Format(@"
                            insert into Pub_MonNoticeHistory(DevNo,Type,Description,OperID,OperDate,CDateTime,Flag)
                            SELECT DevNo,Type,Description,OperID,OperDate,CDateTime,Flag FROM Pub_MonNotice where autoid={4};
                            delete from Pub_MonNotice where autoid={4};
                            insert into Pub_MonNotice(DevNo,Type,Description,CDateTime) values('{0}',{1},'{2}',CONVERT(DateTime,'{3}',111));
                            select SCOPE_IDENTITY() as id", EscapeSql(model.ObjectID), model.Level == 4 ? 0 : 1, EscapeSql(model.Description), DateUtil.Format(model.OccurTime),old.AutoID));

                return (autoId == null || autoId == DBNull.Value) ? 1 : Convert.ToInt32(autoId.ToString());
            }
        }

        public List<Package> GetTroubleListAfter(DateTime date)
        {
            // Returns notices created or operated after the date from both the current and history
            // tables. UNION ALL keeps rows from both tables even when they are identical.
            return this.DBAccessor.Query<Package>(string.Format(@"
                {0} where OperDate>CONVERT(DateTime,'{2}',111) OR CDateTime>CONVERT(DateTime,'{2}',111)
                UNION ALL
                {1} where OperDate>CONVERT(DateTime,'{2}',111) OR CDateTime>CONVERT(DateTime,'{2}',111)", SELECT_SQL_MONNOTICE, SELECT_SQL_MONNOTICE_HISTORY, DateUtil.Format(date)), new MonNoticeHistoryProcessor());
        }

        /// <summary>
        /// Produces upload requests from notice rows; GetMonNotice uses it.
        /// </summary>
        class MonNoticeProcessor : DBResultSetProcessor
        {
            #region Implementation of DBResultSetProcessor

            public object ProcessResultSet(DataRow row)
            {
                AlarmUploadReqPackage model = new AlarmUploadReqPackage();
                model.Version = PackageUtil.NewSeqNo();
                model.Status = (int)DataPackageStatus.Request;
                model.CommandID = 0xF10001;
                ProcessMonNoticeResultSet(row, model);
                return model;
            }
            #endregion
        }

        /// <summary>
        /// Uses the same notice mapping but produces sync packages with a different command ID;
        /// GetTroubleListAfter uses it.
        /// </summary>
        class MonNoticeHistoryProcessor : DBResultSetProcessor
        {
            #region Implementation of DBResultSetProcessor

            public object ProcessResultSet(DataRow row)
            {
                AlarmSyncResPackage model = new AlarmSyncResPackage();
                model.Version = PackageUtil.NewSeqNo();
                model.Status = (int)DataPackageStatus.Request;
                model.CommandID = 0xF10004;
                ProcessMonNoticeResultSet(row, model);
                return model;
            }
            #endregion
        }

        /// <summary>
        /// Status 0 gives Level 4 and any other value gives 8. Description keeps the raw TroubleID,
        /// with no ResetModel here, so GetTroubleList can look up notices by that code.
        /// </summary>
        class TroubleProcessor : DBResultSetProcessor
        {
            #region Implementation of DBResultSetProcessor

            public object ProcessResultSet(DataRow row)
            {
                AlarmUploadReqPackage model = new AlarmUploadReqPackage();
                model.Version = PackageUtil.NewSeqNo();
                model.Status = (int)DataPackageStatus.Request;
                model.CommandID = 0xF10001;
                model.ObjectType = 4;
                model.Level = Convert.ToInt32(row["Status"]) == 0 ? 4 : 8;
                model.Type = 1;
                model.ObjectID = Convert.ToString(row["DeviceID"]);
                model.Description = Convert.ToString(row["TroubleID"]);
                if (DBNull.Value != row["TroubleDateTime"])
                {
                    model.OccurTime = Convert.ToDateTime(row["TroubleDateTime"].ToString());
                }
                model.SendStatus = DataSendStatus.Unsend;

                return model;
            }

            #endregion
        }

        /// <summary>
        /// Produces sync packages from record table rows for GetAlarmStatusHistoryAfter.
        /// </summary>
        class DeviceStatusHistoryProcessor : DBResultSetProcessor
        {
            #region Implementation of DBResultSetProcessor

            public object ProcessResultSet(DataRow row)
            {
                AlarmSyncResPackage model = new AlarmSyncResPackage();
                model.Version = PackageUtil.NewSeqNo();
                model.Status = (int)DataPackageStatus.Request;
                model.CommandID = 0xF10004;
                ProcessDeviceStatusResultSet(row, model);
                return model;
            }
            #endregion
        }

        /// <summary>
        /// Status is 1 unless StatusTime is more than 20 seconds older than the local clock, in
        /// which case it is 2. For example, a time 25 seconds ago gives 2, and a NULL time stays 1.
        /// </summary>
        class DeviceOnlineStatus : DBResultSetProcessor
        {
            #region Implementation of DBResultSetProcessor

            public object ProcessResultSet(DataRow row)
            {
                DeviceStatusModel model = new DeviceStatusModel();

                if (DBNull.Value != row["AutoId"]) {
                    model.AutoId = Convert.ToInt32(row["AutoId"]);
                }
                if (DBNull.Value != row["ControllerNo1"]) {
                    model.ControllerNo = Convert.ToString(row["ControllerNo1"]);
                }
                model.DeviceStatus = 1;
                if (DBNull.Value != row["StatusTime"])
                {
                    model.StatusTime = Convert.ToDateTime(row["StatusTime"]);
                    if ((DateTime.Now - model.StatusTime).TotalSeconds > 20)
                    {
                        model.DeviceStatus = 2;
                    }
                }

                return model;
            }

            #endregion
        }

        #endregion



        /// <summary>
        /// Reads every Park_VideoSet row and derives each controller's status from how recent its
        /// StatusTime is.
        /// </summary>
        public List<DeviceStatusModel> GetDeviceStatus()
        {
            List<DeviceStatusModel> list = DBAccessor.Query<DeviceStatusModel>("select AutoId, ControllerNo1, StatusTime from Park_VideoSet", new DeviceOnlineStatus());
            return list;
        }
    }
}
