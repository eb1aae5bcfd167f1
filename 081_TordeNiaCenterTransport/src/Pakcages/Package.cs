/*
 * Holds the data shared by the request and response packages: a Type tag, source and destination,
 * a status code, a ReqRes marker and a Flow string. All are plain get/set properties that
 * JavaScriptSerializer emits as JSON members when PackageStreamWriter writes a package.
 */
using System;

namespace TordeNia.Center.Transport.Pakcages
{
    /// <summary>
    /// 数据包基类
    /// </summary>
    public class Package
    {
        /// <summary>
        /// Type属性，必须
        /// </summary>
        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Src,数据包的源，必须
        /// </summary>
        private string src;
        public string Src
        {
            get { return src; }
            set { src = value; }
        }

        /// <summary>
        /// 数据包的目的，必须
        /// </summary>
        private string dest;
        public string Dest
        {
            get { return dest; }
            set { dest = value; }
        }

        /// <summary>
        /// 状态码，每个类型有单独定义
        /// </summary>
        private int status;
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        private int reqres;

        /// <summary>
        /// Subclasses set this in their constructors. RowsReqPackage uses 0 and ResPackage uses 2,
        /// while RowReqPackage keeps the default 0.
        /// </summary>
        public int ReqRes
        {
            get { return reqres; }
            set { reqres = value; }
        }

        private string flow;

        public string Flow
        {
            get { return flow; }
            set { flow = value; }
        }
        
    }
}
