/*
 * Handles face-comparison pass records. It forwards single-record calls to a data access object
 * from DataAccess, builds filter strings for paged listing and export, bulk-inserts batches
 * through a DataTable, and writes base64 capture or comparison images to disk. GetListByPage and
 * GetExportData build the same conditions from an Acss_VIORecordQuery, running text values through
 * FilterSQLForbiddenChar before formatting them into the SQL text. The picture methods read their
 * root folder from the Sys_InfoSet item FaceCtrlPhotoPath on every call and lay files out by date
 * and controller. A process-wide counter, guarded by a lock, hands out temporary record ids seeded
 * once from the database.
 */
using MELTERIA.Factory;
using MELTERIA.Interface;
using MELTERIA.Unity.Extension;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MELTERIA.Unity.Common;
using System.IO;
using Newtonsoft.Json;
using MELTERIA.Entity;
using System.Web;

namespace MELTERIA.BLL
{
    /// <summary>
	/// Pub_VIORecord
	/// </summary>
    public class Pub_VIORecord
	{
        private readonly IPub_VIORecord dal = DataAccess.CreatePub_VIORecord();
        public Pub_VIORecord()
		{}

        //用于临时取一个不重复的招呼id
        private static long _recordTemporaryId = 0;
        /// <summary>
        /// Every read and write of _recordTemporaryId happens inside this lock, so concurrent
        /// callers get distinct values.
        /// </summary>
        private static readonly object _recordTemporaryIdLock = new object();

