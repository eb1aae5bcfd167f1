/*
 * Models the reply to a parking-state change push: a root element named "xml" holding a "head" and
 * a "response" element. Each property carries matching XmlElement and DataMember names, so
 * XmlSerializer and data-contract serializers read and write the same shape. The response echoes
 * the ztsjid from the push request together with a result string.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingState{
/// <summary>
///     停车场状态变化推送 返回结果
/// </summary>
[XmlRoot("xml")]
[DataContract(Name = "ParkingStateResponseResult")]
public class ParkingStateResponseResult
{
    private ParkingStateResponseResultHead m_head;
    private ParkingStateResponseResultResponse m_response;
    /// <summary>
    /// 报文头
    /// </summary>
    [DataMember(Name = "head")]
    [XmlElement("head")]
    public ParkingStateResponseResultHead Head
    {
        get { return m_head; }
        set { m_head = value; }
    }

    /// <summary>
    /// 返回报文体类
    /// </summary>
    [DataMember(Name = "response")]
    [XmlElement("response")]
    public ParkingStateResponseResultResponse Response
    {
        get { return m_response; }
        set { m_response = value; }
    }
}

/// <summary>
/// Header part of the reply; its XmlRoot name applies only when this type is serialized alone,
/// while inside the result the Head property's XmlElement names it.
/// </summary>
[DataContract]
[XmlRoot("head")]
public class ParkingStateResponseResultHead
{
    private string m_bh;
    private string m_mc;
    private int m_cwzs;
    private string m_version;

    [XmlElement("bh")]
    [DataMember(Name = "bh")]
    public string Bh
    {
        get { return m_bh; }
        set { m_bh = value; }
    }

    [XmlElement("mc")]
    [DataMember(Name = "mc")]
    public string Mc
    {
        get { return m_mc; }
        set { m_mc = value; }
    }

    /// <summary>
    /// An integer element: XmlSerializer rejects non-numeric text here, and a missing element
    /// leaves 0.
    /// </summary>
    [XmlElement("cwzs")]
    [DataMember(Name = "cwzs")]
    public int Cwzs
    {
        get { return m_cwzs; }
        set { m_cwzs = value; }
    }

    [XmlElement("version")]
    [DataMember(Name = "version")]
    public string Version
    {
        get { return m_version; }
        set { m_version = value; }
    }
}

/// <summary>
/// 车场状态变化推送响应内容
/// </summary>
[DataContract]
[XmlRoot("response")]
public class ParkingStateResponseResultResponse
{
    private string m_ztsjid;
    private string m_result;

    /// <summary>
    /// 主推送接口请求返回的ztsjid
    /// </summary>
    [DataMember(Name = "ztsjid")]
    [XmlElement("ztsjid")]
    public string Ztsjid
    {
        get { return m_ztsjid; }
        set { m_ztsjid = value; }
    }

    /// <summary>
    /// 推送结果
    /// </summary>
    [XmlElement("result")]
    [DataMember(Name = "result")]
    public string Result
    {
        get { return m_result; }
        set { m_result = value; }
    }
}
}
