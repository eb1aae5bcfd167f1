namespace TordeNia.CardSystem.Role.WebUI
{
    // Codes the service pages write into the operation log through BasePage.WriteLog:
    // the module/client in LogID2, the operation in LogID3 (1 add, 2 change, 3 delete).

    public enum LogOP
    {
        系统设置 = 0
    }

    public enum LogOPCode
    {
        添加 = 1,
        修改 = 2,
        删除 = 3
    }

    public enum OperClientType
    {
        WebUI = 0
    }

    public enum LogOperateType
    {
        Add = 1,
        Update = 2,
        Delete = 3
    }

    /// <summary>
    /// A single-value answer written as JSON by the service pages.
    /// </summary>
    public class f<T>
    {
        public T Value { get; set; }

        public f(T value)
        {
            Value = value;
        }
    }
}
