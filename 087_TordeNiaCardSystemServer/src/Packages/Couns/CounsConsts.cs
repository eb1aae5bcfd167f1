namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// Command codes of the device packets; each name is the code in hex (X1D = 0x1D = 29, as the
    /// X1D packages set Command = 29), so ToString gives the decimal key the packages use.
    /// </summary>
    public static class CounsPackageCommand
    {
        public const ushort X1C = 0x1C;
        public const ushort X1D = 0x1D;
        public const ushort X21 = 0x21;
        public const ushort X24 = 0x24;
        public const ushort X25 = 0x25;
        public const ushort X30 = 0x30;
        public const ushort X31 = 0x31;
        public const ushort X32 = 0x32;
        public const ushort X38 = 0x38;
        public const ushort X39 = 0x39;
        public const ushort X4E = 0x4E;
    }

    /// <summary>
    /// ReqRes byte of a packet: requests carry 0, replies 2 (as the X.. packages set it).
    /// </summary>
    public enum PkgTypes : byte
    {
        Request = 0,
        Response = 2
    }

    /// <summary>
    /// ContinueType byte of the X31 continue request.
    /// </summary>
    public static class CounsPackageContinueType
    {
        /// <summary>go on sending the next page of records</summary>
        public const byte IsSend = 1;
    }

    /// <summary>
    /// Header DevType byte ("04 通讯器、小区通讯总线、门口通讯总线"): the communicator end is 04.
    /// </summary>
    public enum DevTypes : byte
    {
        Client = 0x04
    }

    /// <summary>
    /// Header DID byte: the server end has no device id.
    /// </summary>
    public enum DevAddrs : byte
    {
        Server = 0x00
    }

    /// <summary>
    /// Bus command codes of the local frames. KeepAlive frames carry no XOR/SUM checks, the
    /// frame CounsBytePack exempts from the same checks (0x73).
    /// </summary>
    public enum BusCommands : byte
    {
        KeepAlive = 0x73
    }
}
