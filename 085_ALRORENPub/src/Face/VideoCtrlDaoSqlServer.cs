/*
 * Reads and updates video controller records in the Pub_VideoCtrl SQL Server table through the
 * injected DbContext, and ConvertRowToEntity turns each returned row into a VideoCtrlModel.
 * Lookups return null when nothing matches, for single records and for lists alike, so callers
 * must check for null rather than expect an empty list. Text values placed in SQL go through
 * EscapeSql first, while integer arguments are formatted straight into the statement. The two
 * update methods drive the auto sync flag: UpdateAutoUserSync can mark a controller so that
 * GetAutoSyncVideoCtrls returns it, and UpdateUserSyncID records a finished sync and clears the
 * flag again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TordeNia.Common.Data;
using tordenia.os.Util;
using TordeNia.Common.Extensions;

namespace ALROREN.Pub.Face
{
    public class VideoCtrlDaoSqlServer : VideoCtrlDao
    {
        /// <summary>
        /// Shared by every query and update in this class; it is set once by the constructor and
        /// not reassigned anywhere else.
        /// </summary>
        private DbContext _db;

        public VideoCtrlDaoSqlServer(DbContext db)
        {
            _db = db;
        }

        public VideoCtrlModel GetFaceTester()
        {
            // Takes one row with IsEnroll=1, and null is returned when no controller has that
            // flag.
            DataSet ds = _db.QueryDataSet("select top 1 * from Pub_VideoCtrl where IsEnroll=1");
            if (ds.Tables[0].Rows.Count>0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);

            }else
            {
                return null;
            }
        }

        public VideoCtrlModel GetVideoCtrl(string controllerNo)
        {
            // ControllerNo is quoted text, so the value is escaped first; a null controllerNo is
            // formatted as an empty literal, giving ControllerNo=''.
            DataSet ds = _db.QueryDataSet(string.Format("select  top 1 * from Pub_VideoCtrl where ControllerNo='{0}'", EscapeSql(controllerNo)));
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ConvertRowToEntity(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public List<VideoCtrlModel> GetVideoCtrls()
        {
            // Only controllers with Vendor 'HQ' are listed here, unlike GetAutoSyncVideoCtrls,
            // which ignores the vendor.
            DataSet ds = _db.QueryDataSet("select * from Pub_VideoCtrl where Vendor='HQ'");

            // Stays null when the query returns no rows, so an empty result gives null, not an
            // empty list.
            List<VideoCtrlModel> entitys = null;

            if (ds.Tables[0].Rows.Count > 0)
            {

                entitys = new List<VideoCtrlModel>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    entitys.Add(ConvertRowToEntity(row));
                }
            }
            return entitys;
        }

        public List<VideoCtrlModel> GetVideoCtrls(int grandId)
        {
            // Keeps only HQ controllers whose ControllerNo appears in Pub_VGrantD under this
            // GrantID; the int is formatted directly and needs no quoting or escaping.
            DataSet ds = _db.QueryDataSet(string.Format("select * from Pub_VideoCtrl where Vendor='HQ' and ControllerNo in (select ControllerNo from Pub_VGrantD where GrantID={0})", grandId));

            List<VideoCtrlModel> entitys = null;

            if (ds.Tables[0].Rows.Count > 0)
            {

                entitys = new List<VideoCtrlModel>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    entitys.Add(ConvertRowToEntity(row));
                }
            }
            return entitys;
        }

        /// <summary>
        /// 获取待同步用户的设备列表
        /// </summary>
        public List<VideoCtrlModel> GetAutoSyncVideoCtrls()
        {
            // Any vendor qualifies; a controller drops out of this set once UpdateUserSyncID
            // resets its AutoUserSync to 0.
            DataSet ds = _db.QueryDataSet("select * from Pub_VideoCtrl where AutoUserSync=1");

            List<VideoCtrlModel> entitys = null;

            if (ds.Tables[0].Rows.Count > 0)
            {

                entitys = new List<VideoCtrlModel>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    entitys.Add(ConvertRowToEntity(row));
                }
            }
            return entitys;
        }

        public int UpdateUserSyncID(string controllerNo, int userSyncId)
        {

            // One statement records the sync id, stamps the database server time and resets
            // AutoUserSync to 0, so the controller leaves the GetAutoSyncVideoCtrls list.
            return _db.Excute(string.Format("update Pub_VideoCtrl set UserSyncID={1},UserSyncDateTime=getdate(),AutoUserSync=0 where ControllerNo='{0}'", EscapeSql(controllerNo), userSyncId));
        }


        public int UpdateAutoUserSync(string controllerNo, bool isUserSync)
        {

            // The bool is written as 1 or 0, and in both cases UserSyncDateTime is also set to the
            // server time.
            return _db.Excute(string.Format("update Pub_VideoCtrl set AutoUserSync={1},UserSyncDateTime=getdate() where ControllerNo='{0}'", EscapeSql(controllerNo), isUserSync ? 1 : 0));
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal, for
            // example A'1 becomes A''1; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        private VideoCtrlModel ConvertRowToEntity(DataRow row)
        {
            string moduleType = row.Field<string>("ModuleType");
            // ModuleType feeds the VideoCtrlModel constructor, so a null or empty value stops the
            // conversion with ArgumentNullException and the calling query method throws.
            if (string.IsNullOrEmpty(moduleType))
            {
                throw new ArgumentNullException("ModuleType");

            }
            VideoCtrlModel entity = new VideoCtrlModel(moduleType);
            //基础属性
            entity.ControllerNo = row.Field<string>("ControllerNo");
            entity.FullName = row.Field<string>("FullName");
            entity.Vendor = row.Field<string>("Vendor");
            entity.DeviceID = row.Field<string>("DeviceID");
            entity.Address = row.Field<string>("Address");
            entity.Netmask = row.Field<string>("Netmask");
            entity.Gateway = row.Field<string>("Gateway");
            // Field with a non-nullable int, bool or short throws if the column holds NULL, so
            // PortNo, IsBind, IsEnroll and IOFlag must be filled in every row; string columns come
            // back as null instead.
            entity.PortNo = row.Field<int>("PortNo");
            entity.Password = row.Field<string>("Password");
            entity.IsBind = row.Field<bool>("IsBind");
            entity.IsEnroll = row.Field<bool>("IsEnroll");
            entity.Location = row.Field<string>("Location");
            entity.SerialNo = row.Field<string>("SerialNo");
            entity.Mac = row.Field<string>("Mac");
            entity.OtherKey = row.Field<string>("OtherKey");

            // These four columns may be NULL; when they are, the assignment is skipped and the
            // model keeps whatever value its constructor gave.
            if (row["AutoUserSync"] != DBNull.Value)
            {
                entity.AutoUserSync = row.Field<bool>("AutoUserSync");
            }

            if (row["UserSyncID"] != DBNull.Value)
            {
                entity.UserSyncID = row.Field<int>("UserSyncID");
            }

            if (row["UserSyncDateTime"] != DBNull.Value)
            {
                entity.UserSyncDateTime = row.Field<DateTime>("UserSyncDateTime");
            }

            if (row["AutoUserSyncTime"] != DBNull.Value)
            {
                entity.AutoUserSyncTime = row.Field<DateTime>("AutoUserSyncTime");
            }

            entity.IOFlag = row.Field<short>("IOFlag");//出入口标志进
            entity.Remark = row.Field<string>("Remark");
            // The nullable Field types carry a NULL straight into the model, so these columns need
            // no DBNull check.
            entity.COperID = row.Field<Int16?>("COperID");
            entity.LMOperID = row.Field<Int16?>("LMOperID");
            entity.CDateTime = row.Field<DateTime?>("CDateTime");
            entity.LMDateTime = row.Field<DateTime?>("LMDateTime");

            entity.LRFaceDateTime = row.Field<DateTime?>("LRFaceDateTime");
            entity.LRIORecordDateTime = row.Field<DateTime?>("LRIORecordDateTime");
            entity.LDFaceDateTime = row.Field<DateTime?>("LDFaceDateTime");

            return entity;
        }
    }
}
