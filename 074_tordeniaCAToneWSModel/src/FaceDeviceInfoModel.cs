namespace tordenia.CATone.WSModel
{
  using System.Runtime.Serialization;

  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [DataContractAttribute(Name = "FaceDeviceInfoModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.FaceDeviceInfo")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
  public class FaceDeviceInfoModel : ResultData
  {

    [OptionalFieldAttribute()]
    private string AddressField;

    [OptionalFieldAttribute()]
    private int AreaIDField;

    [OptionalFieldAttribute()]
    private string AreaNameField;

    [OptionalFieldAttribute()]
    private long AutoIDField;

    [OptionalFieldAttribute()]
    private System.DateTime CreateDateField;

    [OptionalFieldAttribute()]
    private int CreateOperIDField;

    [OptionalFieldAttribute()]
    private string DeviceNameField;

    [OptionalFieldAttribute()]
    private string DeviceNoField;

    [OptionalFieldAttribute()]
    private int IOFlagField;

    [OptionalFieldAttribute()]
    private int ModuleTypeField;

    [OptionalFieldAttribute()]
    private string SerialNoField;

    [OptionalFieldAttribute()]
    private string UnifiedCodeField;

    [OptionalFieldAttribute()]
    private System.DateTime UpdateDateField;

    [OptionalFieldAttribute()]
    private int UpdateOperIDField;

    [DataMemberAttribute()]
    public string Address
    {
      get
      {
        return this.AddressField;
      }
      set
      {
        this.AddressField = value;
      }
    }

    [DataMemberAttribute()]
    public int AreaID
    {
      get
      {
        return this.AreaIDField;
      }
      set
      {
        this.AreaIDField = value;
      }
    }

    [DataMemberAttribute()]
    public string AreaName
    {
      get
      {
        return this.AreaNameField;
      }
      set
      {
        this.AreaNameField = value;
      }
    }
    [DataMemberAttribute()]
    public long AutoID
    {
      get
      {
        return this.AutoIDField;
      }
      set
      {
        this.AutoIDField = value;
      }
    }

    [DataMemberAttribute()]
    public System.DateTime CreateDate
    {
      get
      {
        return this.CreateDateField;
      }
      set
      {
        this.CreateDateField = value;
      }
    }

    [DataMemberAttribute()]
    public int CreateOperID
    {
      get
      {
        return this.CreateOperIDField;
      }
      set
      {
        this.CreateOperIDField = value;
      }
    }

    [DataMemberAttribute()]
    public string DeviceName
    {
      get
      {
        return this.DeviceNameField;
      }
      set
      {
        this.DeviceNameField = value;
      }
    }

    [DataMemberAttribute(EmitDefaultValue = false)]
    public string DeviceNo
    {
      get
      {
        return this.DeviceNoField;
      }
      set
      {
        this.DeviceNoField = value;
      }
    }

    [DataMemberAttribute()]
    public int IOFlag
    {
      get
      {
        return this.IOFlagField;
      }
      set
      {
        this.IOFlagField = value;
      }
    }

    [DataMemberAttribute(EmitDefaultValue = false)]
    public int ModuleType
    {
      get
      {
        return this.ModuleTypeField;
      }
      set
      {
        this.ModuleTypeField = value;
      }
    }

    [DataMemberAttribute()]
    public string SerialNo
    {
      get
      {
        return this.SerialNoField;
      }
      set
      {
        this.SerialNoField = value;
      }
    }

    [DataMemberAttribute()]
    public string UnifiedCode
    {
      get
      {
        return this.UnifiedCodeField;
      }
      set
      {
        this.UnifiedCodeField = value;
      }
    }

    [DataMemberAttribute()]
    public System.DateTime UpdateDate
    {
      get
      {
        return this.UpdateDateField;
      }
      set
      {
        this.UpdateDateField = value;
      }
    }

    [DataMemberAttribute()]
    public int UpdateOperID
    {
      get
      {
        return this.UpdateOperIDField;
      }
      set
      {
        this.UpdateOperIDField = value;
      }
    }
  }
}
