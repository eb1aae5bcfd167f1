namespace ALROREN.AC.Services.Packages.Welsanor
{
    /// <summary>
    /// Instruction codes for the exchange protocol. Token (0) matches
    /// WelsanorTokenGetReqPackage.PACKAGE_TYPE.
    /// </summary>
    public class PackageCommand
    {
        /// <summary>
        /// Token获取
        /// </summary>
        public const int Token = 0;
        /// <summary>
        /// 呼梯
        /// </summary>
        public const int ShowLight = 1;
        /// <summary>
        /// 授权操作
        /// </summary>
        public const int OpenFloorRight = 2;
    }
}
