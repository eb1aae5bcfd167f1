/*
 * Turns a database row into a face-enrolment record with its per-module access grants, and also
 * builds a record from a visitor registration. ConvertEntity first decides from AutoID whether the
 * row is new, and that decision fixes the UUID. Each grant it creates afterwards copies that UUID
 * as its UserID. For each module code found in the module column it adds one grant: either an
 * unlimited grant, or one tied to a group ID and a time window read from the columns that carry
 * that code as a suffix. A derived search-list type adds display-text columns and replaces
 * GenderDesc with a plain settable string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using MELTERIA.Unity.Common;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 人脸录入
    /// </summary>
    [Serializable]
    public class Pub_FaceEnroll
    {
        #region Construct
        public Pub_FaceEnroll() { }
        public Pub_FaceEnroll(IDataReader dr)
        {
            // Copies only the reader's current row into a Hashtable keyed by column name; a
            // repeated name makes Add throw.
            Hashtable dr1 = new Hashtable();
            for (int i = 0; i < dr.FieldCount; ++i)
            {
                dr1.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dr1);
        }
        public Pub_FaceEnroll(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public void ConvertEntity(Hashtable dr)
        {
            // One try covers the whole conversion, so the first failing column stops it and the
            // error is passed on to the caller.
            try
            {
                // A missing AutoID reads as null, which Convert turns into 0, so such rows count
                // as new. A value of 0 or less gets a fresh UUID and creation and registration
                // times. Otherwise the stored UUID is kept and only the last-modified time is set.
                var auto = Convert.ToInt64(dr["AutoID"]) <= 0;
                if (auto)
                {
                    UUID = GuidHelper.NewNoLine();
                    CDateTime = DateTime.Now;
                    RegisterTime = DateTime.Now;
                }
                else
                {
                    LMDateTime = DateTime.Now;
                    // This is a direct cast, so a DBNull UUID throws InvalidCastException and ends
                    // the whole conversion.
                    this.UUID = (string)dr["UUID"];
                }
                FaceImgData = (string)dr["FaceImgData"];
                // Every converted row is marked as not a guest, whatever the row holds.
                IsGuest = false;
                UserNo = (string)dr["UserNo"];
                // A DBNull here makes Convert.ToInt32 throw; a missing key gives 0.
                FaceStrategyAllowID = Convert.ToInt32(dr["FaceStrategyAllowID"]);
                // An enrolment without a card holds a NULL card column; it reads as no card.
                CardID = dr["CardID"] is DBNull ? null : (string)dr["CardID"];
                // The module column must be present and non-null, or the first Contains call
                // throws. The checks are substring tests, so "171,150" yields two grants, added in
                // the order 171, 150, 177.
                string module = (string)dr["module"];
                // Certification type and status are fixed at 1 for every row; the field comments
                // read these as face-only and valid.
                CertificationType = 1;
                this.Status = 1;
                // Always a new list, so grants already held by this object are replaced.
                Grants = new List<Pub_FaceGrant>();
                // A missing key gives null, and DBNull marks a NULL column; in both cases the
                // property keeps its value, which is null on a fresh object.
                if(dr["EnableStudentAttendanceTotal"] != null && dr["EnableStudentAttendanceTotal"] != DBNull.Value)
                {
                    EnableStudentAttendanceTotal = Convert.ToBoolean(dr["EnableStudentAttendanceTotal"]);
                }
                //赋予权限
                if (module.Contains("171"))
                {
                    
                    var grant = new Pub_FaceGrant();
                    grant.UUID = GuidHelper.NewNoLine();
                    // Links the grant to the UUID set above, so the UUID step has to run first.
                    grant.UserID = UUID;
                    grant.ModuleType = "171";
                    var isAllGrant = (string)dr["AllGrant_171"];
                    // The match is exact and case-sensitive: only the lowercase string "true"
                    // selects an unlimited grant. Anything else takes the windowed branch and
                    // needs GrantID_171 and both time columns.
                    if (isAllGrant == "true")
                    {
                        grant.AllGrant = true;
                        // An unlimited grant starts now and ends at a fixed far-off date, and the
                        // row's time columns are not read.
                        grant.StartTime = DateTime.Now;
                        grant.ExpiryTime = new DateTime(2038, 1, 1);
                    }
                    else
                    {
                        // GrantStr keeps the whole list while GrantID holds only its first entry:
                        // for "12,15,20" GrantID becomes 12. An empty or non-numeric first entry
                        // makes ToInt32 throw.
                        grant.GrantStr = (string)dr["GrantID_171"];
                        if (grant.GrantStr.Contains(","))
                        {
                            var grantArray = grant.GrantStr.Split(new char[] { ',' });
                            grant.GrantID = Convert.ToInt32(grantArray[0]);
                        }
                        else
                        {
                            grant.GrantID = Convert.ToInt32(grant.GrantStr);
                        }

                        // The times are parsed from their text with the current culture. A DBNull
                        // becomes an empty string, and that makes the parse throw.
                        grant.StartTime = Convert.ToDateTime(dr["StartTime_171"].ToString());
                        grant.ExpiryTime = Convert.ToDateTime(dr["ExpiryTime_171"].ToString());
                    }
                   
                    Grants.Add(grant);
                }
                if (module.Contains("150"))
                {
                    // Same steps as the 171 block, reading the columns suffixed with 150.
                    var grant = new Pub_FaceGrant();
                    grant.UUID = GuidHelper.NewNoLine();
                    grant.UserID = UUID;
                    grant.ModuleType = "150";
                    var isAllGrant = (string)dr["AllGrant_150"];
                    if (isAllGrant == "true")
                    {
                        grant.AllGrant = true;
                        grant.StartTime = DateTime.Now;
                        grant.ExpiryTime = new DateTime(2038, 1, 1);
                    }
                    else
                    {
                        grant.GrantStr = (string)dr["GrantID_150"];
                        if (grant.GrantStr.Contains(","))
                        {
                            var grantArray = grant.GrantStr.Split(new char[] { ',' });
                            grant.GrantID = Convert.ToInt32(grantArray[0]);
                        }
                        else
                        {
                            grant.GrantID = Convert.ToInt32(grant.GrantStr);
                        }

                        grant.StartTime = Convert.ToDateTime(dr["StartTime_150"].ToString());
                        grant.ExpiryTime = Convert.ToDateTime(dr["ExpiryTime_150"].ToString());
                    }
                    
                    Grants.Add(grant);
                }
                if (module.Contains("177"))
                {
                    // Same steps again for code 177, using the _177 columns.
                    var grant = new Pub_FaceGrant();
                    grant.UUID = GuidHelper.NewNoLine();
                    grant.UserID = UUID;
                    grant.ModuleType = "177";
                    var isAllGrant = (string)dr["AllGrant_177"];
                    if (isAllGrant == "true")
                    {
                        grant.AllGrant = true;
                        grant.StartTime = DateTime.Now;
                        grant.ExpiryTime = new DateTime(2038, 1, 1);
                    }
                    else
                    {
                        grant.GrantStr = (string)dr["GrantID_177"];
                        if (grant.GrantStr.Contains(","))
                        {
                            var grantArray = grant.GrantStr.Split(new char[] { ',' });
                            grant.GrantID = Convert.ToInt32(grantArray[0]);
                        }
                        else
                        {
                            grant.GrantID = Convert.ToInt32(grant.GrantStr);
                        }

                        grant.StartTime = Convert.ToDateTime(dr["StartTime_177"].ToString());
                        grant.ExpiryTime = Convert.ToDateTime(dr["ExpiryTime_177"].ToString());
                    }
                   
                    Grants.Add(grant);
                }
            }
            catch
            {
                // Rethrows with the original stack. When ConvertEntity is called on an existing
                // object, fields set before the failing column keep their new values.
                throw;
            }
        }

        #endregion

        #region Field
        /// <summary>
        /// UUID
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string UserNo { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime RegisterTime { get; set; }

        /// <summary>
        /// 卡种1：无卡 2：IC 3：ID
        /// </summary>
        public short? CardType { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardID { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        public string IDCard { get; set; }

        /// <summary>
        /// 认证方式 1:人 2:人卡 3:卡
        /// </summary>
        public short CertificationType { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public short? Gender { get; set; }

        /// <summary>
        /// 性别描述
        /// </summary>
        public string GenderDesc
        {
            get
            {
                // Maps 0, 1 and 2 to the Chinese labels for unknown, male and female; any other
                // value, or no value, gives an empty string.
                string result = string.Empty;
                if (Gender.HasValue)
                {
                    if (Gender.Value == 0)
                    {
                        result = "不详";
                    }
                    else if (Gender.Value == 1)
                    {
                        result = "男";
                    }
                    else if (Gender.Value == 2)
                    {
                        result = "女";
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 照片
        /// </summary>
        public string FaceImgData { get; set; }

        /// <summary>
        /// 人脸特征值
        /// </summary>
        public string FaceFeature { get; set; }

        /// <summary>
        /// 状态 1：有效  2：冻结 3：挂失 4：删除
        /// </summary>
        public short Status { get; set; }

        /// <summary>
        /// 是否为访客
        /// </summary>
        public bool? IsGuest { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 考勤次数统计
        /// </summary>
        public bool? EnableStudentAttendanceTotal { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public int? COperID { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? CDateTime { get; set; }

        /// <summary>
        /// 最后一次操作人
        /// </summary>
        public int? LMOperID { get; set; }

        /// <summary>
        /// 最后一操作时间
        /// </summary>
        public DateTime? LMDateTime { get; set; }
        /// <summary>
        /// 权限
        /// </summary>
        public List<Pub_FaceGrant> Grants { get; set; }
        /// <summary>
        /// 人脸策略权限ID
        /// </summary>
        public int FaceStrategyAllowID { get; set; }


        #region CommLogic
        /// <summary>
        /// 从零散参数构建对象
        /// </summary>
        /// <param name="examineUser"></param>
        /// <param name="faceUUID"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public static Pub_FaceEnroll From(Pub_ExamineUser examineUser, string faceUUID, string facePhoto)
        {
            // Builds a record from a visitor registration that has never been stored. The
            // visitor's AutoID becomes UserNo, and the face UUID and photo come from the caller.
            // No grants are created, so Grants stays null.
            Pub_FaceEnroll result = new Pub_FaceEnroll();
            result = new Pub_FaceEnroll();
            result.UUID = faceUUID;
            result.CDateTime = DateTime.Now;
            result.COperID = 0;
            result.UserNo = examineUser.AutoID.ToString();
            result.UserName = examineUser.UserName;
            result.RegisterTime = DateTime.Now;
            result.IDCard = examineUser.IdentityNo;
            result.CertificationType = 1;
            result.Gender = (short)examineUser.Gender;
            result.FaceImgData = facePhoto;
            result.Status = 1;
            // Fixed remark that marks records coming from visitor registration.
            result.Remark = "来自访客登记";
            return result;
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// 人脸录入查询列表
    /// </summary>
    [Serializable]
    public class Acss_FaceEnrollSearchList : Pub_FaceEnroll
    {
        /// <summary>
        /// 状态
        /// </summary>
        public string StatusDesc { get; set; }

        /// <summary>
        /// 性别
        /// </summary>
        public new string GenderDesc { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardTypeDesc { get; set; }

        /// <summary>
        /// 权限描述
        /// </summary>
        public string GrantMDesc { get; set; }

        /// <summary>
        /// 人脸认证方式
        /// </summary>
        public string CertificationTypeDesc { get; set; }
    }
}
