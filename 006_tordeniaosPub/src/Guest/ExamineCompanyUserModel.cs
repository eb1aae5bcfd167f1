/*
 * Carries one company user's identity, contact and classification data as a data contract derived
 * from ResultData, with no behaviour beyond get and set. Each private field backs exactly one
 * [DataMember] property, so the property names are what serializers see. Numeric codes (Gender,
 * IdentityType, UserType) sit beside the text fields IdentityTypeName and UserTypeName, which are
 * set separately. Nothing in this class keeps a code and its name in step, and nothing fills them.
 */
using System;
using tordenia.os.Util;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Json;

namespace tordenia.os.Pub.Guest
{
  [DataContract]
  public class ExamineCompanyUserModel : tordenia.os.Util.ResultData
  {
    #region 属性定义
    private long _AutoID;
    private string _UserName;
    private int _Gender;
    private string _Mobile;
    /// <summary>
    /// CompanyID is a long, the same type as AutoID in ExamineCompanyModel. This class only stores
    /// the value and does not check it.
    /// </summary>
    private long _CompanyID;
    private string _Position;
    private string _ThirdUserID;
    private int _IdentityType;
    private string _IdentityNo;
    /// <summary>
    /// Birthday is nullable, so an unknown date stays null rather than DateTime.MinValue. The int
    /// and long fields default to 0 when not set, which cannot be told apart from a real 0 code.
    /// </summary>
    private DateTime? _Birthday;
    private int _UserType;
    private string _CompanyName;
    private string _IdentityTypeName;
    private string _UserTypeName;
    #endregion

    #region 属性
    [DataMember]
    public long AutoID
    {
        get { return this._AutoID;}
        set { this._AutoID=value;}
    }
    [DataMember]
    public string UserName
    {
        get { return this._UserName;}
        set { this._UserName=value;}
    }
    [DataMember]
    public int Gender
    {
        get { return this._Gender;}
        set { this._Gender=value;}
    }
    [DataMember]
    public string Mobile
    {
        get { return this._Mobile;}
        set { this._Mobile=value;}
    }
    [DataMember]
    public long CompanyID
    {
        get { return this._CompanyID;}
        set { this._CompanyID=value;}
    }
    [DataMember]
    public string Position
    {
        get { return this._Position;}
        set { this._Position=value;}
    }
    [DataMember]
    public string ThirdUserID
    {
        get { return this._ThirdUserID;}
        set { this._ThirdUserID=value;}
    }
    [DataMember]
    public int IdentityType
    {
        get { return this._IdentityType;}
        set { this._IdentityType=value;}
    }
    [DataMember]
    public string IdentityNo
    {
        get { return this._IdentityNo;}
        set { this._IdentityNo=value;}
    }
    [DataMember]
    public DateTime? Birthday
    {
        get { return this._Birthday;}
        set { this._Birthday=value;}
    }
    [DataMember]
    public int UserType
    {
        get { return this._UserType;}
        set { this._UserType=value;}
    }
    [DataMember]
    public string CompanyName
    {
        get { return this._CompanyName;}
        set { this._CompanyName=value;}
    }
    [DataMember]
    public string IdentityTypeName
    {
        get { return this._IdentityTypeName;}
        set { this._IdentityTypeName=value;}
    }
    [DataMember]
    public string UserTypeName
    {
        get { return this._UserTypeName;}
        set { this._UserTypeName=value;}
    }
    #endregion 属性
  }
}
