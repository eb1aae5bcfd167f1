using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Custom.TorbeVio.FaceInfo
{
    public class FaceInfoDaoSqlServer : DaoBase, FaceInfoDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询人脸
        /// </summary>
        private const string SQL_GET = "select PersonID,UUID,PictureBase4,CDateTime,LMDateTime from Torbevio_FaceInfo";


        /// <summary>
        /// 结果集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            FaceInfoModel model = new FaceInfoModel();
            model.PersonID = Convert.ToInt32(row["PersonID"]);
            model.UUID = Convert.ToString(row["UUID"]);
            model.PictureBase4 = Convert.ToString(row["PictureBase4"]);
            // Null date columns leave the model's date properties at their defaults instead of
            // throwing.
            if (DBNull.Value != row["CDateTime"])
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }

            if (DBNull.Value != row["LMDateTime"])
            {
                model.LMDateTime = Convert.ToDateTime(row["LMDateTime"]);
            }

            return model;
        }


        /// <summary>
        /// 检查指定人员的人脸信息是否存在
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        public bool ExistsFaceInfo(int personId)
        {
            object objResult = DBAccessor.ExecuteScalar(string.Format("select count(*) from Torbevio_FaceInfo where personId={0}", personId));

            // Guards against null or DBNull before converting the count; any count above zero
            // means the person has a face record.
            return null != objResult && DBNull.Value != objResult && Convert.ToInt32(objResult.ToString()) > 0;
        }

        /// <summary>
        /// 返回表中全部人脸信息
        /// </summary>
        /// <returns></returns>
        public List<FaceInfoModel> GetFaceInfoList()
        {
            return DBAccessor.Query<FaceInfoModel>(SQL_GET, this);
        }


        /// <summary>
        /// 获取指定设备的所有人脸
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public List<FaceInfoModel> GetFaceByDeviceId(string deviceId)
        {
            // The device ID is passed through GetFieldValueSql before being placed inside the
            // quoted SQL literal.
            string strSql = string.Format("select PersonID,UUID,PictureBase4,CDateTime,LMDateTime from Torbevio_FaceInfo where PersonID in (select PersonID from Torbevio_PersonInfo where deviceId = '{0}')", GetFieldValueSql(deviceId));
            return DBAccessor.Query<FaceInfoModel>(strSql, this);
        }


        /// <summary>
        /// 获取人脸信息
        /// </summary>
        /// <param name="personId">人员ID</param>
        /// <returns>人脸信息</returns>
        public FaceInfoModel GetFaceInfo(int personId)
        {
            // Only the first matching row is returned; null when none match.
            List<FaceInfoModel> Models = DBAccessor.Query<FaceInfoModel>(string.Format("{0} where personId={1}", SQL_GET, personId), this);
            return Models == null || Models.Count == 0 ? null : Models[0];
        }

        /// <summary>
        /// 新增人脸数据
        /// </summary>
        /// <param name="faceInfo"></param>
        /// <returns></returns>
        public int AddFaceInfo(FaceInfoModel faceInfo)
        {
            string strsSql = string.Format("insert into Torbevio_FaceInfo(PersonID,UUID,PictureBase4,CDateTime,LMDateTime) values({0},'{1}','{2}',getdate(),getdate())",
            faceInfo.PersonID, GetFieldValueSql(faceInfo.UUID), GetFieldValueSql(faceInfo.PictureBase4));
            // The PersonID supplied on the model is kept as the key of the inserted row.
            this.DBAccessor.ExecuteNonQuery(strsSql);
            // Clears parameters left on the shared accessor so they do not carry over to the next
            // statement.
            DBAccessor.ClearParameters();
            return faceInfo.PersonID;
        }


        /// <summary>
        /// 更新人脸信息
        /// </summary>
        /// <param name="faceInfo"></param>
        /// <returns></returns>
        public int UpdateFaceInfo(FaceInfoModel faceInfo)
        {
            // Only the picture and modification time are updated; UUID and creation time are left
            // unchanged.
            string sqlSql = string.Format("update Torbevio_FaceInfo set PictureBase4='{1}',LMDateTime=getdate() where PersonID={0}", faceInfo.PersonID, GetFieldValueSql(faceInfo.PictureBase4));
            return DBAccessor.ExecuteNonQuery(sqlSql);
        }


        /// <summary>
        /// 删除指定设备和标识的人员的人脸信息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        /// <returns></returns>
        public int DeleteFaceInfo(string deviceId, string identification)
        {
            // Matches face rows through the person table, so faces of persons absent from
            // Torbevio_PersonInfo are never removed.
            return DBAccessor.ExecuteNonQuery(string.Format("delete from Torbevio_FaceInfo where PersonID in (select PersonID from Torbevio_PersonInfo where deviceId='{0}' and identification='{1}')", GetFieldValueSql(deviceId), GetFieldValueSql(identification)));
        }

        /// <summary>
        /// 删除人脸信息
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        public int DeleteFaceInfo(int personId)
        {
            return DBAccessor.ExecuteNonQuery(string.Format("delete from Torbevio_FaceInfo where PersonID={0}", personId));
        }


        public int DeleteBSFaceByUserNo(string userNo)
        {
            // Works on the Pub_FaceEnroll table keyed by user number, not on Torbevio_FaceInfo.
            return DBAccessor.ExecuteNonQuery(string.Format("delete from Pub_FaceEnroll where UserNo = '{0}'", GetFieldValueSql(userNo)));
        }
    }
}
