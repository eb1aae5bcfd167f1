namespace TordeNia.Touch.Serial
{
    /// <summary>
    /// 发票打印状态
    /// </summary>
    public enum EnumInvoiceState
    {
        /// <summary>
        /// 连接发票打印机失败
        /// </summary>
        ConnectFailed,
        /// <summary>
        /// 注册发票打印机失败
        /// </summary>
        RegistFailed,
        /// <summary>
        /// 保存发票明细流水信息失败
        /// </summary>
        RecordFailed,
        /// <summary>
        /// 发票打印失败
        /// </summary>
        InvoiceFailed,
        /// <summary>
        /// 发票打印参数错误
        /// </summary>
        ParameterFailed,
        /// <summary>
        /// 发票打印异常
        /// </summary>
        PrintFailed,
        /// <summary>
        /// 发票打印成功
        /// </summary>
        PrintSuccessed,
        // the names the kiosk's payment screens (118) give the same states
        DisconnectServer = ConnectFailed,
        RegisterComponetFails = RegistFailed,
        InvoiceRecordInsertFails = RecordFailed,
        InvoicePrintFails = InvoiceFailed,
        SetParamsFails = ParameterFailed,
        InvoicePrintException = PrintFailed
    }

    /// <summary>
    /// 发票类型
    /// </summary>
    public enum EnumInvoiceType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 纸质发票
        /// </summary>
        Paper = 1,
        /// <summary>
        /// 电子发票
        /// </summary>
        Electron = 2
    }
}
