/*
 * Holds one company's registration and contact details as a data contract derived from ResultData,
 * and can build a partial instance from a JSON token. Each private field backs exactly one
 * [DataMember] property, so the property names form the serialized contract. From reads only the
 * company ID, name and abbreviation from the token. Every other member keeps its default (null
 * strings, zero numbers) until a caller sets it.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Pub.Company
{
  [DataContract]
  public class ExamineCompanyModel : tordenia.os.Util.ResultData
  {
    #region 属性定义
    /// <summary>
    /// The backing fields carry no DataMember attribute; only the properties below take part in
    /// data-contract serialization.
    /// </summary>
    private long _AutoID;
    private string _FullName;
    private string _AbbrCode;
    private int _RoomID;
    private string _ContactPerson;
    private string _PhoneNo;
    private string _EcoType;
    private string _RegisteredMoney;
    private string _RegisteredCounty;
    private string _LegalRepresentative;
    private string _CompanyOwner;
    private string _Insway;
    private string _TradeType;
    private string _CompanyLicence;
    private string _UnitNumber;
    private string _OtherID;
    #endregion

    #region 属性
    [DataMember]
    public long AutoID
    {
        get { return this._AutoID;}
        set { this._AutoID=value;}
    }
    [DataMember]
    public string FullName
    {
        get { return this._FullName;}
        set { this._FullName=value;}
    }
    [DataMember]
    public string AbbrCode
    {
        get { return this._AbbrCode;}
        set { this._AbbrCode=value;}
    }
    [DataMember]
    public int RoomID
    {
        get { return this._RoomID;}
        set { this._RoomID=value;}
    }
    [DataMember]
    public string ContactPerson
    {
        get { return this._ContactPerson;}
        set { this._ContactPerson=value;}
    }
    [DataMember]
    public string PhoneNo
    {
        get { return this._PhoneNo;}
        set { this._PhoneNo=value;}
    }
    [DataMember]
    public string EcoType
    {
        get { return this._EcoType;}
        set { this._EcoType=value;}
    }
    [DataMember]
    public string RegisteredMoney
    {
        get { return this._RegisteredMoney;}
        set { this._RegisteredMoney=value;}
    }
    [DataMember]
    public string RegisteredCounty
    {
        get { return this._RegisteredCounty;}
        set { this._RegisteredCounty=value;}
    }
    [DataMember]
    public string LegalRepresentative
    {
        get { return this._LegalRepresentative;}
        set { this._LegalRepresentative=value;}
    }
    [DataMember]
    public string CompanyOwner
    {
        get { return this._CompanyOwner;}
        set { this._CompanyOwner=value;}
    }
    [DataMember]
    public string Insway
    {
        get { return this._Insway;}
        set { this._Insway=value;}
    }
    [DataMember]
    public string TradeType
    {
        get { return this._TradeType;}
        set { this._TradeType=value;}
    }
    [DataMember]
    public string CompanyLicence
    {
        get { return this._CompanyLicence;}
        set { this._CompanyLicence=value;}
    }
    [DataMember]
    public string UnitNumber
    {
        get { return this._UnitNumber;}
        set { this._UnitNumber=value;}
    }
    [DataMember]
    public string OtherID
    {
        get { return this._OtherID;}
        set { this._OtherID=value;}
    }
    #endregion 属性
    /// <summary>
    /// Builds a model from a JSON object whose keys differ in part from the property names:
    /// CompanyID fills AutoID and CompanyName fills FullName, while AbbrCode maps by the same name.
    /// No other key is read.
    /// </summary>
    public static ExamineCompanyModel From(JToken jToken)
    {
      ExamineCompanyModel data = new ExamineCompanyModel();
      // CompanyID is required: if the key is missing, the indexer yields null and ToString throws
      // NullReferenceException. The value passes through its text form, so a token holding 42 or
      // "42" gives AutoID 42. Non-integer text throws FormatException, and a number beyond the
      // Int32 range throws OverflowException even though AutoID is a long.
      data.AutoID = Convert.ToInt32(jToken["CompanyID"].ToString());
      // Optional keys are checked for null before reading, so a missing name or abbreviation
      // leaves the property null instead of throwing.
      if (null != jToken["CompanyName"]) {
        data.FullName = jToken["CompanyName"].ToString();
      }
      if (null != jToken["AbbrCode"]) {
        data.AbbrCode = jToken["AbbrCode"].ToString();
      }
      return data;
    }
  }
}
