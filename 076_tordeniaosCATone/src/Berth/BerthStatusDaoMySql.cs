namespace tordenia.os.CATone.Berth
{
  /// <summary>
  /// 由于MySql和SQLServer都使用标准SQL92标准，所以MySQL可以直接继承自SQLServer类
  /// 如果以后要处理MySql独有的特点，只需重载需要的方法即可
  /// </summary>
  public class BerthStatusDaoMySql : BerthStatusDaoSqlServer
  { }
}
