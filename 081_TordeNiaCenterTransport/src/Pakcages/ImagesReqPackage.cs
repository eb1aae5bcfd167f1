/*
 * Carries image data for a request. The constructor marks it as a request with ReqRes 0 and Type
 * "Image". ID, KeyField, DataType and Data only read and write their backing fields, with no
 * checks.
 */
using System;

namespace TordeNia.Center.Transport.Pakcages
{
    /// <summary>
    /// 图片接收数据包
    /// </summary>
    public class ImagesReqPackage : ReqPackage
    {
        private string id;
        private string field;
        private string type;
        /// <summary>
        /// Holds the image entries as plain objects. Their shape is not checked here, and the array
        /// may stay null.
        /// </summary>
        private object[] data;

        /// <summary>
        /// 构造方法
        /// </summary>
        public ImagesReqPackage()
        {
            ReqRes = 0;
            Type = "Image";
        }

        /// <summary>
        /// 图片唯一标示
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 关键字段，根据字段生成保存图片的路径
        /// </summary>
        public string KeyField
        {
            get { return field; }
            set { field = value; }
        }

        /// <summary>
        /// 图片类型
        /// </summary>
        public string DataType
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 图片信息
        /// </summary>
        public object[] Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
