/*
 * Holds the values of an entry and exit image upload request, mostly as strings plus a list of
 * image-name entries. Each upper-case property reads and writes its lower-case field directly with
 * no checks, so values keep whatever format the caller supplies. TPIDSImageList wraps a single
 * image name for that list.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.TORTARIX
{
    public class UploadParkInOutImageReqModel
    {
        /// <summary>
        /// 基层停车场ID
        /// </summary>
		private string csid;
        /// <summary>
        /// 消息版本号
        /// </summary>
		private string msgver;
        /// <summary>
        /// 出入口照片URL
        /// </summary>
		private string csptls;
        /// <summary>
        /// 当前仅支持证件核验             (CZ11JC)
        /// </summary>
		private string jylx;
        /// <summary>
        /// 客户端抓拍时间
        /// </summary>
		private string qqsj;
        /// <summary>
        /// 1 表示车牌识别未通过  2 表示车牌未识别
        /// </summary>
		private string jccbz;
        /// <summary>
        /// 车辆照片URL
        /// </summary>
		private string jcccsptls;
        /// <summary>
        /// 停车场系统的发送时间
        /// </summary>
		private string tgsj;
        /// <summary>
        /// Null until TPIDS is assigned. The property hands out this same list reference, so
        /// changes made through it affect this model.
        /// </summary>
        private List<TPIDSImageList> tpids;
        /// <summary>
        /// 照片存储时间
        /// </summary>
		private string tpcscc;
        /// <summary>
        /// MAC 地址
        /// </summary>
		private string mac;

        /// <summary>
        /// String and string name the same type, so these properties match their fields exactly.
        /// </summary>
        public String CSID { get => csid; set => csid = value; }
        public String MSGVER { get => msgver; set => msgver = value; }
        public String CSPTLS { get => csptls; set => csptls = value; }
        public String JYLX { get => jylx; set => jylx = value; }
        public String QQSJ { get => qqsj; set => qqsj = value; }
        public String JCCBZ { get => jccbz; set => jccbz = value; }
        public String JCCCSPTLS { get => jcccsptls; set => jcccsptls = value; }
        public String TGSJ { get => tgsj; set => tgsj = value; }
        public List<TPIDSImageList> TPIDS { get => tpids; set => tpids = value; }
        public String TPCSCC { get => tpcscc; set => tpcscc = value; }
        public String MAC { get => mac; set => mac = value; }

    }

    /// <summary>
    /// One element of TPIDS, carrying just an image name.
    /// </summary>
    public class TPIDSImageList
    {
        private string imagename;

        public String ImageName { get => imagename; set => imagename = value; }
    }
}
