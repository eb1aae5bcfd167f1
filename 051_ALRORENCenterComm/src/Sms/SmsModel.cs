/*
 * Describes one SMS notice and, when built with mobile, code and timeout, tracks whether that
 * verification code has expired. Only members marked DataMember take part in data-contract
 * serialization, so AuthNo, Timeout and the start time are left out.
 */
using System;
using System.Runtime.Serialization;

namespace ALROREN.Center.Comm.Sms
{
  [Serializable]
  [DataContract]
  public class SmsModel
  {
    private DateTime _BeginDate;

    /// <summary>
    /// constructor
    /// </summary>
    public SmsModel()
    {
      NoticeTime = DateTime.Now;
    }
    /// <summary>
    /// constructor
    /// </summary>
    public SmsModel(string mobile, string authNo, int timeout)
    {
      Mobile = mobile;
      AuthNo = authNo;
      Timeout = timeout;
      // HasTimeout measures from here. The parameterless constructor never sets this field, so it
      // stays DateTime.MinValue and HasTimeout then returns true.
      _BeginDate = DateTime.Now;
      NoticeTime = DateTime.Now;
    }

    /// <summary>
    /// 手机号
    /// </summary>
    [DataMember]
    public string Mobile { get; set; }

    /// <summary>
    /// 短信标题
    /// </summary>
    [DataMember]
    public string Title { get; set; }

    /// <summary>
    /// 短信内容
    /// </summary>
    [DataMember]
    public string Content { get; set; }

    /// <summary>
    /// 通知单位
    /// </summary>
    [DataMember]
    public string NoticeUnit { get; set; }

    /// <summary>
    /// 通知时间
    /// </summary>
    [DataMember]
    public DateTime NoticeTime { get; set; }

    /// <summary>
    /// 短信模版id
    /// </summary>
    [DataMember]
    public string TemplateId { get; set; }

    /// <summary>
    /// 验证码
    /// </summary>
    public string AuthNo { get; private set; }

    /// <summary>
    /// 超时毫秒数
    /// </summary>
    public int Timeout { get; private set; }

    /// <summary>
    /// 判断是否超时
    /// </summary>
    /// <returns></returns>
    public bool HasTimeout()
    {
      long diffTicket = DateTime.Now.Ticks - _BeginDate.Ticks;
      TimeSpan diffTicketSpan = new TimeSpan(diffTicket);
      // Timeout is in milliseconds and the boundary counts as expired: with Timeout 60000, 30
      // seconds after construction gives false and 60 seconds gives true.
      return diffTicketSpan.TotalMilliseconds >= Timeout;
    }
  }
}
