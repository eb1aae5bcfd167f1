using System;
namespace PELVOTO.DeviceDeploy.Models
{
    /// <summary>
    /// 正则表达式
    /// </summary>
    public class RegExpInfo
    {
        /// <summary>
        /// 属性
        /// </summary>
        public string Property { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 正则表达式
        /// </summary>
        public string RegExp { get; set; }


        /// <summary>
        /// 是否必填
        /// </summary>
        public Boolean IsRequired { get; set; }





    }

}
