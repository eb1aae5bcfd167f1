using System;

namespace ALROREN.AC.Services.Packages.Welsanor
{
    /// <summary>
    /// 双方数据交换协议报文的抽象父类
    /// 
    /// 报文包格式：
    /// 4BYTE协议版本编号 + 4BYTE报文长度 + 4BYTE协议指令代码 + NBYTE报文数据
    /// 
    /// </summary>
    [Serializable]
    public abstract class WelsanorPackage
    {
        #region 抽象属性

        /// <summary>
        /// 当前包是否请求包
        /// </summary>
        public abstract bool IsRequest { get; }

        /// <summary>
        /// 从客户端发出
        /// </summary>
        public abstract bool FromClient { get; }
        #endregion


        /// <summary>
        /// 获取包名称
        /// </summary>
        /// <returns>String：包名称</returns>
        public abstract string GetPackageName();

        /// <summary>
        /// 打包
        /// </summary>
        public abstract byte[] Pack();

        #region 公用属性
        /// <summary>
        /// 协议版本编号
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// 报文长度
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// 协议指令代码
        /// </summary>
        public int CommandID { get; set; }

        /// <summary>
        /// 报文数据
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// 返回字符串表示形式
        /// </summary>
        /// <returns>字符串</returns>
        public override string ToString()
        {
            // Packs lazily, so calling ToString on an unpacked package sets Data, and Length too
            // where Pack sets it.
            if (Data == null || Data.Length == 0)
            {
                Data = Pack();
            }
            // Hex bytes separated by spaces, e.g. "01 00 00 00". An empty result gives "".
            return (Data != null && Data.Length > 0) ? BitConverter.ToString(Data).Replace("-", " ") : "";
        }

        #endregion
    }
}
