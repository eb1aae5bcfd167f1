namespace TordeNia.CardSystem.Server.Packages.Acss
{
    /// <summary>
    /// 查询门状态返回
    /// </summary>
    public class X2081ResPackage : X2282ResPackage
    { 
    }
}
