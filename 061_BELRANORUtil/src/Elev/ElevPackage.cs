namespace BELRANOR.Util.Elev
{
    /// <summary>
    /// 解析电梯命令后产生的包的基类
    /// </summary>
    public abstract class ElevPackage
    {
        /// <summary>
        /// 控制命令字节表示
        /// </summary>
        public byte[] CommandBytes { get; set; }

        /// <summary>
        /// 指示当前命令包是否有效
        /// </summary>
        public virtual bool IsValid { get; set; }

        /// <summary>
        /// 控制器返回的状态信息
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// 控制器返回的描述性报文
        /// </summary>
        public string StatusMessage { get; set; }
    }
}
