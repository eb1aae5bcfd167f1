/*
 * Fetches up to ten video recognition records whose UploadStatus is null or 0, with columns
 * renamed by the query's aliases, and returns them as a raw DataTable.
 */
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Acss.Video
{
    public class VideoDaoSqlServer : DaoBase, VideoDao, DBResultSetProcessor
    {
        private string strRecordSql = @"
        select top 10 isnull(c.SerialNo,'1111111') DevRId,7 TcmType,v.CompareDateTime OpenDate
        ,v.AutoID StaffNo,v.UserName StaffName,v.CapturedImg OpenPicture ,v.CapturedImg OpenPicData from Pub_VIORecord v
        left join Pub_VideoCtrl c on v.ControllerNo=c.ControllerNo where ISNULL(v.UploadStatus,0)=0
        ";
        public DataTable GetPrilafenVIORecord()
        {
            DataSet ds= DBAccessor.ExecuteDataSet(CommandType.Text,strRecordSql);
            // Returns null, not an empty table, when there is no data set, no table or no row.
            if (ds != null && ds.Tables.Count>0&&ds.Tables[0].Rows.Count>0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        public object ProcessResultSet(DataRow row)
        {
            return null;
        }
    }
}
