/*
 * Business layer for enrolled face records. It checks card numbers for uniqueness on save and
 * builds records for two bulk paths. BatchAdd turns DTOs into entities, and FastBatchAdd fills a
 * DataTable for a bulk copy. Paged searches are built from a keyword. A second data-access object
 * loads video devices, and each bound device is given its face list: the faces for every grant
 * plus the faces tied to its controller.
 */
using ALROREN.AM.Entity;
using ALROREN.AM.Factory;
using ALROREN.AM.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AM.BLL
{
    public class Acss_FaceEnroll
    {
        /// <summary>
        /// Both data-access objects are created once per instance by the factory.
        /// </summary>
        readonly IAcss_FaceEnroll dal = DataAccess.CreateAcss_FaceEnroll();
        readonly IAcss_VideoCtrl videoCtrlDal = DataAccess.CreateAcss_VideoCtrl();
        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isNew">是否新增</param>
        /// <returns></returns>
        public bool Save(Entity.Acss_FaceEnroll model, bool isNew, ref string error)
        {
            // Card numbers must be unique among records that have one. A blank CardID skips the
            // check on both the add and the update path.
            if (isNew)
            {
                if (!string.IsNullOrWhiteSpace(model.CardID))
                {
                    var oldModel = dal.GetModelByCardId(model.CardID);
                    if (oldModel != null)
                    {
                        error = string.Format("卡号[{0}]已经存在", model.CardID);
                        return false;
                    }
                }
                return dal.Add(model);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(model.CardID))
                {
                    var oldModel = dal.GetModelByCardId(model.CardID);
                    // On update, a match counts as a clash only when it belongs to a different
                    // UUID, so a record can keep its own card number.
                    if (oldModel != null && oldModel.UUID != model.UUID)
                    {
                        error = string.Format("卡号[{0}]已经存在", model.CardID);
                        return false;
                    }
                }
                return dal.Update(model);
            }
        }

        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="batchDto"></param>
        /// <param name="currentUserId"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool BatchAdd(List<Acss_FaceEnrollBatchDto> batchDto, int currentUserId, ref string error)
        {
            // An empty list throws ArgumentNullException as well as a null one. The error
            // parameter is never set by this method.
            if (batchDto == null || batchDto.Count == 0)
                throw new ArgumentNullException("batchDto");

            List<Entity.Acss_FaceEnroll> list = new List<Entity.Acss_FaceEnroll>();
            batchDto.ForEach(b =>
            {
                //转换为
                Entity.Acss_FaceEnroll fe = new Entity.Acss_FaceEnroll();
                // Every DTO gets a fresh UUID, so calling BatchAdd twice with the same input
                // stores two sets of records.
                fe.UUID = Guid.NewGuid().ToString();
                fe.Status = 1;//启用
                fe.Gender = 0;//未知，性别识别功能暂时不做
                // DateTime.Now is read separately here and for RegisterTime, so the two values can
                // differ slightly.
                fe.CDateTime = DateTime.Now;
                fe.COperID = currentUserId;
                fe.RegisterTime = DateTime.Now;
                fe.UserName = b.UserName;
                fe.FaceImgData = b.FaceImgData;
                list.Add(fe);
            });

            return dal.BatchAdd(list);
        }

        /// <summary>
        /// 快速批量增加
        /// </summary>
        public bool FastBatchAdd(List<Entity.Acss_FaceEnroll> faceEnrollList, int currentUserId, ref string error)
        {
            // Like BatchAdd, an empty list throws ArgumentNullException, and error is never set.
            if (faceEnrollList == null || faceEnrollList.Count == 0)
                throw new ArgumentNullException("faceEnrollList");

            // The column names and types here define the table that is handed to dal.BulkCopyFace.
            // LMOperID and LMDateTime are never filled, so they stay DBNull in every row.
            var dt = new DataTable();
            dt.Columns.AddRange(new DataColumn[]{
                 new DataColumn("UUID",typeof(string)),
                new DataColumn("UserName", typeof(string)),
                 new DataColumn("RegisterTime",typeof(DateTime)),
                 new DataColumn("ExpiryTime",typeof(DateTime)),
                 new DataColumn("CardType",typeof(Int16)),
                 new DataColumn("CardID",typeof(string)),
                 new DataColumn("CertificationType",typeof(string)),
                 new DataColumn("Gender",typeof(Int16)),
                 new DataColumn("FaceImgData",typeof(string)),
                 new DataColumn("FaceFeature",typeof(string)),
                 new DataColumn("Status",typeof(int)),
                 new DataColumn("AllGrant",typeof(bool)),
                 new DataColumn("GrantID",typeof(int)),
                 new DataColumn("Remark",typeof(string)),
                 new DataColumn("COperID",typeof(Int16)),
                 new DataColumn("CDateTime",typeof(DateTime)),
                 new DataColumn("LMOperID",typeof(Int16)),
                 new DataColumn("LMDateTime",typeof(DateTime))});
            // Read once so that every row in the batch carries the same creation time.
            var nowDate = DateTime.Now;
            faceEnrollList.ForEach(e => {
                var drNew = dt.NewRow();
                drNew["UUID"] = e.UUID;
                drNew["UserName"] = e.UserName;
                drNew["CertificationType"] = e.CertificationType;
                drNew["RegisterTime"] =e.RegisterTime;
                drNew["CardID"] = e.CardID;
                // Nullable fields that have no value are left unassigned, so the row holds DBNull
                // for them instead of a default.
                if (e.CardType != null) drNew["CardType"] = e.CardType.Value;
                if (e.Gender != null) drNew["Gender"] = e.Gender.Value;
                if (e.GrantID != null) drNew["GrantID"] = e.GrantID.Value;
                if (e.ExpiryTime != null) drNew["ExpiryTime"] = e.ExpiryTime.Value;
                drNew["FaceImgData"] = e.FaceImgData;
                drNew["FaceFeature"] = e.FaceFeature;
                // Status is always written as 1, whatever the incoming entity holds.
                drNew["Status"] = 1;//启用
                drNew["AllGrant"] = e.AllGrant;
                drNew["CDateTime"] = nowDate;
                drNew["COperID"] = currentUserId;
                dt.Rows.Add(drNew);
            });

            return dal.BulkCopyFace(dt);
        }
        /// <summary>
        /// 增加
        /// </summary>
        public bool Add(Entity.Acss_FaceEnroll model)
        {
            return dal.Add(model);
        }

        public bool Update(Entity.Acss_FaceEnroll model)
        {
            return dal.Update(model);
        }

        public bool Delete(string UUID)
        {
            return dal.Delete(UUID);
        }

        public Entity.Acss_FaceEnroll GetModel(string UUID)
        {
            return dal.GetModel(UUID);
        }

        public Hashtable GetListByPage(int PageSize, int PageIndex, string keyWord, string sortField, string sortOrder)
        {
            int totalCount = 0;
            Hashtable hashtable = new Hashtable();

            sortOrder = BuildOrderBy(sortField, sortOrder);
            // " 1=1 " is a neutral base, so the keyword condition can always be appended starting
            // with " and".
            string strWhere = " 1=1 ";
            if (!string.IsNullOrEmpty(keyWord))
            {
                // Single quotes are removed from the keyword, not escaped. A search for "O'Neil"
                // therefore matches on "ONeil".
                strWhere += string.Format(" and (CardID like '%{0}%' or UserName like '%{0}%') ", keyWord.Replace("'", ""));
            }
            var dtData = dal.GetListByPage(PageSize, PageIndex, strWhere, sortOrder, ref totalCount);
            hashtable.Add("data", dtData);
            // Unlike the other paged methods, "total" is always added here.
            hashtable.Add("total", totalCount);
            return hashtable;
        }

        /// <summary>
        /// 获取视频桩以 及对应的人脸列表
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <returns></returns>
        public List<Entity.Acss_VideoCtrl> GetListByControllerNos(List<string> controllerNos) {
            if (controllerNos == null || controllerNos.Count == 0)
                throw new ArgumentNullException("controllerNos");
            // Only devices with IsBind set are kept. The face lists for all requested controllers,
            // plus the all-grant list, are loaded once and then shared out in memory.
            var videos = videoCtrlDal.GetList(controllerNos);
            videos = videos.FindAll(v => v.IsBind);//只查出绑定了控制器的视频桩
            var faceEnrollList = dal.GetListByControllerNos(controllerNos);//查询对应的人脸列表
            var allGrantFaceEnrollList = dal.GetAllGrantList();//所有授权组的人脸库列表
            // Each device gets the all-grant faces followed by the faces whose ControllerNo equals
            // its own. No de-duplication is done, and the same entity objects appear in several
            // devices' lists.
            videos.ForEach(v => {
                v.FaceEnrolls = new List<Entity.Acss_FaceEnroll>();
                //在这里添加所有授权的人脸库
                v.FaceEnrolls.AddRange(allGrantFaceEnrollList);
                var faceList = faceEnrollList.FindAll(f => f.ControllerNo == v.ControllerNo);
                v.FaceEnrolls.AddRange(faceList);
            });
            return videos;
        }


        public List<string> GetAllFaceUUIDList() {
            return dal.GetAllFaceUUIDList();
        }

        /// <summary>
        /// Same whitelist rule as the other BuildOrderBy copies: a field name made only of letters,
        /// digits, '_' and '.', and a direction of only asc or desc, otherwise empty.
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortOrder)
        {
            if (string.IsNullOrWhiteSpace(sortField)) return "";
            sortField = sortField.Trim();
            foreach (char c in sortField)
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.') return "";
            string direction = sortOrder == null ? "" : sortOrder.Trim();
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                direction = "";
            return " order by " + sortField + " " + direction;
        }
    }
}
