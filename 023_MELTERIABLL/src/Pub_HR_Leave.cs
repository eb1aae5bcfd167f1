/*
 * Saves leave records and, when student attendance totals are enabled on the record, writes the
 * same leave into the user's attendance record. Save sends AutoID 0 to Add and other values to
 * Update, and both then call UpdateAttendance. UpdateAttendance reads, creates or updates the
 * attendance record by UserNo and sets its status from whether today falls inside the leave
 * period. Paging and search go straight to the data layer.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Entity;
using MELTERIA.BLL;

namespace MELTERIA.BLL
{
    public class Pub_HR_Leave
    {
        /// <summary>
        /// Returns a fresh instance on every call, so no state is shared between callers.
        /// </summary>
        public static Pub_HR_Leave Instance()
        {
            return new Pub_HR_Leave();
        }

        private readonly MELTERIA.Interface.IPub_HR_Leave dal = MELTERIA.Factory.DataAccess.CreatePub_HR_Leave();

        public bool Save(MELTERIA.Entity.Pub_HR_Leave model)
        {
            // An AutoID of 0 marks a record that has not been stored yet.
            if (model.AutoID == 0)
                return Add(model);
            else
                return Update(model);
        }

        public bool Add(MELTERIA.Entity.Pub_HR_Leave model)
        {
            // Attendance is updated whether or not the insert succeeded, and the return value
            // reflects only the insert.
            bool added = this.dal.Add(model);
            this.UpdateAttendance(model);
            return added;
        }

        public bool Update(MELTERIA.Entity.Pub_HR_Leave model)
        {
            bool updated = this.dal.Update(model);
            this.UpdateAttendance(model);
            return updated;
        }

        /// <summary>
        /// 如果开启出勤统计，请假自动修改对应考勤
        /// </summary>
        public bool UpdateAttendance(MELTERIA.Entity.Pub_HR_Leave model)
        {
            // Returns false without touching attendance when the flag is null or false. A false
            // result therefore does not mean the leave failed to save.
            if (!(model.EnableStudentAttendanceTotal.HasValue && model.EnableStudentAttendanceTotal.Value))
                return false;
            var attendace = Pub_HR_Attendance.Instance().GetModel(model.UserNo);
            bool isNew = false;
            if (attendace != null)
            {
                attendace.LeaveRemark = model.Remark;
                attendace.LMDateTime = DateTime.Now;
                attendace.LMOperID = model.LMOperID;
            }
            else
            {
                // A new attendance record starts with status 2, and the check below only ever
                // replaces that with 3, so outside the leave period it stays 2.
                isNew = true;
                attendace = new MELTERIA.Entity.Pub_HR_Attendance();
                attendace.UserNo = model.UserNo;
                attendace.AttendStatus = 2;
                attendace.LeaveRemark = model.Remark;
                attendace.CDateTime = DateTime.Now;
                attendace.COperID = model.LMOperID;
                attendace.LMDateTime = attendace.CDateTime;
                attendace.LMOperID = model.LMOperID;
            }
            // Inclusive date window: a leave from the 1st to the 3rd marks today, the 2nd, as
            // status 3. EndTime is compared against today at midnight, so a leave ending today
            // with any time of day still counts.
            if (model.StartTime <= DateTime.Now.Date && DateTime.Now.Date <= model.EndTime)
            {
                attendace.AttendStatus = 3;
            }
            else
            {
                // Outside the window only status 3 is reset to 1, and any other existing status is
                // kept.
                if (attendace.AttendStatus == 3)
                    attendace.AttendStatus = 1;
            }
            if (!isNew)
                Pub_HR_Attendance.Instance().Update(attendace);
            else
            {
                Pub_HR_Attendance.Instance().Add(attendace);
            }
            return true;
        }

        public bool Delete(int autoId)
        {
            return this.dal.Delete(autoId);
        }

        public MELTERIA.Entity.Pub_HR_Leave GetModel(int autoId)
        {
            return this.dal.GetModel(autoId);
        }
        public MELTERIA.Entity.Pub_HR_Leave GetModel(string userNo)
        {
            return this.dal.GetModel(userNo);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public System.Collections.Hashtable GetListByPage(Entity.Pub_PageVM pageVM)
        {
            int totalRecords = 0;
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            if (!String.IsNullOrWhiteSpace(pageVM.SortField) && System.Text.RegularExpressions.Regex.IsMatch(pageVM.SortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                string sortOrder = String.Equals(pageVM.SortOrder, "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                pageVM.OrderByString = " order by " + pageVM.SortField + " " + sortOrder;
            }
            else
            {
                // Without a valid sort field the list is ordered by latest EndTime first, then by
                // UserName.
                pageVM.OrderByString = " order by EndTime desc,UserName";
            }
            string sqlWhere = " 1=1 ";
            if (!String.IsNullOrEmpty(pageVM.Key))
            {
                //键值不为空 组建查询SQL条件
                sqlWhere += string.Format(" and UserName like '%{0}%' ", pageVM.Key.Replace("\'", ""));
            }
            pageVM.Where = sqlWhere;
            var list = dal.GetListByPage(pageVM, ref totalRecords);

            ht.Add("data", list);
            ht.Add("total", totalRecords);
            return ht;
        }

        public List<MELTERIA.Entity.Pub_HR_Leave> Search(string keyWord,bool? enableStudentAttendanceTotal)
        {
           return dal.Search(keyWord,enableStudentAttendanceTotal);
        }

        /// <summary>
        /// 验证是否合法
        /// </summary>
        public bool Validate(string userNo)
        {
            return dal.Validate(userNo);
        }
    }
}
