/*
 * Defines the sign-status reply and the payment-info request for the Lormetec interface. The reply
 * keeps "data" as a raw string, and its success shape is modelled separately by a two-field class.
 */
using System.Collections.Concurrent;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Lormetec
{
  // 错误返回: {"resCode": "1001", "resMsg": "鉴权失败", "data": ""}
  // 正确返回: {"resCode": "1000", "resMsg": "成功", "data": {"signed": 1, "payMethod": 1}}
  public class LormetecGetSignStatusResponse: LormetecDownResponse
  {
    #region 私有变量
    private string _data;
    #endregion

    #region 公共属性
    /// <summary>
    /// data is held as a raw string. The success shape of data is described by
    /// LormetecGetSignStatusResponseData below.
    /// </summary>
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    #endregion

    #region 构造、解构函数
    public LormetecGetSignStatusResponse() {
    }

    /// <summary>
    /// resCode and resMsg are inherited; this lets a locally built reply carry a code and message
    /// without any data.
    /// </summary>
    public LormetecGetSignStatusResponse(string code, string msg)
    {
      resCode = code;
      resMsg = msg;
    }
    #endregion
  }

  /// <summary>
  /// Matches the success sample's data object: signed and payMethod as integers.
  /// </summary>
  public class LormetecGetSignStatusResponseData
  {
    #region 私有变量
    private int _signed;
    private int _payMethod;
    #endregion

    #region 公共属性
    public int signed
    {
      get { return _signed; }
      set { _signed = value; }
    }
    public int payMethod
    {
      get { return _payMethod; }
      set { _payMethod = value; }
    }
    #endregion
  }

  /// <summary>
  /// Property names are lowercase as written, so a name-based serializer emits plateNo, cardNo,
  /// deviceCode, freeTime and freeMoney unchanged.
  /// </summary>
  public class LormetecPaymentInfoRequest : LormetecDownRequest{
    #region 私有变量
    private string _plateNo;
    private string _cardNo;
    private string _deviceCode;
    private int _freeTime;
    private int _freeMoney;
    #endregion

    #region 公共属性
    public string plateNo
    {
      get { return _plateNo; }
      set { _plateNo = value; }
    }
    public string cardNo
    {
      get { return _cardNo; }
      set { _cardNo = value; }
    }
    public string deviceCode
    {
      get { return _deviceCode; }
      set { _deviceCode = value; }
    }
    public int freeTime
    {
      get { return _freeTime; }
      set { _freeTime = value; }
    }
    public int freeMoney
    {
      get { return _freeMoney; }
      set { _freeMoney = value; }
    }
    #endregion
  }
}
