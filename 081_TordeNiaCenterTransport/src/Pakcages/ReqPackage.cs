/*
 * Defines the request packages: an abstract base with a protected constructor, a batch request
 * carrying an array of rows plus a key field name, and a single-row request. Only the batch type
 * fills in Type and ReqRes in its constructor. A RowReqPackage therefore keeps Type null until the
 * caller sets it.
 */
using System;

namespace TordeNia.Center.Transport.Pakcages
{
    /// <summary>
    /// 请求数据包抽象类
    /// </summary>
    public abstract class ReqPackage : Package
    {
        protected ReqPackage() { }
    }

    /// <summary>
    /// 同步批量
    /// </summary>
    public class RowsReqPackage : ReqPackage
    {
        public RowsReqPackage() 
        {
            ReqRes = 0;
            // The string "Rows" is what identifies this package kind in the serialized output.
            Type = "Rows";
        }

        private string  keyfield;
        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyField
        {
            get { return keyfield; }
            set { keyfield = value; }
        }

        private string  datatype;
        /// <summary>
        /// 数据类型，请求数据包的数据类型统一使用实体类型，而不是指DataEntity等承载数据的类
        /// </summary>
        public string DataType
        {
            get { return datatype; }
            set { datatype = value; }
        }

        /// <summary>
        /// Elements are typed object, so their JSON shape is decided at run time. ExpandoObject
        /// rows go through ExpandoJsonConverter.
        /// </summary>
        private object[] data;
        /// <summary>
        /// 数据集
        /// </summary>
        public object[] Data
        {
            get { return data; }
            set { data = value; }
        }
    }

    /// <summary>
    /// 同步单条行为
    /// </summary>
    public class RowReqPackage : ReqPackage
    {
        private string datatype;
        /// <summary>
        /// 数据类型，请求数据包的数据类型统一使用实体类型，而不是指DataEntity等承载数据的类
        /// </summary>
        public string DataType
        {
            get { return datatype; }
            set { datatype = value; }
        }

        private object data;

        public object Data
        {
            get { return data; }
            set { data = value; }
        }
        
    }
}
