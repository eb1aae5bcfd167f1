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
        InvoicePrintException = PrintFailed,
        // and the names the cash payment screen gives them
        连接发票服务器失败 = ConnectFailed,
        注册发票组件失败 = RegistFailed,
        发票记录插入失败 = RecordFailed,
        发票开具失败 = InvoiceFailed,
        发票设置参数失败 = ParameterFailed,
        发票打印异常 = PrintFailed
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
        Electron = 2,
        // the names the kiosk (118) gives these kinds; its InvoiceType setting "0", "1", "2" reads as JiBen,
        // ZengZhiShuiPuTong, ZengZhiShuiZhuanYong, and its screens take 1 as the paper and 2 as the electronic invoice
        JiBen = None,
        ZengZhiShuiPuTong = Paper,
        ZengZhiShuiZhuanYong = Electron,
        纸质发票 = Paper,
        电子发票 = Electron,
        Online = Electron,
        ChechInvoice = Paper,
        Invoice = Electron
    }
}
