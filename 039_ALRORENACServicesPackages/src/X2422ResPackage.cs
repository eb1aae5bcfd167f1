/*
 * An empty response package: the constructor sets no fields, so all its behaviour comes from
 * ResPackage.
 */
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Services.Packages
{
    /// <summary>
    /// 下发楼层性质/梯控权限组ID数量数据响应包
    /// </summary>
    public class X2422ResPackage : ResPackage
    {
        public X2422ResPackage()
        {

        }
    }
}
