/*
 * These are the result objects for DORVIREL calls. BaseResult holds a code and a message, and each
 * subclass adds one kind of payload: per-item outcomes, a login token with its timeout, or time
 * values.
 */
namespace tordenia.os.Custom.DORVIREL
{
  using System.Collections.Generic;
  using System.Linq;
  using tordenia.os.Util;
  using tordenia.os.Park.Deal;
  using tordenia.os.Park.Car;
  using Newtonsoft.Json;
  using System.Web;

  public class BaseResult
  {
    /// <summary>
    /// Until a caller overwrites them, a new result has resultCode 1 and a message saying the
    /// returned object is empty.
    /// </summary>
    public BaseResult()
    {
      resultCode = 1;
      message = "返回对象为空";
    }

    public int resultCode { get; set; }
    public string message { get; set; }
  }

  public class DORVIRELResult : BaseResult
  {
    public DORVIRELResult()
    {
      // A new result starts with an empty dataItems list rather than null.
      dataItems = new List<Item>();
    }

    public List<Item> dataItems { get; set; }
  }

  public class Item
  {
    public string itemId { get; set; }
    public int code { get; set; }
    public string errorMessage { get; set; }
  }
    
  public class DORVIRELLoginResult : BaseResult
  {
    public string token { get; set; }
    public int timeOut { get; set; }
  }

  public class DORVIRELBaseTimeResult : BaseResult
  {
    public string from { get; set; }

    public long timestamp { get; set; }
    public long current_time { get; set; }
  }
}
