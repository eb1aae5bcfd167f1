namespace tordenia.WSConsole
{
    // The pass settings ClientCommunicatorLandedor hands to the CATone card calls (CaCenterUtil). Their
    // numbers stand nowhere in the tree: each member is numbered in order of first appearance (from 0).

    /// <summary>磁卡通行方式</summary>
    public enum MagneticPassType
    {
        MagneticPass
    }

    /// <summary>通行权限</summary>
    public enum PassPrivilege
    {
        SupportGarageLift
    }

    /// <summary>通行方式</summary>
    public enum PassType
    {
        NormalPass
    }

    /// <summary>通道类型</summary>
    public enum ChannelType
    {
        FromEntrance
    }
}
