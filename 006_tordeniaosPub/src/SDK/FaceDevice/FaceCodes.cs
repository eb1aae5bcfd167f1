// Codes the face-terminal adapters name and no file holds; the numbers are those the sibling adapters
// (023 SDK: Haiqing ConvertCompareTypeToLocal, YF AddPerson's persontype 1 = visitor) use for the same cases.
namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// 本地比对方式
    /// </summary>
    public enum CompareType : short
    {
        /// <summary>1:N 仅人脸</summary>
        PersonBase = 1,
        /// <summary>卡 + 人脸</summary>
        PersonAndCardVerify = 2,
        /// <summary>1:1 人脸</summary>
        PersonVerify = 3,
        /// <summary>仅卡</summary>
        OnlyCardVerify = 4
    }

    /// <summary>
    /// 人员类型：访客在设备上被删除而不是添加
    /// </summary>
    public static class PersonType
    {
        public const int AUTHORISED = 0;
        public const int VISITOR = 1;
    }
}
