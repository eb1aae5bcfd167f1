namespace tordenia.os.Custom.Talrato
{
    /// <summary>
    /// Values run from 1 to 7, so 0 is not a defined member.
    /// </summary>
    public enum OaDataType
    {
        OaData1 = 1,
        OaData2 = 2,
        OaData3 = 3,
        OaData4 = 4,
        OaData5 = 5,
        OaData6 = 6,
        OaData7 = 7,
        // the in/out kinds ClientCommunicatorTalrato (017) tells apart; no number stands for them in the tree, so they follow on OaData7
        内部车入场 = 8,
        内部车出场,
        外部车入场,
        外商入场,
        离退休人员,
        物料车出入,
    }
}
