/*
 * Defines the response packages: the abstract base marks ReqRes as 2 in its constructor, and
 * SimpleResPackage adds the "Simple" type tag and a data type name. The base constructor runs
 * first, so every SimpleResPackage starts with both values set.
 */
using System;

namespace TordeNia.Center.Transport.Pakcages
{
    /// <summary>
    /// 响应数据抽象类
    /// </summary>
    public abstract class ResPackage :Package
    {
        public ResPackage() 
        {
            ReqRes = 2;
        }

        private string message;
        /// <summary>
        /// 消息，输出为错误信息
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }

    /// <summary>
    /// 简单响应数据
    /// </summary>
    public class SimpleResPackage : ResPackage
    {
        public SimpleResPackage() 
        {
            Type = "Simple";
        }

        private string datatype;
        /// <summary>
        /// 数据类型
        /// </summary>
        public string DataType
        {
            get { return datatype; }
            set { datatype = value; }
        }
    }
}
