/*
 * Business logic for Pub_FIORecord event records. It covers bulk insert through a DataTable,
 * single and list reads, and the filter text for paged browsing and export. GetListByPage and
 * GetExportData each turn a Pub_FIORecordQuery into a string of " and ..." clauses that the dal
 * runs. The paged one starts from " 1=1 " and requires ModuleType; the export one starts empty and
 * treats every field as optional. There is no Instance(), so callers create it with new.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Unity.Extension;
using System.Data;
namespace MELTERIA.BLL
{
    public class Pub_FIORecord
    {
        private readonly IPub_FIORecord dal = DataAccess.CreatePub_FIORecord();

        /// <summary>
        /// Copies the records into an in-memory DataTable and hands it to dal.BulkCopyRecord in one
        /// call, returning that call's result. A null or empty list throws ArgumentNullException,
        /// so an empty batch never reaches the dal.
        /// </summary>
        public int FastBatchAdd(List<Entity.Pub_FIORecord> recordList)
        {
            if (recordList == null || recordList.Count == 0)
            {
                throw new ArgumentNullException("recordList");
            }
            DataTable dt = new DataTable();
            // The column names and types set here form the table layout the dal receives. Each row
            // takes its value from the entity property of the same name.
            dt.Columns.AddRange(new DataColumn[] {
                  new System.Data.DataColumn("AutoID",typeof(Int32)),
                    new System.Data.DataColumn("ControllerNo",typeof(String)),
new System.Data.DataColumn("DoorNo",typeof(Int16)),
new System.Data.DataColumn("EnrollNo",typeof(String)),
new System.Data.DataColumn("IODateTime",typeof(DateTime)),
new System.Data.DataColumn("Mode",typeof(Int32)),
new System.Data.DataColumn("CollectDateTime",typeof(DateTime)),
new System.Data.DataColumn("ModuleType",typeof(ModuleType)),
              new System.Data.DataColumn("Event",typeof(ModuleType))});
            // Rows are added in list order, one per record, and AutoID is set to 0 rather than
            // taken from the record.
            recordList.ForEach(e =>
            {
                DataRow row = dt.NewRow();
                row["AutoID"] = 0;
                row["ControllerNo"] = e.ControllerNo;
                row["DoorNo"] = e.DoorNo;
                row["EnrollNo"] = e.EnrollNo;
                row["IODateTime"] = e.IODateTime;
                row["Mode"] = e.Mode;
                row["CollectDateTime"] = e.CollectDateTime;
                row["ModuleType"] = e.ModuleType;
                row["Event"] = e.Event;
                dt.Rows.Add(row);
            });

            return dal.BulkCopyRecord(dt);
        }

        public int Add(List<Entity.Pub_FIORecord> list)
        {
            return dal.Add(list);
        }
        public Entity.Pub_FIORecord GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }



        /// <summary>
        /// 根据时间范围与门禁编号查询该时间段内的已经存在的事件时间
        /// </summary>
        /// <param name="controllerNo">门禁编号</param>
        /// <param name="times">待查询范围</param>
        /// <returns>已存在时间</returns>
        public List<DateTime> GetExistsDateTime(string controllerNo, List<DateTime> times)
        {
            return dal.GetExistsDateTime(controllerNo, times);
        }

        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (String.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            sortField = sortField.Trim();
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("sortField");
            }
            sortOrder = (sortOrder ?? string.Empty).Trim();
            if (sortOrder.Length > 0 && !sortOrder.Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortOrder.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("sortOrder");
            }
            return " order by " + sortField + " " + sortOrder;
        }

        /// <summary>
        /// A null or empty ModuleType throws ArgumentNullException before any SQL is built. Columns
        /// carry the fr, v and u prefixes.
        /// </summary>
        public Hashtable GetListByPage(int PageSize, int PageIndex, Pub_FIORecordQuery query, string sortField, string sortOrder)
        {

            if (string.IsNullOrEmpty(query.ModuleType))
            {
                throw new ArgumentNullException("query.ModuleType");
            }
            int RecordCount = 0;
            var ht = new Hashtable();
            sortOrder = BuildOrderBy(sortField, sortOrder);
            // Starting with " 1=1 " lets each filter begin with " and " whatever combination is
            // set. With no optional filter the text is just " 1=1 " plus the ModuleType clause.
            string where = " 1=1 ";
            // The time range is half-open, >= Begin and < End. Passing midnight of the next day as
            // End therefore covers a whole day without overlapping the next range.
            if (query.BeginIODateTime.HasValue)
            {
                where += string.Format(" and fr.IODateTime >= Convert(datetime,'{0}',110) ", query.BeginIODateTime.Value.ToDashedString());
            }
            if (query.EndIODateTime.HasValue)
            {
                where += string.Format(" and fr.IODateTime < Convert(datetime,'{0}',110) ", query.EndIODateTime.Value.ToDashedString());
            }
            // Text filters are substring matches with like '%...%' on input passed through
            // FilterSQLForbiddenChar.
            if (!string.IsNullOrWhiteSpace(query.ControllerNo))
            {
                where += string.Format(" and fr.ControllerNo like '%{0}%' ", query.ControllerNo.FilterSQLForbiddenChar());
            }
            if (!string.IsNullOrWhiteSpace(query.ControllerName))
            {
                where += string.Format(" and v.FullName like '%{0}%' ", query.ControllerName.FilterSQLForbiddenChar());
            }
            if (!string.IsNullOrWhiteSpace(query.UserName))
            {
                where += string.Format(" and u.FstName like '%{0}%' ", query.UserName.FilterSQLForbiddenChar());
            }
            if (query.Mode.HasValue)
            {
                where += string.Format(" and fr.Mode ={0} ", query.Mode.Value);
            }
            where += string.Format(" and fr.ModuleType = {0} ", query.ModuleType.FilterSQLForbiddenChar());
            // Unlike the other Hashtable readers, this one sets "total" even when the list is
            // null.
            var list = dal.GetListByPage(PageSize, PageIndex, where, sortOrder, ref RecordCount);
            ht.Add("data", list);
            ht.Add("total", RecordCount);
            return ht;

        }

        /// <summary>
        /// Builds the same filters as GetListByPage but with unprefixed columns. ControllerName is
        /// the exception: it is matched through a subquery on Pub_FingerCtrl.FullName against
        /// fr.ControllerNo. Because where starts empty, the dal gets "" when no filter is set, and
        /// every clause it does get begins with " and ". A blank ModuleType is simply left out.
        /// </summary>
        public DataTable GetExportData(Pub_FIORecordQuery query)
        {
            string where = string.Empty;
            if (query.BeginIODateTime.HasValue)
            {
                where += string.Format(" and IODateTime >= Convert(datetime,'{0}',110) ", query.BeginIODateTime.Value.ToDashedString());
            }
            if (query.EndIODateTime.HasValue)
            {
                where += string.Format(" and IODateTime < Convert(datetime,'{0}',110) ", query.EndIODateTime.Value.ToDashedString());
            }
            if (!string.IsNullOrWhiteSpace(query.ControllerNo))
            {
                where += string.Format(" and ControllerNo like '%{0}%' ", query.ControllerNo.FilterSQLForbiddenChar());
            }
            if (!string.IsNullOrWhiteSpace(query.ControllerName))
            {
                where += string.Format(" and fr.ControllerNo in (select v.ControllerNo from Pub_FingerCtrl v where v.FullName like '%{0}%') ", query.ControllerName.FilterSQLForbiddenChar());
            }
            if (!string.IsNullOrWhiteSpace(query.UserName))
            {
                where += string.Format(" and FstName like '%{0}%' ", query.UserName.FilterSQLForbiddenChar());
            }
            if (!string.IsNullOrWhiteSpace(query.ModuleType))
            {
                where += string.Format(" and ModuleType = {0} ", query.ModuleType.FilterSQLForbiddenChar());
            }
            if (query.Mode.HasValue)
            {
                where += string.Format(" and Mode ={0} ", query.Mode.Value);
            }

            var dt = dal.GetExportData(where);

            return dt;
        }
    }
}
