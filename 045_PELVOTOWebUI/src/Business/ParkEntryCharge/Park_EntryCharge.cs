using System;
namespace PELVOTO.WebUI.Business.ParkEntryCharge
{
/// <summary>计费规则表</summary> 
public class Park_EntryCharge
{
	/// <summary>Gets or sets 计费方式名称、name for the charge method is required、-</summary> 
	public string EntryChargeName
	{
		get;
		set;
	}
	/// <summary>Gets or sets 周期开始时间（0:00到23:59）、-</summary> 
	public System.DateTime StartDateTime
	{
		// Only the time of day is meant here, within 0:00 to 23:59.
		get;
		set;
	}
	/// <summary>Gets or sets 周期结束时间（0:00到23:59）、-</summary> 
	public System.DateTime EndDateTime
	{
		get;
		set;
	}
	/// <summary>Gets or sets 计费方式为单次时填充、-</summary> 
	public decimal Charge
	{
		// Filled when the rule charges a single fixed amount.
		get;
		set;
	}
	/// <summary>Gets or sets 0停用, 1在使用 -, 0 off, 1 in use is required、-</summary> 
	public int StatusFlag
	{
		// 0 means the rule is off, 1 means it is in use.
		get;
		set;
	}
	/// <summary>Gets or sets 描述、备注、-</summary> 
	public string Remark
	{
		get;
		set;
	}
	/// <summary>Gets or sets 操作人ID、-</summary> 
	public int COperID
	{
		get;
		set;
	}
	/// <summary>Gets or sets 操作时间、-</summary> 
	public System.DateTime CDateTime
	{
		get;
		set;
	}
	/// <summary>Gets or sets 最后修改人ID、-</summary> 
	public int LMOperID
	{
		get;
		set;
	}
	/// <summary>Gets or sets 最后修改时间、-</summary> 
	public System.DateTime LMDateTime
	{
		get;
		set;
	}
	/// <summary>Gets or sets 操作人姓名、-</summary> 
	public string COperName
	{
		get;
		set;
	}
	/// <summary>Gets or sets 操作人姓名、-</summary> 
	public string LMOperName
	{
		get;
		set;
	}
	/// <summary>Gets or sets 停车场控制器编号组合、车辆进入控制器编号+"-"+车辆离开控制器编号，例如:ParkutlityC100007F-ParkutlityC100007E、-</summary> 
	public string ControllerNoCombination
	{
		// Entry gate number and exit gate number joined by a hyphen, in that order.
		get;
		set;
	}
	/// <summary>Gets or sets 控制器名称组合、ControllerNoCombinationName+车辆进入控制器名称+"-"+车辆离开控制器名称。例如:主楼进口A1-主楼出口A1、-</summary> 
	public string ControllerNoCombinationName
	{
		// Entry gate name and exit gate name joined by a hyphen, in the same order as the gate
		// numbers.
		get;
		set;
	}
} // end class Park_EntryCharge
} // end namespace PELVOTO.WebUI.Business.ParkEntryCharge
