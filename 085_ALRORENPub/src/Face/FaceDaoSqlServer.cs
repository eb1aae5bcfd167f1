// Written for the build: the SQL Server side of FaceDao that PubFactory.GetDao looks up (SystemType 0). Enrolments
// and grants as tordenia.os.Pub's FaceDaoSqlServer (006) keeps them (Pub_FaceEnroll, Pub_FaceGrant, Pub_VGrantM/D);
// face compare records in Acss_VIORecord (the columns of the AM DAL), with the upload flag 101 keeps on its own
// face records (UploadStatus, UploadTime).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TordeNia.Common.Data;
using ALROREN.Park;

namespace ALROREN.Pub.Face
{
    public class FaceDaoSqlServer : ParkServiceBase, FaceDao
    {
        /// <summary>
        /// Module codes are compared as strings with Pub_FaceGrant.ModuleType: they route loaded
        /// grants to Access or Gate, and SaveGrants writes them as the default module.
        /// </summary>
        private const string MODULE_ACCESS = "171";
        private const string MODULE_GATE = "150";

        /// <summary>
        /// The LEFT JOIN lets an enrolment whose UserNo has no Pub_HR_User row still load, with
        /// UserName, MobileNo and Gender left empty.
        /// </summary>
        private const string SQL_GET_ENROLL =
            @"SELECT f.UUID,f.UserNo,u.FstName AS UserName,u.Mobile AS MobileNo,u.Gender,f.RegisterTime,f.CardType,f.CardID,f.IDCard,
                     f.CertificationType,f.FaceImgData,f.FaceFeature,f.STATUS,f.Remark,f.COperID,f.CDateTime,f.LMOperID,f.LMDateTime
                FROM Pub_FaceEnroll f LEFT JOIN Pub_HR_User u ON f.UserNo=u.UserNo";

        /// <summary>
        /// UploadStatus and UploadTime are only filtered on or written here, never read into the
        /// model.
        /// </summary>
        private const string SQL_GET_VIORECORD =
            @"SELECT AutoID,ControllerNo,RecordID,UUID,UserName,CardType,CardID,Location,CapturedImg,CompareImg,Similarity,Threshold,FaceContrast,CompareDateTime
                FROM Acss_VIORecord";

        public FaceDaoSqlServer(DbContext db)
            : base(db)
        {
        }

        #region 人脸备案

        public FaceEnrollModel GetFaceEnroll(string userNo)
        {
            // Only the first row is used; with no ORDER BY, which enrolment comes back when a
            // UserNo has several is up to the database.
            return ToEnroll(Query(SQL_GET_ENROLL + " WHERE f.UserNo=@p0", userNo));
        }

        public FaceEnrollModel GetFaceEnrollById(string uuid)
        {
            return ToEnroll(Query(SQL_GET_ENROLL + " WHERE f.UUID=@p0", uuid));
        }