        public static long GetRecordTemporaryId()
        {
            lock (_recordTemporaryIdLock)
            {
                // Zero means the counter is not yet seeded: the first call asks dal for a starting
                // id and returns it unchanged, and later calls add one. If dal returns 500, the
                // first three calls return 500, 501 and 502; if dal returns 0, the next call seeds
                // again.
                if (_recordTemporaryId == 0)
                {
                    // A fresh dal is created because this method is static and cannot use the
                    // instance field.
                    IPub_VIORecord dal = DataAccess.CreatePub_VIORecord();
                    _recordTemporaryId = dal.GetRecordTemporaryId();
                }
                else
                {
                    System.Threading.Interlocked.Increment(ref _recordTemporaryId);
                }
                return _recordTemporaryId;
            }
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long AutoID)
        {
            return dal.Exists(AutoID);
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        public long Add(MELTERIA.Entity.Pub_VIORecord model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="recordList"></param>
        public int FastBatchAdd(List<MELTERIA.Entity.Pub_VIORecord> recordList, int currentUserId)
        {
            // An empty list is rejected with the same ArgumentNullException as a null one.
            if (recordList == null || recordList.Count == 0)
            {
                throw new ArgumentNullException("recordList");
            }
            DataTable dt = new DataTable();
            // These column names and types define the rows handed to BulkCopyRecord. Each name set
            // below must appear here, or the DataRow indexer throws.
            dt.Columns.AddRange(new DataColumn[]{
                  new DataColumn("AutoID",typeof(int)),
                  new DataColumn("ControllerNo",typeof(string)),
                  new DataColumn("RecordID",typeof(long)),
                  new DataColumn("CompareType",typeof(int)),
                  new DataColumn("UUID",typeof(string)),
                  new DataColumn("UserName",typeof(string)),
                  new DataColumn("CardType",typeof(int)),
                  new DataColumn("CardID",typeof(string)),
                  new DataColumn("Location",typeof(string)),
                  new DataColumn("CapturedImg",typeof(string)),
                  new DataColumn("CompareImg",typeof(string)),
                  new DataColumn("Similarity",typeof(decimal)),
                  new DataColumn("Threshold",typeof(decimal)),
                  new DataColumn("FaceContrast",typeof(bool)),
                  new DataColumn("CompareDateTime",typeof(DateTime)),
                  new DataColumn("ModuleType",typeof(string)),
                  new DataColumn("BindControllerNo", typeof(string))
                  });
            
            recordList.ForEach(e =>
            {
                DataRow dr = dt.NewRow();
                // AutoID is set to 0 for every row rather than taken from the model.
                dr["AutoID"] = 0;
                dr["ControllerNo"] = e.ControllerNo;
                dr["RecordID"] = e.RecordID;
                dr["UUID"] = e.UUID;
                dr["UserName"] = e.UserName;
                dr["Location"] = e.Location;
                dr["CapturedImg"] = e.CapturedImg;
                dr["CompareImg"] = e.CompareImg;
                dr["CardID"] = e.CardID;
                // A null CardType is written as DBNull explicitly.
                if (e.CardType.HasValue)
                {
                    dr["CardType"] = e.CardType.Value;
                }
                else
                {
                    dr["CardType"] = DBNull.Value;
                }
                dr["CompareType"] = e.CompareType;
                // A null CompareDateTime leaves the cell unset, which for a new row means DBNull.
                if (e.CompareDateTime.HasValue)
                {
                    dr["CompareDateTime"] = e.CompareDateTime.Value;
                }
                dr["Similarity"] = e.Similarity;
                dr["Threshold"] = e.Threshold;
                dr["FaceContrast"] =  e.FaceContrast;
                dr["ModuleType"] = e.ModuleType;
                dr["BindControllerNo"] = e.BindControllerNo;
                dt.Rows.Add(dr);

            });
            // Returns the count that BulkCopyRecord reports.
            return dal.BulkCopyRecord(dt);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MELTERIA.Entity.Pub_VIORecord model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AutoID)
        {
            return dal.Delete(AutoID);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MELTERIA.Entity.Pub_VIORecord GetModel(long AutoID)
        {
            return dal.GetModel(AutoID);
        }
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="PageSize"></param>
        /// <param name="PageIndex"></param>
        /// <param name="Where"></param>
        /// <param name="sortField"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public Hashtable GetListByPage(int PageSize, int PageIndex
            , MELTERIA.Entity.Acss_VIORecordQuery query, string sortField, string sortOrder)
        {
            // ModuleType is required here, and every result is restricted to it.
            if (string.IsNullOrEmpty(query.ModuleType))
            {
                throw new ArgumentNullException("query.ModuleType");
            }
            int total = 0;
            Hashtable rs = new Hashtable();

            if (!string.IsNullOrWhiteSpace(sortField))
            {
                sortOrder = BuildOrderBy(sortField, sortOrder);
            }
            else
            {
                sortOrder = "";
            }
            // Starting with 1=1 lets every optional condition be appended with a leading and.
            string Where = " 1=1 ";
            if (!string.IsNullOrWhiteSpace(query.UserName))
            {
                // Text filters are substring matches: UserName "li" adds " and  UserName like
                // '%li%' ".
                Where += string.Format(" and  UserName like '%{0}%' "
                    , query.UserName.FilterSQLForbiddenChar());
            }
            if (query.BeginCompareDateTime.HasValue)
            {
                // The begin time is inclusive and the end time exclusive. Both are rendered with
                // ToDashedString and parsed by SQL Server Convert with style 110.
                Where += string.Format(" and CompareDateTime >= Convert(datetime,'{0}',110) "
                    , query.BeginCompareDateTime.Value.ToDashedString());
            }
            if (query.EndCompareDateTime.HasValue)
            {
                Where += string.Format(" and CompareDateTime < Convert(datetime,'{0}',110) "
                    , query.EndCompareDateTime.Value.ToDashedString());
            }
            if (!string.IsNullOrWhiteSpace(query.CardID))
            {
                Where += string.Format(" and CardID like '%{0}%' "
                    , query.CardID.FilterSQLForbiddenChar());
            }
            if (!string.IsNullOrWhiteSpace(query.ControllerNo))
            {
                Where += string.Format(" and ControllerNo like '%{0}%' ", query.ControllerNo.FilterSQLForbiddenChar());
            }
            if (query.FaceContrast.HasValue)
            {
                // FaceContrast becomes 1 or 0 and CompareType is inserted as a number, so neither
                // needs quoting.
                Where += string.Format(" and FaceContrast = {0} ", query.FaceContrast.Value ? 1 : 0);
            }
            if (query.CompareType.HasValue)
            {
                Where += string.Format(" and CompareType = {0} ", query.CompareType.Value);
            }
            // ModuleType is filtered, and its single quotes are then doubled before it is placed
            // in quotes. With UserName "li", FaceContrast true and ModuleType "A", and the filter
            // leaving those values unchanged, the final text is " 1=1  and  UserName like '%li%'
            // and FaceContrast = 1  and ModuleType = 'A' ".
            Where += string.Format(" and ModuleType = '{0}' ", query.ModuleType.FilterSQLForbiddenChar().Replace("'", "''"));

       

            IList<MELTERIA.Entity.Pub_VIORecord> lists = dal.GetListByPage(PageSize, PageIndex, Where, sortOrder, ref total);
            
            rs.Add("data", lists);
            // Here "total" is added even when dal returns null.
            rs.Add("total", total);
            return rs;
        }

        /// <summary>
		/// 获得导出记录数据
		/// </summary>
		public DataTable GetExportData(MELTERIA.Entity.Acss_VIORecordQuery query)
		{

            // There is no leading 1=1 here, so the text begins with " and" whenever a condition
            // applies, and ModuleType is not checked for emptiness.
            string Where = string.Empty;
            // IsNullOrEmpty is used for UserName here, so a whitespace-only name adds a like
            // clause to the export but not in GetListByPage.
            if (!string.IsNullOrEmpty(query.UserName))
            {
                Where += string.Format(" and  UserName like '%{0}%' "
                    , query.UserName.FilterSQLForbiddenChar());
            }
            if (query.BeginCompareDateTime.HasValue)
            {
                Where += string.Format(" and CompareDateTime >= Convert(datetime,'{0}',110) "
                    , query.BeginCompareDateTime.Value.ToDashedString());
            }
            if (query.EndCompareDateTime.HasValue)
            {
                Where += string.Format(" and CompareDateTime < Convert(datetime,'{0}',110) "
                    , query.EndCompareDateTime.Value.ToDashedString());
            }
            if (!string.IsNullOrWhiteSpace(query.CardID))
            {
                Where += string.Format(" and CardID like '%{0}%' "
                    , query.CardID.FilterSQLForbiddenChar());
            }
            if (!string.IsNullOrWhiteSpace(query.ControllerNo))
            {
                Where += string.Format(" and ControllerNo like '%{0}%' ", query.ControllerNo.FilterSQLForbiddenChar());
            }
            if (query.FaceContrast.HasValue)
            {
                Where += string.Format(" and FaceContrast = {0} ", query.FaceContrast.Value ? 1 : 0);
            }
            if (query.CompareType.HasValue)
            {
                Where += string.Format(" and CompareType = {0} ", query.CompareType.Value);
            }
            string moduleType = query.ModuleType.FilterSQLForbiddenChar();
            Where += string.Format(" and ModuleType = '{0}' ", moduleType.Replace("'", "''"));
            // dal also receives moduleType on its own, filtered but without the quote doubling
            // used inside the where text.
            DataTable dt = dal.GetExportData(Where, moduleType);
			
			
			return dt;

		}
		
        /// <summary>
        /// 判断最近一次通过记录到现在记过多少时间
        /// </summary>
        /// <returns></returns>
        public bool ExistRecordRecently(string uuid, DateTime dtCompareDateTime)
        {
            // Both ExistRecordRecently overloads hand the comparison time straight to dal, which
            // decides what counts as recent; the second overload also narrows the check to one
            // controller.
            return dal.ExistRecordRecently(uuid, dtCompareDateTime);
        }

         /// <summary>
        /// 判断一个人在相应控制器上最近是否存在通过记录
        /// </summary>
        /// <param name="uuid"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public bool ExistRecordRecently(string uuid, string controllerNo, DateTime dtCompareDateTime)
        {
            return dal.ExistRecordRecently(uuid, controllerNo, dtCompareDateTime);
        }

         #endregion  BasicMethod


         #region Picture

        /// <summary>
        /// 保存抓拍或比对照片
        /// </summary>
        public static string SaveCapturedPicture(MELTERIA.Entity.Pub_VIORecord ioRecord , int type)
        {
            // type 0 selects the captured image and the _Capture.jpg suffix; any other value
            // selects the comparison image and _Compare.jpg.
            return SaveCapturedPicture(ioRecord.ControllerNo, ioRecord.UserName
                , type == 0 ? ioRecord.CapturedImg : ioRecord.CompareImg
                , ioRecord.CompareDateTime, type == 0 ? "_Capture.jpg" : "_Compare.jpg");
        }

        /// <summary>
        /// 保存抓拍或比对照片
        /// </summary>
        public static string SaveCapturedPicture(string controllerNo, string userName, string imgBase64, DateTime? compareDateTime, string picName)
        {
            // Decoding comes first, so a null or non-base64 string throws here. An empty string
            // yields an empty array, and the method returns null without writing a file.
            byte[] b = Convert.FromBase64String(imgBase64);
            
            if(b.Length == 0)
            {
                return null;
            }

            //从系统参数中获取面纹终端图片的保存路径
            string picPath = GetFaceSavePath;
            // With no FaceCtrlPhotoPath value, the image is dropped and null is returned after
            // logging.
            if (string.IsNullOrEmpty(picPath))
            {
                Logger.Info("保存比对记录图片 未设置保存路径 ; "); 
                return null;
            }
            
            string filePath = "";
            string filename = SafeFileNamePart(userName) +  "_"; 

            if(compareDateTime.HasValue)
            {
                DateTime dt = compareDateTime.Value;
                filePath = Path.Combine(picPath, dt.ToString("yyyyMMdd"));
                filename += dt.ToString("yyyyMMddHHmmss");
            }
            else
            {
                filePath = Path.Combine(picPath, "TempCmpImg");
                //如果没取到比对时间，则加一个随机数
                Random random = new Random(Guid.NewGuid().GetHashCode() );
                // Random.Next excludes its upper bound, so the number ranges from 10000 to
                // 16777214. Seeding from a Guid hash keeps Random objects created in quick
                // succession from sharing a sequence.
                filename += random.Next(10000,0xffffff).ToString();
                Logger.Info("保存比对记录图片时ioRecord.CompareDateTime为空  filename = " + filename);
            }

            // controllerNo and userName go through SafeFileNamePart so each stays a single path
            // segment; a null controllerNo makes Path.Combine throw.
            string controllerPath = Path.Combine(filePath, SafeFileNamePart(controllerNo));

            // The date folder is only checked when the controller folder is missing, and
            // CreateDirectory makes any absent parent folders as well.
            if (!Directory.Exists(controllerPath))
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                Directory.CreateDirectory(controllerPath);
            }

            filename += picName;
            
            string fullName = Path.Combine(controllerPath, filename);

            // FileMode.Create truncates an existing file of the same name.
            FileStream FilStr = new FileStream(fullName,
                    FileMode.Create);
            //通过以字节为单位的数组，将指定的字节块写入该流
            FilStr.Write(b, 0, b.Length);
            //关闭当前流，并释放与之关联的所有资源
            FilStr.Close();
            FilStr.Dispose();

            // Returns the full path of the written file.
            return fullName;
        }
        
        /// <summary>
        /// Applies the same rules as the other copies: letters, digits, '_' and '.' in the field,
        /// and an empty, asc or desc direction, otherwise ArgumentException. ("CompareDateTime",
        /// "desc") gives " order by CompareDateTime desc".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField))
            {
                return "";
            }
            string field = sortField.Trim();
            foreach (char c in field)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    throw new System.ArgumentException("sortField");
                }
            }
            string order = sortOrder == null ? "" : sortOrder.Trim();
            if (order.Length > 0
                && !string.Equals(order, "asc", System.StringComparison.OrdinalIgnoreCase)
                && !string.Equals(order, "desc", System.StringComparison.OrdinalIgnoreCase))
            {
                throw new System.ArgumentException("sortOrder");
            }
            return " order by " + field + " " + order;
        }

        private static string SafeFileNamePart(string value)
        {
            // Null and empty values come back unchanged, so a null userName still yields a file
            // name beginning with '_'.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Every character invalid in a file name becomes '_', so "a/b" turns into "a_b".
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                value = value.Replace(c, '_');
            }
            value = value.Replace('\\', '_'); // a separator too under Mono's MONO_IOMAP=all
            // A value that is exactly "." or ".." becomes "_" or "__", so it cannot name the
            // current or parent folder.
            return value == "." || value == ".." ? value.Replace('.', '_') : value;
        }

        private static string GetFaceSavePath
        {
            get
            {
                // The item is looked up on every access, with no caching. A missing item gives an
                // empty string, which the save method treats as unset.
                MELTERIA.Entity.Sys_InfoSet Model = Sys_InfoSet.Instance().GetModelByItemName("System", "FaceCtrlPhotoPath");
                return Model != null ? Model.ItemValue : "";
            }
        }

        #endregion
    }    
}
