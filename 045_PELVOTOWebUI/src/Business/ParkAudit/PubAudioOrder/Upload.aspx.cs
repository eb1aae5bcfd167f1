/*
 * Receives attachment uploads for an audio order and stores each file's bytes under the AudioNo
 * request value. Every posted file goes through SaveFile, which updates the existing record for
 * that AudioNo or inserts a new one. With several files, each one overwrites the one before and
 * only the last remains. On success the page replies with JSON holding the AudioNo and the file
 * name. A blank AudioNo, or no saved record, gets status 500 instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using TordeNia.CardSystem.Function;
using System.Web.Script.Serialization;
using PELVOTO.BLL;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder
{
    /// <summary> 
    /// 附件上传页面 
    /// </summary> 
    public class Upload : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //如果编码为空，则退出
            if (string.IsNullOrWhiteSpace(Request["AudioNo"]))
            {
                // No body is written here; only the status code tells the caller the request was
                // refused.
                Response.StatusCode = 500;
            }
            else
            {
                
                //如果选择了文件，保存文件
                PELVOTO.Entity.Pub_AudioFile model = null;
                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        model = SaveFile(Request["AudioNo"], Request.Files[i]);
                    }
                }

                // model is null here when no files were posted, or when reading the record back
                // after an insert found nothing.
                if (model == null)
                {
                    Response.StatusCode = 500;
                    return;
                }

                var imageHolder = new { Id = model.AudioNo, Path = model.FileName };
                var jsonSerialiser = new JavaScriptSerializer();
                var json = jsonSerialiser.Serialize(imageHolder);
                Response.Clear();
                Response.ContentType = "application/json";
                Response.Write(json);
                Response.End();
            }
        }

        /// <summary>
        /// 保存指定的附件
        /// </summary>
        /// <param name="audioNo"></param>
        /// <param name="file"></param>
        private PELVOTO.Entity.Pub_AudioFile SaveFile(string audioNo,HttpPostedFile file)
        {
            //获取是否已存在该文件
            string sql = "SELECT AudoId FROM Pub_AudioFile WHERE AudioNo=@AudioNo";
            // GetSingle returns the AudoId of a matching row, or null when there is none. Null
            // becomes id 0, which takes the insert path.
            object existingId = DbHelperMSSQL.GetSingle(sql,
                new SqlParameter[] { new SqlParameter("@AudioNo", audioNo) });

            int id = existingId == null ? 0 : (int)existingId;
            PELVOTO.Entity.Pub_AudioFile model = null;
            //如果存在
            if (id > 0)
            {
                model = PELVOTO.BLL.Pub_AudioFile.Instance().GetModel(id);
                model.FileName = file.FileName;
                model.FileInfo = StreamToBytes(file.InputStream, file.ContentLength);
                PELVOTO.BLL.Pub_AudioFile.Instance().Update(model);
                return model;

            }
            else
            {
                model = new PELVOTO.Entity.Pub_AudioFile();
                model.AudioNo = audioNo;
                model.FileName = file.FileName;
                model.FileInfo = StreamToBytes(file.InputStream, file.ContentLength);
                int modelid = PELVOTO.BLL.Pub_AudioFile.Instance().Add(model);
                //刷新数据
                var saved = PELVOTO.BLL.Pub_AudioFile.Instance().GetModel(modelid);
                return saved;
            }            
        }

        /// <summary>
        /// 根据流返回二进制文件
        /// </summary>
        /// <param name="fileStream"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private byte[] StreamToBytes(Stream fileStream, int length)
        {
            // Allocates exactly ContentLength bytes and fills them with one Read call from the
            // start of the upload stream.
            byte[] bytes = new byte[length];
            fileStream.Read(bytes, 0, length);
            return bytes;
        }
    }
}
