/*
 * Sends a stored audio-order attachment to the browser, looked up by the AudioNo request value.
 * The whole attachment list is fetched, and the first record with a matching AudioNo is written
 * from its stored bytes as a download. When a Type value is also given, the file name's extension
 * can choose a more specific content type; otherwise the file goes out as a generic binary stream.
 * A blank AudioNo, or an AudioNo with no matching record, writes nothing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

//添加引用
using TordeNia.CardSystem.Function;
using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.Entity;
using System.IO;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAudioOrder
{
    public class Download : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取参数
            string audioNo = Request["AudioNo"];
            string type = Request["Type"];
            if (!string.IsNullOrWhiteSpace(audioNo))
            {
                var datas = PELVOTO.BLL.Pub_AudioFile.Instance().GetList().ProcessNull();
                PELVOTO.Entity.Pub_AudioFile model = datas.FirstOrDefault(i => i.AudioNo == audioNo);
                if (model != null)
                {
                    //返回文件
                    Response.Clear();
                    Response.ContentType = "application/octet-stream";

                    //如果指定了要求下载的类型，则修改下载类型
                    if (!string.IsNullOrWhiteSpace(type))
                    {
                        // splitIndex > 0 skips names with no dot and names whose only dot is the
                        // first character. So 'a.pdf' gives ext 'pdf', while '.pdf' stays
                        // octet-stream.
                        int splitIndex = model.FileName.LastIndexOf('.');
                        if (splitIndex > 0)
                        {
                            string ext = model.FileName.Substring(splitIndex + 1);
                            ProcessContentType(ext);
                        }
                    }

                    Response.AddHeader("Content-Disposition", "attachment;filename=" + model.FileName);
                    MemoryStream ms = new MemoryStream(model.FileInfo);
                    ms.WriteTo(Response.OutputStream);
                    ms.Flush();
                    Response.Flush();
                    // Response.End stops the page once the bytes are flushed, so nothing else is
                    // added to the file body.
                    Response.End();
                }
            }
        }

        /// <summary>
        /// 根据文件格式，修改输出的ContentType内容，使得浏览器自动处理
        /// </summary>
        /// <param name="ext"></param>
        private void ProcessContentType(string ext)
        {
            // Matching is exact and case-sensitive, so 'JPG' or 'Pdf' keep the octet-stream type
            // set earlier. Extensions not listed here also leave it unchanged.
            if (ext == "jpg" || ext == "jpeg")
                Response.ContentType = "image/jpeg";
            if (ext == "png")
                Response.ContentType = "image/png";
            if (ext == "gif")
                Response.ContentType = "image/gif";
            if (ext == "bmp")
                Response.ContentType = "image/bmp";
            //文档类
            if (ext == "doc")
                Response.ContentType = "application/msword";
            if (ext == "docx")
                Response.ContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
            if (ext == "pdf")
                Response.ContentType = "application/pdf";
        }
    }
}
