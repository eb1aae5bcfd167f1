/*
 * Wraps a dynamic parameter object created with the name "System" and exposes typed properties
 * over its string values. Setters change that object, and Save passes the result of its own Save
 * call back to the caller. Booleans are stored as "1"/"0" and numbers as decimal text. Because the
 * Obsolete attribute has error set to true, any compiled reference to this class is an error.
 */
using System;
using PELVOTO.Parameters;

namespace PELVOTO.Business.Models
{
    /// <summary>
    /// 系统参数通用类
    /// </summary>
    [Obsolete("废弃的类,请用CA.AB.Parameters.SystemParameters", true)]
    public class CommonSysParam
    {
        /// <summary>
        /// 系统参数对象
        /// </summary>
        protected dynamic SysParams { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CommonSysParam()
        {
            // SysParams is dynamic, so members such as ICAsID are bound at run time and a
            // misspelled name is not caught by the compiler.
            this.SysParams = new SysParams("System");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // The dynamic object's Save result is converted to bool at run time.
            return this.SysParams.Save();
        }

        /// <summary>
        /// ic卡启用物理卡号（1：是；0：否）
        /// </summary>
        public bool ICAsID
        {
            get
            {
                // Only the exact string "1" reads as true, and any other stored text reads as
                // false.
                return this.SysParams.ICAsID == "1";
            }
            set
            {
                // The value is written back as "1" or "0" so that the getter reads it back
                // correctly.
                this.SysParams.ICAsID = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 扇区
        /// </summary>
        public int PSector1
        {
            get
            {
                // int.Parse throws if the stored text is not a valid integer; for example, "3"
                // gives 3.
                return int.Parse(this.SysParams.PSector1);
            }
            set
            {
                // The value is stored as decimal text, so 3 becomes "3", which the getter parses
                // back.
                this.SysParams.PSector1 = value.ToString();
            }
        }

        /// <summary>
        /// 是否允许空账号空密码
        /// </summary>
        public string AllowBlank
        {
            get
            {
                // The value is returned exactly as stored, with no "1"/"0" conversion, unlike
                // ICAsID.
                return this.SysParams.AllowBlank;
            }
            set
            {
                this.SysParams.AllowBlank = value;
            }
        }

        /// <summary>
        /// 是否允许登陆门架系统
        /// </summary>
        public string AllowUser
        {
            get
            {
                return this.SysParams.AllowUser;
            }
            set
            {
                this.SysParams.AllowUser = value;
            }
        }

        /// <summary>
        /// 初始化密码
        /// </summary>
        public string InitPsw
        {
            get
            {
                return this.SysParams.InitPsw;
            }
            set
            {
                this.SysParams.InitPsw = value;
            }
        }

        /// <summary>
        /// 系统管理员密码
        /// </summary>
        public string UserPsw
        {
            get
            {
                return this.SysParams.UserPsw;
            }
            set
            {
                this.SysParams.UserPsw = value;
            }
        }
    }
}
