using System;

namespace PELVOTO.Charge
{
    /// <summary>
    /// 返回结果异常抛出
    /// </summary>
    public class ResultException : Exception
    {
        /// <summary>
        /// 状态码
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="status"></param>
        /// <param name="desc"></param>
        public ResultException(int status, string desc)
        {
            // The base message stays default; callers read Status and Description instead.
            this.Status = status;
            this.Description = desc;
        }
    }
}