        private FaceEnrollModel ToEnroll(DataTable table)
        {
            // No matching row gives null, and no grant lookup is made.
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            var model = new FaceEnrollModel();
            model.UUID = Get<string>(row, "UUID");
            model.UserNo = Get<string>(row, "UserNo");
            model.UserName = Get<string>(row, "UserName");
            model.MobileNo = Get<string>(row, "MobileNo");
            model.Gender = Get<short?>(row, "Gender");
            model.RegisterTime = Get<DateTime>(row, "RegisterTime");
            model.CardType = Get<short?>(row, "CardType");
            model.CardID = Get<string>(row, "CardID");
            model.IDCard = Get<string>(row, "IDCard");
            model.CertificationType = Get<short>(row, "CertificationType");
            model.FaceImgData = Get<string>(row, "FaceImgData");
            model.FaceFeature = Get<string>(row, "FaceFeature");
            model.Status = Get<short>(row, "STATUS");
            model.Remark = Get<string>(row, "Remark");
            model.COperID = Get<int?>(row, "COperID");
            model.CDateTime = Get<DateTime?>(row, "CDateTime");
            model.LMOperID = Get<int?>(row, "LMOperID");
            model.LMDateTime = Get<DateTime?>(row, "LMDateTime");

            // Grant rows are keyed by the enrolment's UUID in UserID, as SaveGrants writes them.
            // Of several rows for one module the last one read wins, and rows of any other module
            // are read but dropped.
            foreach (DataRow g in Query("SELECT UUID,UserID,ModuleType,AllGrant,GrantID,GrantStr,StartTime,ExpiryTime FROM Pub_FaceGrant WHERE UserID=@p0", model.UUID).Rows)
            {
                var grant = new PubFaceGrantModel();
                grant.UUID = Get<string>(g, "UUID");
                grant.UserID = Get<string>(g, "UserID");
                grant.ModuleType = Get<string>(g, "ModuleType");
                grant.AllGrant = Get<bool>(g, "AllGrant");
                grant.GrantID = Get<int?>(g, "GrantID");
                grant.GrantStr = Get<string>(g, "GrantStr");
                grant.StartTime = Get<DateTime>(g, "StartTime");
                grant.ExpiryTime = Get<DateTime?>(g, "ExpiryTime");
                if (grant.ModuleType == MODULE_ACCESS)
                    model.Access = grant;
                else if (grant.ModuleType == MODULE_GATE)
                    model.Gate = grant;
            }
            return model;
        }

        public bool AddFace(FaceEnrollModel model, out string uuid)
        {
            // A missing UUID becomes a new GUID written as 32 hex digits without dashes, and it is
            // handed back through uuid even if the insert adds no row.
            if (string.IsNullOrEmpty(model.UUID))
                model.UUID = Guid.NewGuid().ToString("N");
            uuid = model.UUID;
            int count = Execute(
                @"INSERT INTO Pub_FaceEnroll(UUID,UserNo,RegisterTime,CardType,CardID,IDCard,CertificationType,FaceImgData,FaceFeature,STATUS,Remark,COperID,CDateTime,LMOperID,LMDateTime)
                  VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14)", EnrollValues(model));
            // Grants are written only when the insert reports a row added.
            if (count > 0)
                SaveGrants(model);
            return count > 0;
        }

