/*
 * Handles face-enrollment records for the business layer: it checks card numbers before single
 * saves, builds in-memory tables and user numbers for batch imports, and gathers video controllers
 * with the face enrollments that belong on each one. Almost every read and write is delegated to
 * the two data-access objects held in fields; only the user-number and HR-user lookups run their
 * own parameterised queries. A batch add must call GenAndFillNewHrUserNos before
 * GetHrUserBulkCopyData, because the HR rows are matched and written by UserNo. Each
 * controller-assembly method keeps only controllers whose IsBind is true, then attaches all-grant
 * enrollments ahead of controller-specific ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Unity;
using TordeNia.CardSystem.Function;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 业务实现类：Pub_FaceEnroll
    /// </summary>
    public class Pub_FaceEnroll
    {
        /// <summary>
        /// Face-enrollment data-access object from the factory, created once per instance and used
        /// by nearly every method below.
        /// </summary>
        private readonly IPub_FaceEnroll dal = DataAccess.CreatePub_FaceEnroll();

        /// <summary>
        /// Video-controller data-access object, used only to load the controller lists that
        /// enrollments are attached to.
        /// </summary>
        private readonly IPub_VideoCtrl videoCtrlDal = DataAccess.CreatePub_VideoCtrl();

        public Pub_FaceEnroll() { }

        #region  BasicMethod

        /// <summary>
        /// Rejects a card number already held by another record and returns false with a message in
        /// error; a blank or whitespace CardID skips the check, so any number of records may have
        /// no card. When it returns true, error is left unchanged.
        /// </summary>
        public bool Save(Entity.Pub_FaceEnroll model, bool isNew, ref string error)
        {
            if (isNew)
            {
                //如果用户卡号不为空判断重复
                if (!string.IsNullOrWhiteSpace(model.CardID))
                {
                    // On insert, any existing row with this card counts as a clash, since the new
                    // record has no row of its own yet.
                    var m = dal.GetModelByCardId(model.CardID);
                    if (m != null)
                    {
                        error = string.Format("卡号[{0}]已经存在", model.CardID);
                        return false;
                    }
                }
                return dal.Add(model);
            }
            else
            {
                //如果用户卡号不为空，判断重复
                if (!string.IsNullOrWhiteSpace(model.CardID))
                {
                    // On edit, the record's UUID is passed along with the card number, so a
                    // different check from the insert path decides the clash.
                    var exists = dal.ExistsCardID(model.CardID, model.UUID);
                    if (exists)
                    {
                        error = string.Format("卡号[{0}]已经存在", model.CardID);
                        return false;
                    }
                }
                return dal.Update(model);
            }
        }




        /// <summary>
        /// 快速批量新增
        /// </summary>
        /// <param name="faceEnrollList"></param>
        /// <param name="currentUserId"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool FastBatchAdd(List<Entity.Pub_FaceEnroll> faceEnrollList, int currentUserId, ref string error)
        {
            // An empty list also throws ArgumentNullException, not only a null one.
            if (faceEnrollList == null || faceEnrollList.Count == 0)
            {
                throw new ArgumentNullException("faceEnrollList");
            }
            // User numbers must be filled in first: the HR-user table built next looks up and
            // writes rows by each record's UserNo.
            GenAndFillNewHrUserNos(faceEnrollList);//①先生成IC卡用户
            DataTable faceDt = GetHrUserBulkCopyData(faceEnrollList, currentUserId);
            DataTable faceGrantDt = null;
            // The result of the bulk copy alone decides whether the per-record inserts below run;
            // on false, no enrollment rows are added.
            var result = dal.BulkCopyFace(faceGrantDt, faceEnrollList, faceDt);
            if (result)
            {
                //新增主数据
                foreach (var e in faceEnrollList)
                {
                    // Each record is inserted one at a time after the bulk copy, and the method's
                    // return value reflects only the bulk copy, not these adds.
                    dal.Add(e);
                }
            }
            return result;
        }

        /// <summary>
        /// 快速批量更新
        /// </summary>
        /// <param name="faceEnrollList"></param>
        /// <param name="currentUserId"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool FastBatchEdit(List<Entity.Pub_FaceEnroll> faceEnrollList, int currentUserId, ref string error)
        {
            // As in FastBatchAdd, an empty list is treated the same as a null one.
            if (faceEnrollList == null || faceEnrollList.Count == 0)
            {
                throw new ArgumentNullException("faceEnrollList");
            }
            // DateTime.Now is read on each pass, so records in one batch can carry slightly
            // different LMDateTime values, and the method returns true whatever each Update
            // returns.
            foreach (var e in faceEnrollList)
            {
                e.LMDateTime = DateTime.Now;
                e.LMOperID = currentUserId;
                dal.Update(e);
            }
            return true;
        }


        /// <summary>
        /// 保存批量导入ACSS_FaceEnroll数据(硬件)
        /// </summary>
        /// <param name="faceEnrollList"></param>
        /// <param name="currentUserId"></param>
        /// <returns></returns>
        private DataTable GetFaceEnrollBulkCopyData(List<Entity.Pub_FaceEnroll> faceEnrollList, int currentUserId)
        {
            // Builds one row per enrollment. RegisterTime falls back to the current time when
            // unset, CardType stays DBNull when null, Status is always 1, and Remark, LMOperID and
            // LMDateTime are left DBNull. currentUserId is written into a short column, so an id
            // above 32767 fails conversion when the row is filled.
            DataTable dt = new DataTable();
            dt.Columns.Add("UUID", typeof(string));
            dt.Columns.Add("UserNo", typeof(string));
            dt.Columns.Add("RegisterTime", typeof(DateTime));
            dt.Columns.Add("CardType", typeof(short));
            dt.Columns.Add("CardID", typeof(string));
            dt.Columns.Add("CertificationType", typeof(string));
            dt.Columns.Add("FaceImgData", typeof(string));
            dt.Columns.Add("FaceFeature", typeof(string));
            dt.Columns.Add("Status", typeof(int));
            dt.Columns.Add("Remark", typeof(string));
            dt.Columns.Add("COperID", typeof(short));
            dt.Columns.Add("CDateTime", typeof(DateTime));
            dt.Columns.Add("LMOperID", typeof(short));
            dt.Columns.Add("LMDateTime", typeof(DateTime));
            dt.Columns.Add("EnableStudentAttendanceTotal", typeof(bool));
            // Captured once so every row shares one CDateTime, while the RegisterTime fallback
            // reads the clock again for each row.
            DateTime nowDate = DateTime.Now;
            faceEnrollList.ForEach(e =>
            {
                DataRow dr = dt.NewRow();
                dr["UUID"] = e.UUID;
                dr["UserNo"] = e.UserNo;
                dr["CertificationType"] = e.CertificationType;
                dr["RegisterTime"] = e.RegisterTime == default(DateTime) ? DateTime.Now : e.RegisterTime;
                dr["CardID"] = e.CardID;
                if (e.CardType != null) dr["CardType"] = e.CardType.Value;
                dr["FaceImgData"] = e.FaceImgData;
                dr["FaceFeature"] = e.FaceFeature;
                dr["Status"] = 1;
                dr["CDateTime"] = nowDate;
                dr["COperID"] = currentUserId;
                dr["EnableStudentAttendanceTotal"] = e.EnableStudentAttendanceTotal;
                dt.Rows.Add(dr);
            });
            return dt;
        }

        /// <summary>
        /// 保存批量导入ACSS_FaceGrant数据
        /// </summary>
        /// <param name="faceEnrollList"></param>
        /// <param name="currentUserId"></param>
        /// <returns></returns>
        private DataTable GetFaceGrantBulkCopyData(List<Entity.Pub_FaceEnroll> faceEnrollList, int currentUserId)
        {
            // Flattens every grant of every enrollment into a single table, one row per grant.
            // Enrollments whose Grants is null or empty add no rows, and a null GrantID or
            // ExpiryTime leaves that cell DBNull.
            DataTable dt = new DataTable();
            dt.Columns.Add("UUID", typeof(string));
            dt.Columns.Add("UserID", typeof(string));
            dt.Columns.Add("ModuleType", typeof(string));
            dt.Columns.Add("AllGrant", typeof(bool));
            dt.Columns.Add("GrantID", typeof(int));
            dt.Columns.Add("GrantStr", typeof(string));
            dt.Columns.Add("ExpiryTime", typeof(DateTime));
            faceEnrollList.ForEach(e =>
            {
                var grantList = e.Grants;
                if (grantList != null && grantList.Count > 0)
                {
                    grantList.ForEach(g =>
                    {
                        DataRow dr = dt.NewRow();
                        dr["UUID"] = g.UUID;
                        dr["UserID"] = g.UserID;
                        if (g.GrantID != null)
                        {
                            dr["GrantID"] = g.GrantID.Value;
                        }
                        if (g.ExpiryTime != null)
                        {
                            dr["ExpiryTime"] = g.ExpiryTime.Value;
                        }
                        dr["AllGrant"] = g.AllGrant;
                        dr["ModuleType"] = g.ModuleType;
                        dr["GrantStr"] = g.GrantStr;
                        dt.Rows.Add(dr);
                    });
                }
            });
            return dt;
        }

        /// <summary>
        /// 保存批量导入Pub_HR_User数据(非硬件)
        /// </summary>
        /// <param name="faceEnrollList"></param>
        /// <param name="currentUserId"></param>
        /// <returns></returns>
        private DataTable GetHrUserBulkCopyData(List<Entity.Pub_FaceEnroll> faceEnrollList, int currentUserId)
        {
            // Builds rows only for users whose UserNo is not yet in Pub_HR_User, so existing HR
            // users are never overwritten by an import.
            DataTable dt = new DataTable();
            dt.Columns.Add("AutoID", typeof(int));
            dt.Columns.Add("UserNo", typeof(string));
            dt.Columns.Add("DeptID", typeof(int));
            dt.Columns.Add("FstName", typeof(string));
            dt.Columns.Add("SndName", typeof(string));
            dt.Columns.Add("Gender", typeof(short));
            dt.Columns.Add("Birthday", typeof(DateTime));
            dt.Columns.Add("IdentityType", typeof(short));
            dt.Columns.Add("IdentityNo", typeof(string));
            dt.Columns.Add("DutyID", typeof(short));
            dt.Columns.Add("PostID", typeof(short));
            dt.Columns.Add("HomePhone", typeof(string));
            dt.Columns.Add("Mobile", typeof(string));
            dt.Columns.Add("HomeAddr", typeof(string));
            dt.Columns.Add("HomePCode", typeof(string));
            dt.Columns.Add("CompanyName", typeof(string));
            dt.Columns.Add("OfficePhone", typeof(string));
            dt.Columns.Add("CompanyAddr", typeof(string));
            dt.Columns.Add("CompanyPCode", typeof(string));
            dt.Columns.Add("Email", typeof(string));
            dt.Columns.Add("SOSName", typeof(string));
            dt.Columns.Add("SOSPhone", typeof(string));
            dt.Columns.Add("SOSAddr", typeof(string));
            dt.Columns.Add("BankID", typeof(short));
            dt.Columns.Add("Account", typeof(string));
            dt.Columns.Add("UserStatus", typeof(short));
            dt.Columns.Add("Psw", typeof(string));
            dt.Columns.Add("OperDateTime", typeof(DateTime));
            dt.Columns.Add("Remark", typeof(string));
            dt.Columns.Add("COperID", typeof(short));
            dt.Columns.Add("CDateTime", typeof(DateTime));
            dt.Columns.Add("LMOperID", typeof(short));
            dt.Columns.Add("LMDateTime", typeof(DateTime));
            dt.Columns.Add("Photo", typeof(Byte[]));
            dt.Columns.Add("RoomID", typeof(short));
            dt.Columns.Add("CarDot", typeof(string));
            dt.Columns.Add("HasSend", typeof(bool));
            dt.Columns.Add("CitizenType", typeof(int));
            dt.Columns.Add("Census", typeof(string));
            dt.Columns.Add("EmployeeType", typeof(string));
            dt.Columns.Add("OtherID", typeof(string));
            // Both values are read once, so all new rows share the same creation, modification and
            // birthday stamps.
            DateTime nowDate = DateTime.Now, nowDay = DateTime.Today;
            // The builder is reused across records and cleared at the end of each pass, so query
            // text from one record never carries over into the next.
            StringBuilder strSql = new StringBuilder();
            faceEnrollList.ForEach(e =>
            {
                strSql.Append("select top 1 * from Pub_HR_User ");
                strSql.Append(" where UserNo=@UserNo");
                SqlParameter[] parameters = {
					new SqlParameter("@UserNo", e.UserNo)
				};
                // One database round-trip per record. The check sees only stored rows, so two
                // records in the same list with the same new UserNo both produce a row.
                DataSet queryDs = DbHelperMSSQL.Query(strSql.ToString(), parameters);
                if (queryDs.Tables[0].Rows.Count <= 0)
                {
                    // Only the number, name and gender come from the record; every other column
                    // gets the fixed values below, and the creator and modifier are both
                    // currentUserId.
                    DataRow dr = dt.NewRow();
                    dr["UserNo"] = e.UserNo;
                    dr["DeptID"] = 0;
                    dr["FstName"] = e.UserName;
                    dr["Gender"] = e.Gender;
                    dr["Birthday"] = nowDay;
                    dr["IdentityType"] = 1;
                    dr["IdentityNo"] = "证件号";
                    dr["DutyID"] = 0;
                    dr["PostID"] = 0;
                    dr["Mobile"] = "1";
                    dr["BankID"] = 0;
                    dr["UserStatus"] = 0;
                    dr["OperDateTime"] = nowDate;
                    dr["COperID"] = currentUserId;
                    dr["CDateTime"] = nowDate;
                    dr["LMOperID"] = currentUserId;
                    dr["LMDateTime"] = nowDate;
                    dr["RoomID"] = 0;
                    dr["HasSend"] = false;
                    dr["CitizenType"] = 0;
                    dr["Census"] = "户籍";
                    dt.Rows.Add(dr);
                }
                // Clearing here, inside the loop, keeps each query built from exactly two appends.
                strSql.Clear();
            });
            return dt;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Entity.Pub_FaceEnroll model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Entity.Pub_FaceEnroll model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(List<string> ids)
        {
            return dal.Delete(ids);
        }

        /// <summary>
        /// 批量注销数据
        /// </summary>
        public bool ExamineLogout(List<string> ids)
        {
            return dal.ExamineLogout(ids);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Entity.Pub_FaceEnroll GetModel(string UUID)
        {
            return dal.GetModel(UUID);
        }

        /// <summary>
        /// 根据UserNo查找
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public Entity.Pub_FaceEnroll GetModelByUserNo(string userNo)
        {
            return dal.GetModelByUserNo(userNo);
        }

        /// <summary>
        /// 根据身份证查询
        /// </summary>
        /// <param name="idCard"></param>
        /// <returns></returns>
        public Entity.Pub_FaceEnroll GetModelByIDCard(string idCard)
        {
            return dal.GetModelByIDCard(idCard);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public Hashtable GetListByPage(int PageSize, int PageIndex, string keyWord, string status, string sortField, string sortOrder)
        {
            // Returns a Hashtable holding the page under "data" and the total row count under
            // "total".
            int totalCount = 0;
            Hashtable ht = new Hashtable();

            // A sort field is accepted only if every character is a letter, digit or underscore;
            // anything else drops the ordering entirely. For example, sortField "UserNo" with
            // sortOrder " DESC " becomes " order by UserNo desc", and any other sortOrder gives
            // "asc".
            if (!string.IsNullOrWhiteSpace(sortField) && sortField.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                sortOrder = " order by " + sortField + " " + (string.Equals((sortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                sortOrder = "";
            }

            // Starts with an always-true condition so that each filter below can simply be
            // appended with " and ".
            string where_ = "  1=1 ";
            if (!string.IsNullOrEmpty(keyWord))
            {
                // Single quotes are stripped before the keyword is placed in the text, so "O'Neil"
                // is searched as "ONeil" in CardID, UserNo and UserName at once.
                where_ += string.Format(" and (CardID like '%{0}%' or UserNo like '%{0}%' or UserName like '%{0}%') ", keyWord.Replace("'", ""));
            }
            int statusValue;
            // A status that is not an integer is ignored rather than rejected; when it parses, the
            // parsed number is written back into the clause.
            if (!string.IsNullOrEmpty(status) && int.TryParse(status, out statusValue))
            {
                where_ += string.Format(" and Status={0} ", statusValue);
            }
            // totalCount is filled through ref by the data layer and counts all matches, not just
            // the current page.
            var data = dal.GetListByPage(PageSize, PageIndex, where_, sortOrder, ref totalCount);
            ht.Add("data", data);
            ht.Add("total", totalCount);
            return ht;
        }
        /// <summary>
        /// 到部级个特殊权限人员授权
        /// </summary>
        /// <param name="uuId"></param>
        /// <param name="userNo"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        public List<Entity.Pub_VideoCtrl> GetListByUser(string uuId, string userNo, string moduleType)
        {
            // If the module has no controllers, whatever the data layer returned is handed back
            // unchanged, which may be null or empty.
            List<Entity.Pub_VideoCtrl> resultVideoCtrlList = videoCtrlDal.GetListByModuleType(moduleType);
            if (resultVideoCtrlList != null && resultVideoCtrlList.Count > 0)
            {
                //启用的设备
                resultVideoCtrlList = resultVideoCtrlList.FindAll(v => v.IsBind == true);
                //部级特殊权限人员授权
                List<Entity.Pub_FaceEnroll> faceEnrollList = dal.GetAllGrantList(moduleType, uuId);
                // Both sources below feed this one list, but only one of them is ever read.
                var faceData = new List<Entity.Pub_FaceEnroll>();

                if (faceEnrollList != null && faceEnrollList.Count > 0)
                {
                    foreach (var item in faceEnrollList)
                    {
                        var faceEnrolled = item;
                        // An entry is kept only when both its UUID and its UserNo match the
                        // arguments.
                        if (faceEnrolled.UUID == uuId && faceEnrolled.UserNo == userNo)
                        {
                            faceData.Add(faceEnrolled);
                        }
                    }
                    // This runs whenever the first source has entries, even if none of them match,
                    // so every controller then gets an empty list and the fallback source is not
                    // tried.
                    resultVideoCtrlList.ForEach(v =>
                    {
                        // Each controller gets its own list, but all the lists share the same
                        // enrollment objects.
                        v.FaceEnrolls = new List<Entity.Pub_FaceEnroll>();
                        v.FaceEnrolls.AddRange(faceData);
                    });
                }
                else
                {
                    //部特殊权限人员授权
                    var faceAllGrantList = dal.GetAllGrantListByuuid(moduleType, uuId);
                    if (faceAllGrantList != null && faceAllGrantList.Count > 0)
                    {
                        foreach (var item in faceAllGrantList)
                        {
                            var faceEnrolled = item;
                            if (faceEnrolled.UUID == uuId && faceEnrolled.UserNo == userNo)
                            {
                                faceData.Add(faceEnrolled);
                            }
                        }
                        resultVideoCtrlList.ForEach(v =>
                        {
                            v.FaceEnrolls = new List<Entity.Pub_FaceEnroll>();
                            v.FaceEnrolls.AddRange(faceData);
                        });
                    }
                }
            }
            return resultVideoCtrlList;
        }

        /// <summary>
        /// 获取人脸授权对应的控制器列表、返回人脸图片
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <param name="moduleType"></param>
        /// <param name="returnFaceImgData"></param>
        /// <returns></returns>
        public List<Entity.Pub_VideoCtrl> GetListByControllerNos(List<string> controllerNos, string moduleType, bool returnFaceImgData)
        {
            // An empty list throws just as a null one does.
            if (controllerNos == null || controllerNos.Count == 0)
            {
                throw new ArgumentNullException("controllerNos");
            }
            List<Entity.Pub_VideoCtrl> resultVideoCtrlList = videoCtrlDal.GetList(controllerNos);
            //启用的设备
            resultVideoCtrlList = resultVideoCtrlList.FindAll(v => v.IsBind == true);
            // Enrollments for all the requested controllers are loaded in a single query and split
            // per controller in memory below.
            var listFaceEnroll = dal.GetListByControllerNos(controllerNos, moduleType, returnFaceImgData);
            //部级特殊权限人员
            var allGrantFaceEnrollList = dal.GetAllGrantList(moduleType, returnFaceImgData);
            for (int i = 0; i < resultVideoCtrlList.Count; i++)
            {
                // The controller is held in a local for the FindAll predicate below.
                var it = resultVideoCtrlList[i];
                resultVideoCtrlList[i].FaceEnrolls = new List<Entity.Pub_FaceEnroll>();
                resultVideoCtrlList[i].FaceEnrolls.AddRange(allGrantFaceEnrollList);
                // Matches by ControllerNo, so an enrollment appears only under the controller it
                // was loaded for.
                var lisFes = listFaceEnroll.FindAll(f => f.ControllerNo == it.ControllerNo);
                resultVideoCtrlList[i].FaceEnrolls.AddRange(lisFes);
            }
            return resultVideoCtrlList;
        }

        /// <summary>
        /// 获取人脸授权对应的控制器列表
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        public List<Entity.Pub_VideoCtrl> GetListByControllerNos(List<string> controllerNos, string moduleType)
        {
            // Same as the three-argument overload, with face images always included.
            return GetListByControllerNos(controllerNos, moduleType, true);
        }

        /// <summary>
        /// 获取人脸授权对应的控制器数量
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public int GetFaceEnrollCount(string controllerNo, string moduleType)
        {
            return dal.GetFaceEnrollCount(controllerNo, moduleType);
        }

        /// <summary>
        /// 获取人脸授权对应的控制器指定范围内数据(分页时使用API返回,既避免一次性在内存中存储太多的数据)
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <param name="moduleType"></param>
        /// <param name="beginRowIndex">从0开始</param>
        /// <param name="endRowIndex"></param>
        /// <returns></returns>
        public List<Entity.Pub_FaceEnroll> GetFaceEnrollList(List<string> controllerNos, string moduleType, int beginRowIndex, int endRowIndex)
        {
            return dal.GetFaceEnrollList(controllerNos, moduleType, beginRowIndex, endRowIndex);
        }

        /// <summary>
        /// Returns one flat list in the same order the controller view uses: all-grant entries
        /// first, then controller-specific ones. Nothing is grouped by controller.
        /// </summary>
        public List<Entity.Pub_FaceEnroll> GetFaceEnrollList(List<string> controllerNos, string moduleType, bool returnFaceImgData)
        {
            var listFaceEnroll = dal.GetListByControllerNos(controllerNos, moduleType, returnFaceImgData);
            var allGrantFaceEnrollList = dal.GetAllGrantList(moduleType, returnFaceImgData);
            // AddRange appends to the list the data layer returned for all-grant entries, and that
            // same list object is what this method returns.
            allGrantFaceEnrollList.AddRange(listFaceEnroll);

            return allGrantFaceEnrollList;
        }

        public List<Entity.Pub_VideoCtrl> GetList()
        {
            // Same assembly as GetListByControllerNos, but over every controller and every
            // enrollment, each loaded with a single call.
            List<Entity.Pub_VideoCtrl> resultVideoCtrlList = videoCtrlDal.GetList();
            //启用的设备
            resultVideoCtrlList = resultVideoCtrlList.FindAll(v => v.IsBind == true);
            var listFaceEnroll = dal.GetList();
            //部级特殊人员
            var allGrantFaceEnrollList = dal.GetAllGrantList("");
            resultVideoCtrlList.ForEach(v =>
            {
                v.FaceEnrolls = new List<Entity.Pub_FaceEnroll>();
                // The all-grant entries go first on every bound controller, and that controller's
                // own enrollments follow.
                v.FaceEnrolls.AddRange(allGrantFaceEnrollList);
                var lisFes = listFaceEnroll.FindAll(f => f.ControllerNo == v.ControllerNo);
                v.FaceEnrolls.AddRange(lisFes);
            });
            return resultVideoCtrlList;
        }

        /// <summary>
        /// Returns only the first page of at most 10 rows. The where text is passed through
        /// unchanged, the total count is discarded, and no ordering is applied.
        /// </summary>
        public List<Entity.Pub_FaceEnroll> GetFaceList(string where)
        {
            int countSql = 0;
            var data = dal.GetListByPage(10, 0, where, "", ref countSql);
            return data;
        }

        public int GetFaceCount()
        {
            return dal.GetFaceCount();
        }

        /// <summary>
        /// Gives each record a UserNo. A record whose name matches an existing HR user takes that
        /// user's number; otherwise it gets the next number after the current maximum. The prefix
        /// comes from the "Customer" app setting and defaults to "0001". A null list fails on Count
        /// with NullReferenceException instead of the ArgumentException thrown for an empty one.
        /// </summary>
        public void GenAndFillNewHrUserNos(List<Entity.Pub_FaceEnroll> faceEnrollList)
        {
            if (!(faceEnrollList.Count > 0))
            {
                throw new ArgumentException("faceEnrollList参数记录数必须大于0");
            }
            var strSql = new StringBuilder();
            string hrUserNo, hasFaceUserNo;
            int hasFaceIndx = 0;
            string faceCustomer = ConfigurationManager.AppSettings["Customer"];//用户编号前缀
            if (string.IsNullOrEmpty(faceCustomer))
            {
                faceCustomer = "0001";
            }
            hrUserNo = dal.GetMaxHrUserNo();
            if (!string.IsNullOrEmpty(hrUserNo))
            {
                // Parses the digits after the prefix as the current maximum index: with prefix
                // "0001" and maximum "0001000042", the index is 42. A suffix that is not numeric
                // throws FormatException, and a number shorter than the prefix throws on
                // Substring.
                hasFaceIndx = Convert.ToInt32(hrUserNo.Substring(faceCustomer.Length));//当前最大索引
            }
            for (int i = 0; i < faceEnrollList.Count; i++)
            {
                // The lowest AutoID wins, so when several HR users share a name, the oldest one's
                // number is reused.
                strSql.Append("select top 1 UserNo from Pub_HR_User ");
                strSql.Append(" where FstName=@FstName order by AutoID");
                SqlParameter[] parameters = {
					new SqlParameter("@FstName", faceEnrollList[i].UserName)
				};
                DataSet queryDs = DbHelperMSSQL.Query(strSql.ToString(), parameters);
                // New numbers are only held in memory, so two records with the same new name in
                // one batch each get a different fresh number.
                if (queryDs.Tables[0].Rows.Count > 0)
                {
                    //如何同名了就不生产新的UserNo
                    faceEnrollList[i].UserNo = queryDs.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    // The index is incremented before formatting, so the first new number is the
                    // maximum plus one; with no existing number it is "0001000001". PadLeft never
                    // truncates, so indexes above 999999 produce longer numbers.
                    hasFaceIndx++;
                    hasFaceUserNo = string.Format("{0}{1}", faceCustomer, hasFaceIndx.ToString().PadLeft(6, '0'));
                    faceEnrollList[i].UserNo = hasFaceUserNo;
                }
                // Clearing here keeps each lookup built from exactly the two appends above.
                strSql.Clear();
            }
        }

        /// <summary>
        /// 获取所有UUID
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllFaceUUIDList()
        {
            return dal.GetAllFaceUUIDList();
        }

        /// <summary>
        /// 更新人脸数据下载表中的状态
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="controllerNo"></param>
        /// <param name="downLoadStatus"></param>
        public void UpdateDownLoadFStatus(string uuid, string controllerNo, int downLoadStatus)
        {
            dal.UpdateDownLoadFStatus(uuid, controllerNo, downLoadStatus);
        }

        /// <summary>
        /// 删除人脸数据下载表中的状态
        /// </summary>
        public void DeleteStatusByUUID(string uuid)
        {
            dal.DeleteStatusByUUID(uuid);
        }

        /// <summary>
        /// 更新所要修改的人脸数据
        /// </summary>
        /// <param name="faceEnroll"></param>
        public void UpdateFaceAdd(List<Entity.Pub_FaceEnroll> faceEnroll)
        {
            dal.UpdateFaceAdd(faceEnroll);
        }

        /// <summary>
        /// 获取对应控制器列表（还没下载的）
        /// </summary>
        /// <param name="listCtrls"></param>
        /// <returns></returns>
        public List<string> GetUnDownloadControllerList(List<string> listCtrls, bool existsAllGrants)
        {
            return dal.GetUnDownloadControllerList(listCtrls, existsAllGrants);
        }

        /// <summary>
        /// 获取自动中待下载的人脸数据
        /// </summary>
        /// <returns></returns>
        public List<Entity.Pub_FaceAdd> GeFaceAddByCtrlNo(string ctrlNo)
        {
            return dal.GeFaceAddByCtrlNo(ctrlNo);
        }

        public List<Entity.Pub_VideoCtrl> GetFaceCtrlList(Entity.Pub_FaceEnroll entity, Entity.Pub_FaceEnroll odlEntity, bool isNew = true)
        {
            // Controllers granted by the current enrollment are gathered with status 1.
            var ctrlList = GetFaceGrantCtrlList(entity, (short)1);
            if (!isNew)
            {
                // When editing, controllers granted by the old enrollment are gathered with status
                // 6, and only those missing from the new set are added. A controller kept by both
                // keeps its status-1 entry.
                var c = GetFaceGrantCtrlList(odlEntity, (short)6);
                var list = c.Where(x => !ctrlList.Select(g => g.ControllerNo).Contains(x.ControllerNo)).ToList();
                if (list != null && list.Count > 0) ctrlList.AddRange(list);
            }

            return ctrlList;
        }

        public List<Entity.Pub_VideoCtrl> GetFaceGrantCtrlList(Entity.Pub_FaceEnroll entity, short status)
        {
            return GetFaceGrantCtrlList(entity, status, null);
        }

        // 通过人脸获取对应的授权控制器列表
        public List<Entity.Pub_VideoCtrl> GetFaceGrantCtrlList(Entity.Pub_FaceEnroll entity, short status, string moduleType)
        {
            // The business-layer controller class, created fresh on each call and used to resolve
            // grants into controllers.
            var videoCtrl = new Pub_VideoCtrl();
            var lsControllers = new List<Entity.Pub_VideoCtrl>();
            // No grants means no controllers, and the stored record is never loaded.
            if (entity == null || entity.Grants == null || entity.Grants.Count == 0)
            {
                return lsControllers;
            }
            //获取人脸数据
            Entity.Pub_FaceEnroll f = GetModel(entity.UUID);
            if (f == null)
            {
                return lsControllers;
            }
            f.Status = status;
            foreach (var g in entity.Grants)
            {
                // With a moduleType given, grants for any other module are skipped; a null or
                // empty moduleType keeps them all.
                if (!string.IsNullOrEmpty(moduleType))
                {
                    if (g.ModuleType != moduleType)
                        continue;//如果传进来的模块不等于授权里录入的模块，则跳过本次循环
                }
                List<Entity.Pub_VideoCtrl> lsCtlNew = null;
                if (g.AllGrant)
                {
                    lsCtlNew = videoCtrl.GetAll(g.ModuleType);
                }
                else
                {
                    // A GrantStr with commas is split into ids, each parsed with Convert.ToInt32,
                    // so an empty or non-numeric piece such as in "3,4," throws FormatException.
                    // For "3,7", the controllers for 7 are appended to the list returned for 3.
                    // Without a comma, GrantStr is ignored and GrantID.Value is used, which throws
                    // InvalidOperationException when GrantID is null.
                    var strGrant = g.GrantStr;
                    if (!string.IsNullOrEmpty(strGrant) && strGrant.Contains(','))
                    {
                        var strGrantArr = strGrant.Split(',');
                        foreach (var id in strGrantArr)
                        {
                            var newList = videoCtrl.GetByGrantID(Convert.ToInt32(id));
                            if (lsCtlNew == null)
                            {
                                lsCtlNew = newList;
                            }
                            else
                            {
                                lsCtlNew.AddRange(newList);
                            }
                        }
                    }
                    else
                    {
                        lsCtlNew = videoCtrl.GetByGrantID(g.GrantID.Value);
                    }
                }
                // A grant that resolves to no controllers adds nothing.
                if (lsCtlNew == null || lsCtlNew.Count == 0)
                {
                    continue;
                }
                //将结果集添加到返回里面
                foreach (var c in lsCtlNew)
                {
                    // The first grant to yield a ControllerNo wins, and later duplicates are
                    // skipped, so each controller appears once. Each controller gets a fresh list
                    // holding the same reloaded record.
                    if (lsControllers.Exists(a => a.ControllerNo == c.ControllerNo))
                    {
                        continue;
                    }
                    var list = new List<Entity.Pub_FaceEnroll>();
                    list.Add(f);
                    c.FaceEnrolls = list;
                    lsControllers.Add(c);
                }
            }
            return lsControllers;
        }


        public string GetFstNameByUserNo(string userNO)
        {
            return dal.GetFstNameByUserNo(userNO);
        }


        public int ExistsNameCount(string userName)
        {
            return dal.ExistsNameCount(userName);
        }

        public bool ExistsCardNo(string cardNo)
        {
            return dal.ExistsCardNo(cardNo);
        }

        /// <summary>
        /// 根据UserName查找
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public Entity.Pub_FaceEnroll GetModelByUserName(string userName)
        {
            return dal.GetModelByUserName(userName);
        }

        /// <summary>
        /// 通过名字查找是否允许考勤统计
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public bool EnableStudentAttendanceTotal(string userNo)
        {
            return dal.EnableStudentAttendanceTotal(userNo);
        }
        #endregion  BasicMethod


    }
}
