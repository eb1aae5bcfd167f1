/*
 * Turns the first response byte into an in/out flag: ASCII '1' (0x31) becomes 1, ASCII '0' (0x30)
 * becomes 2, and any other byte is returned as its raw value, so 0x05 stays 5.
 */
using System.ComponentModel.DataAnnotations;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// 收回包
    /// </summary>
    public class X2184ResPackage : ResPackage
    {
        #region 属性
        /// <summary>
        /// 入口/出口
        /// </summary>
        [Display(Name = "入口/出口")]
        public int InOutFlag
        {
            get
            {
                var type = Data[0];

                return type == 0x31 ?
                    1 :
                    type == 0x30 ? 2 : type;
            }
        }
        #endregion
    }
}