        public bool UpdateFace(FaceEnrollModel model, out string uuid)
        {
            uuid = model.UUID;
            // Every column but UUID is overwritten, including COperID and CDateTime, so the model
            // must carry the original creation values or they are replaced.
            int count = Execute(
                @"UPDATE Pub_FaceEnroll SET UserNo=@p1,RegisterTime=@p2,CardType=@p3,CardID=@p4,IDCard=@p5,CertificationType=@p6,FaceImgData=@p7,
                         FaceFeature=@p8,STATUS=@p9,Remark=@p10,COperID=@p11,CDateTime=@p12,LMOperID=@p13,LMDateTime=@p14
                   WHERE UUID=@p0", EnrollValues(model));
            if (count > 0)
            {
                // Grants are replaced outright: all rows for the face are deleted and Access and
                // Gate are reinserted, so a null Access or Gate on the model removes that grant.
                Execute("DELETE FROM Pub_FaceGrant WHERE UserID=@p0", model.UUID);
                SaveGrants(model);
            }
            return count > 0;
        }

        private static object[] EnrollValues(FaceEnrollModel m)
        {
            // The array order is the @p0 to @p14 numbering shared by the INSERT in AddFace and the
            // UPDATE in UpdateFace; reordering it shifts every column.
            return new object[] { m.UUID, m.UserNo, m.RegisterTime, m.CardType, m.CardID, m.IDCard, m.CertificationType, m.FaceImgData,
                m.FaceFeature, m.Status, m.Remark, m.COperID, m.CDateTime, m.LMOperID, m.LMDateTime };
        }

        private void SaveGrants(FaceEnrollModel model)
        {
            // Access is written before Gate, and a grant's own non-empty ModuleType replaces the
            // default code paired with it.
            foreach (var item in new[] { Tuple.Create(MODULE_ACCESS, model.Access), Tuple.Create(MODULE_GATE, model.Gate) })
            {
                PubFaceGrantModel grant = item.Item2;
                if (grant == null)
                    continue;
                // The grant row's UUID and UserID both take the enrolment UUID, and a StartTime
                // left at default(DateTime) is stored as NULL.
                Execute(@"INSERT INTO Pub_FaceGrant(UUID,UserID,ModuleType,AllGrant,GrantID,GrantStr,StartTime,ExpiryTime)
                          VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                    model.UUID, model.UUID, string.IsNullOrEmpty(grant.ModuleType) ? item.Item1 : grant.ModuleType, grant.AllGrant,
                    grant.GrantID, grant.GrantStr, grant.StartTime == default(DateTime) ? (object)null : grant.StartTime, grant.ExpiryTime);
            }
        }

        public bool UnregisterFace(string uuid)
        {
            // Unregistering only sets STATUS to 0 and stamps LMDateTime from the database clock;
            // the row and its grants remain, and GetFaceEnroll still returns it.
            return Execute("UPDATE Pub_FaceEnroll SET STATUS=0,LMDateTime=GETDATE() WHERE UUID=@p0", uuid) > 0;
        }

        public bool DeleteFace(string uuid)
        {
            // Grants are deleted first. The result reflects only the enrolment delete, so an
            // unknown uuid gives false even though the grant delete also ran.
            Execute("DELETE FROM Pub_FaceGrant WHERE UserID=@p0", uuid);
            return Execute("DELETE FROM Pub_FaceEnroll WHERE UUID=@p0", uuid) > 0;
        }

        public IEnumerable<object> GetFaceEnrollList(string faceSql)
        {
            return Db.Query(faceSql);
        }

        /// <summary>
        /// Guess: a face is blacklisted when the card it is enrolled with stands in Pub_Blacklist.
        /// </summary>
        public bool IsBlack(string uuId)
        {
            // The inner join needs an equal CardID on both sides, so an unknown uuid or an
            // enrolment with a NULL CardID counts 0 and gives false.
            return Convert.ToInt32(Query("SELECT COUNT(1) FROM Pub_Blacklist b INNER JOIN Pub_FaceEnroll f ON f.CardID=b.CardID WHERE f.UUID=@p0", uuId).Rows[0][0]) > 0;
        }

        public bool UpdataFaceGrant(PubFaceGrantModel faceGrant)
        {
            // Only an existing row for that face and module changes; if there is none, nothing is
            // inserted and false comes back.
            return Execute("UPDATE Pub_FaceGrant SET AllGrant=@p2,GrantID=@p3,GrantStr=@p4,StartTime=@p5,ExpiryTime=@p6 WHERE UserID=@p0 AND ModuleType=@p1",
                faceGrant.UserID, faceGrant.ModuleType, faceGrant.AllGrant, faceGrant.GrantID, faceGrant.GrantStr, faceGrant.StartTime, faceGrant.ExpiryTime) > 0;
        }

        #endregion

        #region 权限组

        public bool ExistsGrant(int grantId, string controllerNo)
        {
            // Returns true when the controller is linked to the grant group in Pub_VGrantD at
            // least once.
            return Convert.ToInt32(Query("SELECT COUNT(1) FROM Pub_VGrantD WHERE GrantID=@p0 AND ControllerNo=@p1", grantId, controllerNo).Rows[0][0]) > 0;
        }

        public int GetSingleGrant(string controllerNo, string grantName, string moduleType)
        {
            // Among same-named groups of that module linked to the controller, the lowest AutoID
            // wins: with groups 7 and 12 both matching, 7 is returned. No match returns 0.
            var table = Query(@"SELECT TOP 1 m.AutoID FROM Pub_VGrantM m INNER JOIN Pub_VGrantD d ON d.GrantID=m.AutoID
                                 WHERE m.GrantName=@p1 AND m.ModuleType=@p2 AND d.ControllerNo=@p0 ORDER BY m.AutoID", controllerNo, grantName, moduleType);
            return table.Rows.Count == 0 ? 0 : Convert.ToInt32(table.Rows[0][0]);
        }

        public int AddGrant(string controllerNo, string grantName, string moduleType)
        {
            // The insert and SCOPE_IDENTITY run in one batch, so the new AutoID comes back from
            // the same scope; operator ids are written as 0 and both times come from GETDATE().
            var table = Query(@"INSERT INTO Pub_VGrantM(GrantName,ModuleType,COperID,CDateTime,LMOperID,LMDateTime) VALUES(@p0,@p1,0,GETDATE(),0,GETDATE());
                                SELECT SCOPE_IDENTITY()", grantName, moduleType);
            int grantId = Convert.ToInt32(table.Rows[0][0]);
            // A new group is linked at once to the controller it was created for.
            AddGrantDetail(grantId, controllerNo);
            return grantId;
        }

        public int AddGrantDetail(int grantId, string controllerNo)
        {
            return Execute("INSERT INTO Pub_VGrantD(GrantID,ControllerNo) VALUES(@p0,@p1)", grantId, controllerNo);
        }

        #endregion

        #region 人脸比对记录

        /// <summary>
        /// The compare records since dateTime not yet uploaded.
        /// </summary>
        public List<VIORecordModel> GetVIORecord(DateTime dateTime)
        {
            // A NULL UploadStatus counts as not uploaded. Rows come back in AutoID order, and
            // UpdateVIORecord marks each one so it drops out of the next call.
            return ToRecords(Query(SQL_GET_VIORECORD + " WHERE CompareDateTime>=@p0 AND ISNULL(UploadStatus,0)=0 ORDER BY AutoID", dateTime));
        }

        /// <summary>
        /// Records compared before the window of expireDays days that ends today (today counted) and that still hold a picture.
        /// </summary>
        public List<VIORecordModel> GetExpireVIORecords(int expireDays)
        {
            // An empty string counts as no picture, the same as NULL, so records already cleared
            // by DeleteExpireVIORecordPhoto are not returned again.
            return ToRecords(Query(SQL_GET_VIORECORD + " WHERE CompareDateTime<@p0 AND (ISNULL(CapturedImg,'')<>'' OR ISNULL(CompareImg,'')<>'') ORDER BY AutoID",
                SinceDays(expireDays - 1)));
        }

        public bool UpdateVIORecord(long autoID)
        {
            return Execute("UPDATE Acss_VIORecord SET UploadStatus=1,UploadTime=GETDATE() WHERE AutoID=@p0", autoID) > 0;
        }

        public bool DeleteExpireVIORecordPhoto(long autoID)
        {
            // The record row stays; only the two image columns are cleared.
            return Execute("UPDATE Acss_VIORecord SET CapturedImg=NULL,CompareImg=NULL WHERE AutoID=@p0", autoID) > 0;
        }

        private static List<VIORecordModel> ToRecords(DataTable table)
        {
            // SimilarityFormat rounds Similarity to two decimals, so 87.456 becomes "87.46".
            return table.Rows.Cast<DataRow>().Select(row => new VIORecordModel
            {
                AutoID = Get<long>(row, "AutoID"),
                ControllerNo = Get<string>(row, "ControllerNo"),
                RecordID = Get<long>(row, "RecordID"),
                UUID = Get<string>(row, "UUID"),
                UserName = Get<string>(row, "UserName"),
                CardType = Get<int?>(row, "CardType"),
                CardID = Get<string>(row, "CardID"),
                Location = Get<string>(row, "Location"),
                CapturedImg = Get<string>(row, "CapturedImg"),
                CompareImg = Get<string>(row, "CompareImg"),
                Similarity = Get<decimal>(row, "Similarity"),
                SimilarityFormat = Get<decimal>(row, "Similarity").ToString("0.00"),
                Threshold = Get<decimal>(row, "Threshold"),
                FaceContrast = Get<bool>(row, "FaceContrast"),
                CompareDateTime = Get<DateTime?>(row, "CompareDateTime")
            }).ToList();
        }

        #endregion
    }
}
