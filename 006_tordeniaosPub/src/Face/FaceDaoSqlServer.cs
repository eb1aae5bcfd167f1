/*
 * Stores and reads face enrollments with their per-module grants, the controller groups those
 * grants refer to, and the weekly pass-time schedules tied to them, all through DBAccessor with
 * named parameters. Every statement first registers its parameters with DBAccessor.AddCondition
 * and then runs, so a method's conditions and its SQL must stay together and in that order.
 * Reading an enrollment maps rows through ProcessResultSet and then calls LoadGrants for each
 * record. Writing one registers AddEnrollConditions before the insert or update and calls
 * SaveGrants only after a row changed. Group lookups build parameterized IN lists through InList,
 * and the schedule readers nest each allowance's time header and day rows under it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// 人脸备案、人脸权限组(Pub_VGrantM/Pub_VGrantD)与人脸通行时段(Acss_FaceAllowGroupTime/Acss_FaceTimeSectM/D)的SqlServer实现。
    /// 门禁授权的模块类型为171，通道为150；授权记录存于Pub_FaceGrant，UserID为人脸UUID。
    /// </summary>
    public class FaceDaoSqlServer : DaoBase, FaceDao, DBResultSetProcessor
    {
        /// <summary>
        /// Module codes are compared as strings with the ModuleType text read from Pub_FaceGrant,
        /// so a stored value must match exactly, for example "171", to land in Access or Gate.
        /// </summary>
        private const string MODULE_ACCESS = "171";
        private const string MODULE_GATE = "150";

        /// <summary>
        /// Has no WHERE clause so callers can append one. The LEFT JOIN keeps enrollments whose
        /// UserNo has no Pub_HR_User row; for those, UserName and MobileNo come back empty.
        /// </summary>
        private const string SQL_GET_ENROLL =
            @"SELECT f.UUID,f.UserNo,u.FstName AS UserName,u.Mobile AS MobileNo,u.Gender,f.RegisterTime,f.CardType,f.CardID,f.IDCard,
                     f.CertificationType,f.FaceImgData,f.FaceFeature,f.STATUS,f.Remark,f.COperID,f.CDateTime,f.LMOperID,f.LMDateTime
                FROM Pub_FaceEnroll f LEFT JOIN Pub_HR_User u ON f.UserNo=u.UserNo";

        /// <summary>
        /// Reads every grant row of one enrollment, whose UUID is stored in the UserID column.
        /// </summary>
        private const string SQL_GET_GRANT =
            "SELECT UUID,UserID,ModuleType,AllGrant,GrantID,GrantStr,StartTime,ExpiryTime FROM Pub_FaceGrant WHERE UserID=@UserID";

        /// <summary>
        /// Also left open for an appended WHERE, as GetFaceAllowGroupTimeList does.
        /// </summary>
        private const string SQL_GET_ALLOW =
            "SELECT AllowID,AllowName,TimeID,TimeName,ControllerNo,ControllerName,Remark,DownloadStatus FROM Acss_FaceAllowGroupTime";

        #region 人脸备案

        /// <summary>
        /// Row mapper handed to DBAccessor.Query for SQL_GET_ENROLL. It leaves Access and Gate
        /// unset; LoadGrants fills them afterwards.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            FaceEnrollModel model = new FaceEnrollModel();
            // Convert.ToString turns DBNull into an empty string, so text columns never come back
            // null. Nullable number and date columns are skipped when NULL and keep the model's
            // defaults.
            model.UUID = Convert.ToString(row["UUID"]);
            model.UserNo = Convert.ToString(row["UserNo"]);
            model.UserName = Convert.ToString(row["UserName"]);
            model.MobileNo = Convert.ToString(row["MobileNo"]);
            if (row["Gender"] != DBNull.Value) model.Gender = Convert.ToInt16(row["Gender"]);
            if (row["RegisterTime"] != DBNull.Value) model.RegisterTime = Convert.ToDateTime(row["RegisterTime"]);
            if (row["CardType"] != DBNull.Value) model.CardType = Convert.ToInt16(row["CardType"]);
            model.CardID = Convert.ToString(row["CardID"]);
            model.IDCard = Convert.ToString(row["IDCard"]);
            if (row["CertificationType"] != DBNull.Value) model.CertificationType = Convert.ToInt16(row["CertificationType"]);
            model.FaceImgData = Convert.ToString(row["FaceImgData"]);
            model.FaceFeature = Convert.ToString(row["FaceFeature"]);
            if (row["STATUS"] != DBNull.Value) model.Status = Convert.ToInt16(row["STATUS"]);
            model.Remark = Convert.ToString(row["Remark"]);
            if (row["COperID"] != DBNull.Value) model.COperID = Convert.ToInt32(row["COperID"]);
            if (row["CDateTime"] != DBNull.Value) model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            if (row["LMOperID"] != DBNull.Value) model.LMOperID = Convert.ToInt32(row["LMOperID"]);
            if (row["LMDateTime"] != DBNull.Value) model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            return model;
        }

        public List<FaceEnrollModel> GetFaceEnrollList()
        {
            List<FaceEnrollModel> list = DBAccessor.Query<FaceEnrollModel>(SQL_GET_ENROLL, this);
            // Runs one grant query per enrollment after the main query, so a list of N enrollments
            // costs N+1 round trips.
            foreach (FaceEnrollModel model in list)
            {
                LoadGrants(model);
            }
            return list;
        }

        public FaceEnrollModel GetFaceEnroll(string userNo)
        {
            DBAccessor.AddCondition("@UserNo", userNo);
            // FirstOrDefault gives null when no row matches, and LoadGrants passes null straight
            // through, so callers get null for an unknown UserNo.
            return LoadGrants(DBAccessor.Query<FaceEnrollModel>(SQL_GET_ENROLL + " WHERE f.UserNo=@UserNo", this).FirstOrDefault());
        }

        public FaceEnrollModel GetFaceEnrollById(string uuid)
        {
            DBAccessor.AddCondition("@UUID", uuid);
            return LoadGrants(DBAccessor.Query<FaceEnrollModel>(SQL_GET_ENROLL + " WHERE f.UUID=@UUID", this).FirstOrDefault());
        }

        /// <summary>
        /// Attaches at most one grant per module: rows for 171 go to Access and rows for 150 go to
        /// Gate. Any other module type is ignored, and if two rows share a module the later one
        /// replaces the earlier. Returns the same model so callers can chain it.
        /// </summary>
        private FaceEnrollModel LoadGrants(FaceEnrollModel model)
        {
            if (model == null)
            {
                return null;
            }
            DBAccessor.AddCondition("@UserID", model.UUID);
            foreach (DataRow row in Rows(SQL_GET_GRANT))
            {
                PubFaceGrantModel grant = new PubFaceGrantModel();
                grant.UUID = Convert.ToString(row["UUID"]);
                grant.UserID = Convert.ToString(row["UserID"]);
                grant.ModuleType = Convert.ToString(row["ModuleType"]);
                // A NULL AllGrant reads as false.
                grant.AllGrant = row["AllGrant"] != DBNull.Value && Convert.ToBoolean(row["AllGrant"]);
                if (row["GrantID"] != DBNull.Value) grant.GrantID = Convert.ToInt32(row["GrantID"]);
                // Unlike the enrollment text columns, a NULL GrantStr stays null instead of
                // becoming an empty string.
                grant.GrantStr = row["GrantStr"] == DBNull.Value ? null : Convert.ToString(row["GrantStr"]);
                if (row["StartTime"] != DBNull.Value) grant.StartTime = Convert.ToDateTime(row["StartTime"]);
                if (row["ExpiryTime"] != DBNull.Value) grant.ExpiryTime = Convert.ToDateTime(row["ExpiryTime"]);
                if (grant.ModuleType == MODULE_ACCESS)
                {
                    model.Access = grant;
                }
                else if (grant.ModuleType == MODULE_GATE)
                {
                    model.Gate = grant;
                }
            }
            return model;
        }

        public bool AddFace(FaceEnrollModel model, out string uuid)
        {
            // A missing UUID is replaced by a new GUID in "N" format, which is 32 hex digits
            // without hyphens. It is written back to the model so SaveGrants uses the same key.
            if (string.IsNullOrEmpty(model.UUID))
            {
                model.UUID = Guid.NewGuid().ToString("N");
            }
            // uuid is set before the insert, so it holds the key even when the insert changes no
            // row and the method returns false.
            uuid = model.UUID;
            AddEnrollConditions(model);
            int count = DBAccessor.ExecuteNonQuery(
                @"INSERT INTO Pub_FaceEnroll(UUID,UserNo,RegisterTime,CardType,CardID,IDCard,CertificationType,FaceImgData,FaceFeature,STATUS,Remark,COperID,CDateTime,LMOperID,LMDateTime)
                  VALUES(@UUID,@UserNo,@RegisterTime,@CardType,@CardID,@IDCard,@CertificationType,@FaceImgData,@FaceFeature,@STATUS,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)");
            // Grants are written only after the enrollment row exists.
            if (count > 0)
            {
                SaveGrants(model);
            }
            return count > 0;
        }

        public bool UpdateFace(FaceEnrollModel model, out string uuid)
        {
            // Grants are replaced wholesale: when the enrollment row is found, all its
            // Pub_FaceGrant rows are deleted and SaveGrants writes Access and Gate again. A null
            // Access or Gate on the model therefore removes that grant. When no row matches,
            // nothing else changes and the method returns false.
            uuid = model.UUID;
            AddEnrollConditions(model);
            int count = DBAccessor.ExecuteNonQuery(
                @"UPDATE Pub_FaceEnroll SET UserNo=@UserNo,RegisterTime=@RegisterTime,CardType=@CardType,CardID=@CardID,IDCard=@IDCard,
                         CertificationType=@CertificationType,FaceImgData=@FaceImgData,FaceFeature=@FaceFeature,STATUS=@STATUS,Remark=@Remark,
                         COperID=@COperID,CDateTime=@CDateTime,LMOperID=@LMOperID,LMDateTime=@LMDateTime
                   WHERE UUID=@UUID");
            if (count > 0)
            {
                DBAccessor.AddCondition("@UserID", model.UUID);
                DBAccessor.ExecuteNonQuery("DELETE FROM Pub_FaceGrant WHERE UserID=@UserID");
                SaveGrants(model);
            }
            return count > 0;
        }

        /// <summary>
        /// Shared by AddFace and UpdateFace. Because the UPDATE also sets COperID and CDateTime,
        /// the caller must pass the original creator values on update or they are overwritten.
        /// </summary>
        private void AddEnrollConditions(FaceEnrollModel model)
        {
            DBAccessor.AddCondition("@UUID", model.UUID);
            DBAccessor.AddCondition("@UserNo", model.UserNo);
            DBAccessor.AddCondition("@RegisterTime", model.RegisterTime);
            DBAccessor.AddCondition("@CardType", model.CardType);
            DBAccessor.AddCondition("@CardID", model.CardID);
            DBAccessor.AddCondition("@IDCard", model.IDCard);
            DBAccessor.AddCondition("@CertificationType", model.CertificationType);
            DBAccessor.AddCondition("@FaceImgData", model.FaceImgData);
            DBAccessor.AddCondition("@FaceFeature", model.FaceFeature);
            DBAccessor.AddCondition("@STATUS", model.Status);
            DBAccessor.AddCondition("@Remark", model.Remark);
            DBAccessor.AddCondition("@COperID", model.COperID);
            DBAccessor.AddCondition("@CDateTime", model.CDateTime);
            DBAccessor.AddCondition("@LMOperID", model.LMOperID);
            DBAccessor.AddCondition("@LMDateTime", model.LMDateTime);
        }

        private void SaveGrants(FaceEnrollModel model)
        {
            // Pairs each grant with its module code so a missing ModuleType can be filled in; a
            // null grant is skipped and no row is written for it.
            foreach (KeyValuePair<string, PubFaceGrantModel> item in new[]
                {
                    new KeyValuePair<string, PubFaceGrantModel>(MODULE_ACCESS, model.Access),
                    new KeyValuePair<string, PubFaceGrantModel>(MODULE_GATE, model.Gate)
                })
            {
                PubFaceGrantModel grant = item.Value;
                if (grant == null)
                {
                    continue;
                }
                // Parameters are registered again for every grant, since each INSERT runs on its
                // own.
                DBAccessor.AddCondition("@UUID", model.UUID);
                DBAccessor.AddCondition("@UserID", model.UUID);
                // A grant with an empty ModuleType is stored under the slot it came from; for
                // example, model.Gate without a type is saved as "150".
                DBAccessor.AddCondition("@ModuleType", string.IsNullOrEmpty(grant.ModuleType) ? item.Key : grant.ModuleType);
                DBAccessor.AddCondition("@AllGrant", grant.AllGrant);
                DBAccessor.AddCondition("@GrantID", grant.GrantID);
                DBAccessor.AddCondition("@GrantStr", grant.GrantStr);
                // An unset StartTime, equal to default(DateTime), is stored as NULL, which
                // LoadGrants then leaves unset when reading back.
                DBAccessor.AddCondition("@StartTime", grant.StartTime == default(DateTime) ? (object)null : grant.StartTime);
                DBAccessor.AddCondition("@ExpiryTime", grant.ExpiryTime);
                DBAccessor.ExecuteNonQuery(
                    @"INSERT INTO Pub_FaceGrant(UUID,UserID,ModuleType,AllGrant,GrantID,GrantStr,StartTime,ExpiryTime)
                      VALUES(@UUID,@UserID,@ModuleType,@AllGrant,@GrantID,@GrantStr,@StartTime,@ExpiryTime)");
            }
        }

        public bool UnregisterFace(string uuid)
        {
            DBAccessor.AddCondition("@UUID", uuid);
            // Soft removal: STATUS becomes 0 and LMDateTime becomes the server time, while the row
            // and its grants stay. Returns true only if a row with that UUID existed.
            return DBAccessor.ExecuteNonQuery("UPDATE Pub_FaceEnroll SET STATUS=0,LMDateTime=GETDATE() WHERE UUID=@UUID") > 0;
        }

        public bool DeleteFace(string uuid)
        {
            DBAccessor.AddCondition("@UserID", uuid);
            // Grant rows are deleted first so no Pub_FaceGrant row is left pointing at a removed
            // enrollment. The result reflects only whether the enrollment row was deleted.
            DBAccessor.ExecuteNonQuery("DELETE FROM Pub_FaceGrant WHERE UserID=@UserID");
            DBAccessor.AddCondition("@UUID", uuid);
            return DBAccessor.ExecuteNonQuery("DELETE FROM Pub_FaceEnroll WHERE UUID=@UUID") > 0;
        }

        #endregion

        #region 权限组

        public bool ExistsGrant(int grantId, string controllerNo)
        {
            DBAccessor.AddCondition("@GrantID", grantId);
            DBAccessor.AddCondition("@ControllerNo", controllerNo);
            // True when the group has at least one detail row for that controller.
            return Convert.ToInt32(DBAccessor.ExecuteScalar("SELECT COUNT(1) FROM Pub_VGrantD WHERE GrantID=@GrantID AND ControllerNo=@ControllerNo")) > 0;
        }

        public int GetSingleGrant(string controllerNo, string grantName, string moduleType)
        {
            DBAccessor.AddCondition("@ControllerNo", controllerNo);
            DBAccessor.AddCondition("@GrantName", grantName);
            DBAccessor.AddCondition("@ModuleType", moduleType);
            // Picks the lowest AutoID among groups with that name and module that include the
            // controller, whether or not they also include others. ToInt turns "no row" into 0.
            return ToInt(DBAccessor.ExecuteScalar(
                @"SELECT TOP 1 m.AutoID FROM Pub_VGrantM m INNER JOIN Pub_VGrantD d ON d.GrantID=m.AutoID
                   WHERE m.GrantName=@GrantName AND m.ModuleType=@ModuleType AND d.ControllerNo=@ControllerNo ORDER BY m.AutoID"));
        }

        public int GetSingleGrant(string controllerNo, string moduleType)
        {
            return GetSingleGrant(new[] { controllerNo }, moduleType);
        }

        /// <summary>
        /// 取设备组合恰好为controllerNos的权限组；没有时返回0
        /// </summary>
        public int GetSingleGrant(string[] controllerNos, string moduleType)
        {
            // Duplicates are dropped first, so {A, A, B} is looked up as {A, B}. A null or empty
            // array returns 0 without a query.
            string[] nos = (controllerNos ?? new string[0]).Distinct().ToArray();
            if (nos.Length == 0)
            {
                return 0;
            }
            DBAccessor.AddCondition("@ModuleType", moduleType);
            DBAccessor.AddCondition("@Count", nos.Length);
            string inList = InList("@C", nos);
            // Exact-set match: a group qualifies only when its total detail count and its count of
            // details inside the list both equal @Count. For {A, B}, a group with A and B gives 2
            // and 2 and matches; a group with A, B, C gives 3 in total and fails; a group with
            // only A gives 1 and fails. This holds while a group has no repeated controller, which
            // AddGrants keeps by inserting distinct numbers.
            return ToInt(DBAccessor.ExecuteScalar(string.Format(
                @"SELECT TOP 1 m.AutoID FROM Pub_VGrantM m
                   WHERE m.ModuleType=@ModuleType
                     AND (SELECT COUNT(1) FROM Pub_VGrantD d WHERE d.GrantID=m.AutoID)=@Count
                     AND (SELECT COUNT(1) FROM Pub_VGrantD d WHERE d.GrantID=m.AutoID AND d.ControllerNo IN ({0}))=@Count
                   ORDER BY m.AutoID", inList)));
        }

        public string[] GetControllerNoList(int grantId)
        {
            DBAccessor.AddCondition("@GrantID", grantId);
            return DBAccessor.QueryArray<string>("SELECT ControllerNo FROM Pub_VGrantD WHERE GrantID=@GrantID");
        }

        public string[] GetControllerNoList(string[] grantIds)
        {
            int id;
            // Ids that do not parse as integers are dropped, so {"3", "x", "7"} queries groups 3
            // and 7. If none remain, an empty array is returned without touching the database.
            object[] ids = grantIds.Where(g => int.TryParse(g, out id)).Select(g => (object)int.Parse(g)).ToArray();
            if (ids.Length == 0)
            {
                return new string[0];
            }
            // DISTINCT lists a controller that belongs to several of the groups only once.
            return DBAccessor.QueryArray<string>(string.Format("SELECT DISTINCT ControllerNo FROM Pub_VGrantD WHERE GrantID IN ({0})", InList("@G", ids)));
        }

        public string GetMaxGrantName(string grantName, string moduleType)
        {
            DBAccessor.AddCondition("@GrantName", grantName);
            DBAccessor.AddCondition("@Pattern", grantName + "%");
            DBAccessor.AddCondition("@ModuleType", moduleType);
            // MAX compares names as text among all names that start with grantName. Returns null
            // when no name starts with it.
            object value = DBAccessor.ExecuteScalar("SELECT MAX(GrantName) FROM Pub_VGrantM WHERE ModuleType=@ModuleType AND GrantName LIKE @Pattern");
            return value == null || value == DBNull.Value ? null : Convert.ToString(value);
        }

        /// <summary>
        /// 名称未被占用时原样返回，否则在名称后加上比已用最大序号大1的序号
        /// </summary>
        public string GetNewGrantName(string grantName, string moduleType)
        {
            // Example: for "Door", with "Door3" as the highest existing name, the suffix "3"
            // parses and "Door4" is returned. If the highest name is "Door" itself, the empty
            // suffix fails to parse, no stays 0 and "Door1" is returned; any non-numeric suffix
            // behaves the same way.
            string maxName = GetMaxGrantName(grantName, moduleType);
            if (maxName == null)
            {
                return grantName;
            }
            int no;
            int.TryParse(maxName.Substring(grantName.Length), out no);
            return grantName + (no + 1);
        }

        public int AddGrant(string controllerNo, string grantName, string moduleType)
        {
            return AddGrants(new[] { controllerNo }, grantName, moduleType);
        }

        public int AddGrants(string[] controllerNos, string grantName, string moduleType)
        {
            DBAccessor.AddCondition("@GrantName", grantName);
            DBAccessor.AddCondition("@ModuleType", moduleType);
            // The header row is inserted first to get its identity, with operator 0 and server
            // time for both the created and modified stamps. Each distinct controller then becomes
            // one detail row under that id.
            int grantId = (int)DBAccessor.ExecuteIdentity(
                "INSERT INTO Pub_VGrantM(GrantName,ModuleType,COperID,CDateTime,LMOperID,LMDateTime) VALUES(@GrantName,@ModuleType,0,GETDATE(),0,GETDATE())");
            foreach (string controllerNo in controllerNos.Distinct())
            {
                AddGrantDetail(grantId, controllerNo);
            }
            return grantId;
        }

        public int AddGrantDetail(int grantId, string controllerNo)
        {
            DBAccessor.AddCondition("@GrantID", grantId);
            DBAccessor.AddCondition("@ControllerNo", controllerNo);
            // Returns the number of rows inserted, not an id.
            return DBAccessor.ExecuteNonQuery("INSERT INTO Pub_VGrantD(GrantID,ControllerNo) VALUES(@GrantID,@ControllerNo)");
        }

        #endregion

        #region 人脸通行时段

        public List<FaceAllowGroupTimeModel> GetAllFaceAllowGroupTimeList()
        {
            return ToAllowList(Rows(SQL_GET_ALLOW));
        }

        public List<FaceAllowGroupTimeModel> GetFaceAllowGroupTimeList(string grantName)
        {
            DBAccessor.AddCondition("@AllowName", grantName);
            return ToAllowList(Rows(SQL_GET_ALLOW + " WHERE AllowName=@AllowName"));
        }

        private List<FaceAllowGroupTimeModel> ToAllowList(DataRowCollection rows)
        {
            List<FaceAllowGroupTimeModel> list = new List<FaceAllowGroupTimeModel>();
            // First maps every row, then in a second pass loads each allowance's time header and
            // day rows by TimeID. A NULL TimeID becomes 0 and is looked up as group 0.
            foreach (DataRow row in rows)
            {
                FaceAllowGroupTimeModel model = new FaceAllowGroupTimeModel();
                model.AllowID = Convert.ToInt32(row["AllowID"]);
                model.AllowName = Convert.ToString(row["AllowName"]);
                model.TimeID = row["TimeID"] == DBNull.Value ? 0 : Convert.ToInt32(row["TimeID"]);
                model.TimeName = Convert.ToString(row["TimeName"]);
                model.ControllerNo = Convert.ToString(row["ControllerNo"]);
                model.ControllerName = Convert.ToString(row["ControllerName"]);
                model.Remark = Convert.ToString(row["Remark"]);
                model.DownloadStatus = row["DownloadStatus"] == DBNull.Value ? 0 : Convert.ToInt32(row["DownloadStatus"]);
                list.Add(model);
            }
            foreach (FaceAllowGroupTimeModel model in list)
            {
                // Each allowance costs two more queries.
                model.FaceTimeSectM = GetFaceTimeSectM(model.TimeID);
                model.FaceTimeSectDList = GetFaceTimeSectDList(model.TimeID);
                if (model.FaceTimeSectM != null)
                {
                    // The header gets the same list instance as the allowance, so changing one
                    // changes both.
                    model.FaceTimeSectM.FaceTimeSectDList = model.FaceTimeSectDList;
                }
            }
            return list;
        }

        public int GetMaxFaceTimeSectID()
        {
            // MAX over an empty table is NULL, which ToInt turns into 0.
            return ToInt(DBAccessor.ExecuteScalar("SELECT MAX(GroupID) FROM Acss_FaceTimeSectM"));
        }

        public FaceTimeSectMModel GetFaceTimeSectM(int groupId)
        {
            DBAccessor.AddCondition("@GroupID", groupId);
            // Only the first matching header is mapped; returns null when the GroupID has no
            // header.
            foreach (DataRow row in Rows("SELECT AutoID,GroupID,GroupName,Remark,COperID,CDateTime,LMOperID,LMDateTime FROM Acss_FaceTimeSectM WHERE GroupID=@GroupID"))
            {
                FaceTimeSectMModel model = new FaceTimeSectMModel();
                model.AutoID = Convert.ToInt32(row["AutoID"]);
                model.GroupID = Convert.ToInt32(row["GroupID"]);
                model.GroupName = Convert.ToString(row["GroupName"]);
                model.Remark = Convert.ToString(row["Remark"]);
                model.COperID = ToInt(row["COperID"]);
                model.CDateTime = ToDate(row["CDateTime"]);
                model.LMOperID = ToInt(row["LMOperID"]);
                model.LMDateTime = ToDate(row["LMDateTime"]);
                return model;
            }
            return null;
        }

        public List<FaceTimeSectDModel> GetFaceTimeSectDList(int groupId)
        {
            DBAccessor.AddCondition("@GroupID", groupId);
            List<FaceTimeSectDModel> list = new List<FaceTimeSectDModel>();
            // Rows come ordered by WeekNo, and each day row has six time slots. A NULL start or
            // end reads as default(DateTime), and a NULL AllowType stays null.
            foreach (DataRow row in Rows("SELECT * FROM Acss_FaceTimeSectD WHERE GroupID=@GroupID ORDER BY WeekNo"))
            {
                FaceTimeSectDModel model = new FaceTimeSectDModel();
                model.AutoID = Convert.ToInt32(row["AutoID"]);
                model.GroupID = Convert.ToInt32(row["GroupID"]);
                model.WeekNo = ToInt(row["WeekNo"]);
                model.Start1 = ToDate(row["Start1"]); model.End1 = ToDate(row["End1"]); model.AllowType1 = ToNullableInt(row["AllowType1"]);
                model.Start2 = ToDate(row["Start2"]); model.End2 = ToDate(row["End2"]); model.AllowType2 = ToNullableInt(row["AllowType2"]);
                model.Start3 = ToDate(row["Start3"]); model.End3 = ToDate(row["End3"]); model.AllowType3 = ToNullableInt(row["AllowType3"]);
                model.Start4 = ToDate(row["Start4"]); model.End4 = ToDate(row["End4"]); model.AllowType4 = ToNullableInt(row["AllowType4"]);
                model.Start5 = ToDate(row["Start5"]); model.End5 = ToDate(row["End5"]); model.AllowType5 = ToNullableInt(row["AllowType5"]);
                model.Start6 = ToDate(row["Start6"]); model.End6 = ToDate(row["End6"]); model.AllowType6 = ToNullableInt(row["AllowType6"]);
                list.Add(model);
            }
            return list;
        }

        public bool DeleteFaceAllowGroupTime(int allowId)
        {
            DBAccessor.AddCondition("@AllowID", allowId);
            return DBAccessor.ExecuteNonQuery("DELETE FROM Acss_FaceAllowGroupTime WHERE AllowID=@AllowID") > 0;
        }

        public int AddFaceTimeSectM(FaceTimeSectMModel faceTimeSectM)
        {
            DBAccessor.AddCondition("@GroupID", faceTimeSectM.GroupID);
            DBAccessor.AddCondition("@GroupName", faceTimeSectM.GroupName);
            DBAccessor.AddCondition("@Remark", faceTimeSectM.Remark);
            DBAccessor.AddCondition("@COperID", faceTimeSectM.COperID);
            DBAccessor.AddCondition("@LMOperID", faceTimeSectM.LMOperID);
            // The new identity is written back to the model's AutoID and returned. GroupID is the
            // caller's own group number and is not generated here.
            faceTimeSectM.AutoID = (int)DBAccessor.ExecuteIdentity(
                "INSERT INTO Acss_FaceTimeSectM(GroupID,GroupName,Remark,COperID,CDateTime,LMOperID,LMDateTime) VALUES(@GroupID,@GroupName,@Remark,@COperID,GETDATE(),@LMOperID,GETDATE())");
            return faceTimeSectM.AutoID;
        }

        public int AddFaceTimeSectD(FaceTimeSectDModel faceTimeSectD)
        {
            AddTimeSectDConditions(faceTimeSectD);
            faceTimeSectD.AutoID = (int)DBAccessor.ExecuteIdentity(
                @"INSERT INTO Acss_FaceTimeSectD(GroupID,WeekNo,Start1,End1,AllowType1,Start2,End2,AllowType2,Start3,End3,AllowType3,Start4,End4,AllowType4,Start5,End5,AllowType5,Start6,End6,AllowType6)
                  VALUES(@GroupID,@WeekNo,@Start1,@End1,@AllowType1,@Start2,@End2,@AllowType2,@Start3,@End3,@AllowType3,@Start4,@End4,@AllowType4,@Start5,@End5,@AllowType5,@Start6,@End6,@AllowType6)");
            return faceTimeSectD.AutoID;
        }

        public int UpdateFaceTimeSectD(FaceTimeSectDModel faceTimeSectD)
        {
            AddTimeSectDConditions(faceTimeSectD);
            // @AutoID is added after the shared conditions and selects the row to change. Returns
            // the number of rows changed.
            DBAccessor.AddCondition("@AutoID", faceTimeSectD.AutoID);
            return DBAccessor.ExecuteNonQuery(
                @"UPDATE Acss_FaceTimeSectD SET GroupID=@GroupID,WeekNo=@WeekNo,Start1=@Start1,End1=@End1,AllowType1=@AllowType1,Start2=@Start2,End2=@End2,AllowType2=@AllowType2,
                         Start3=@Start3,End3=@End3,AllowType3=@AllowType3,Start4=@Start4,End4=@End4,AllowType4=@AllowType4,Start5=@Start5,End5=@End5,AllowType5=@AllowType5,
                         Start6=@Start6,End6=@End6,AllowType6=@AllowType6
                   WHERE AutoID=@AutoID");
        }

        private void AddTimeSectDConditions(FaceTimeSectDModel d)
        {
            DBAccessor.AddCondition("@GroupID", d.GroupID);
            DBAccessor.AddCondition("@WeekNo", d.WeekNo);
            // Copies the six numbered slots into arrays so one loop can register @Start1..@Start6,
            // @End1..@End6 and @AllowType1..@AllowType6.
            DateTime[] starts = { d.Start1, d.Start2, d.Start3, d.Start4, d.Start5, d.Start6 };
            DateTime[] ends = { d.End1, d.End2, d.End3, d.End4, d.End5, d.End6 };
            int?[] types = { d.AllowType1, d.AllowType2, d.AllowType3, d.AllowType4, d.AllowType5, d.AllowType6 };
            for (int i = 0; i < 6; i++)
            {
                // default(DateTime) is stored as NULL, the reverse of what ToDate does, so an
                // empty slot stays empty after saving and reading back.
                DBAccessor.AddCondition("@Start" + (i + 1), starts[i] == default(DateTime) ? (object)null : starts[i]);
                DBAccessor.AddCondition("@End" + (i + 1), ends[i] == default(DateTime) ? (object)null : ends[i]);
                DBAccessor.AddCondition("@AllowType" + (i + 1), types[i]);
            }
        }

        public int AddFaceAllowGroupTime(FaceAllowGroupTimeModel allowTime)
        {
            DBAccessor.AddCondition("@AllowName", allowTime.AllowName);
            DBAccessor.AddCondition("@TimeID", allowTime.TimeID);
            DBAccessor.AddCondition("@TimeName", allowTime.TimeName);
            DBAccessor.AddCondition("@ControllerNo", allowTime.ControllerNo);
            DBAccessor.AddCondition("@ControllerName", allowTime.ControllerName);
            DBAccessor.AddCondition("@Remark", allowTime.Remark);
            // New allowances start with DownloadStatus 0, which UpdateDownloadStatus changes
            // later. The identity is written back to AllowID and returned.
            allowTime.AllowID = (int)DBAccessor.ExecuteIdentity(
                @"INSERT INTO Acss_FaceAllowGroupTime(AllowName,TimeID,TimeName,ControllerNo,ControllerName,Remark,DownloadStatus,CDateTime,LMDateTime)
                  VALUES(@AllowName,@TimeID,@TimeName,@ControllerNo,@ControllerName,@Remark,0,GETDATE(),GETDATE())");
            return allowTime.AllowID;
        }

        public void UpdateDownloadStatus(int allowId, int downloadStatus)
        {
            DBAccessor.AddCondition("@AllowID", allowId);
            DBAccessor.AddCondition("@DownloadStatus", downloadStatus);
            DBAccessor.ExecuteNonQuery("UPDATE Acss_FaceAllowGroupTime SET DownloadStatus=@DownloadStatus,LMDateTime=GETDATE() WHERE AllowID=@AllowID");
        }

        #endregion

        private DataRowCollection Rows(string sql)
        {
            // Returns the rows of the first table in the result.
            return DBAccessor.ExecuteDataSet(CommandType.Text, sql).Tables[0].Rows;
        }

        private string InList(string prefix, object[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                DBAccessor.AddCondition(prefix + i, values[i]);
            }
            return string.Join(",", values.Select((v, i) => prefix + i));
        }

        /// <summary>
        /// Null and DBNull both read as 0 here, as null in ToNullableInt, and as default(DateTime)
        /// in ToDate.
        /// </summary>
        private static int ToInt(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        private static int? ToNullableInt(object value)
        {
            return value == null || value == DBNull.Value ? (int?)null : Convert.ToInt32(value);
        }

        private static DateTime ToDate(object value)
        {
            return value == null || value == DBNull.Value ? default(DateTime) : Convert.ToDateTime(value);
        }
    }
}
