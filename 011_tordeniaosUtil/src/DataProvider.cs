namespace tordenia.os.Util
{
    /// <summary>
    /// 数据源类型
    /// </summary>
    public enum DataProvider
    {
        /// <summary>
        /// Undefined is -1, so a zero-initialized value reads as Oracle, not Undefined.
        /// </summary>
        Undefined       = -1,
        Oracle          =  0,
        SqlServer       =  1,   //数据库公司：Microsoft - ODBC
        Access          =  2,   //数据库公司：Microsoft - ODBC
        Odbc            =  3,   //数据库公司：Microsoft - ODBC
        MySql      = 4,  //数据库公司：Oracle - ODBC
    }
}
