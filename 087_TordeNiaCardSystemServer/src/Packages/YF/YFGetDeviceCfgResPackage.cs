/*
 * Reply to a configuration query. The device settings are deserialized into Data2 as a
 * YFDeviceCfg, the same type that YFSetDeviceCfgReqPackage sends under config. Every YFDeviceCfg
 * member is marked EmitDefaultValue false, so any member holding 0 is left out when the object is
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 相机配置查询
	/// </summary>
	public class YFGetDeviceCfgResPackage : YFResPackage<YFDeviceCfg>
	{
		public YFGetDeviceCfgResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设备配置查询";
		}
	}

	/// <summary>
	/// Settings object shared by the query and the set request. For several flags, 0 is both the
	/// int default and the "off" value, so setting a flag to 0 writes no key for it, and a key
	/// missing from a reply reads back as 0.
	/// </summary>
	[DataContract]
	[Serializable]
	public class YFDeviceCfg
	{
		public YFDeviceCfg() : base() { }

		/// <summary>
		/// 识别成功时利用韦根输出数据
		/// </summary>
		[DataMember(Name = "recSucWiegandType", IsRequired = false, EmitDefaultValue = false)]
		public int RecSucWiegandType { get; set; }

		/// <summary>
		/// 是否双重识别
		/// 0=否，1=是（对小于90分的人员二次验证） 
		/// </summary>
		[DataMember(Name = "recDoubleValue", IsRequired = false, EmitDefaultValue = false)]
		public int RecDoubleValue { get; set; }

		/// <summary>
		/// 识别分
		/// </summary>
		[DataMember(Name = "identifyScores", IsRequired = false, EmitDefaultValue = false)]
		public int IdentifyScores { get; set; }

		/// <summary>
		/// 识别失败时留存现场照
		/// 0=否，1=是
		/// </summary>
		[DataMember(Name = "recFailSaveSpotImage", IsRequired = false, EmitDefaultValue = false)]
		public int RecFailSaveSpotImage { get; set; }

		/// <summary>
		/// 重复识别时留存现场照
		/// 0=否，1=是
		/// </summary>
		[DataMember(Name = "recNoPerSaveSpotImage", IsRequired = false, EmitDefaultValue = false)]
		public int RecNoPerSaveSpotImage { get; set; }

		/// <summary>
		/// 语音提示内容,1=语音提示，0=关闭语音，2=自定义语音
		/// </summary>
		[DataMember(Name = "audioVolume", IsRequired = false, EmitDefaultValue = false)]
		public int AudioVolume { get; set; }

		/// <summary>
		/// 是否识别对比身份证
		/// 0=关闭，1=开启
		/// </summary>
		[DataMember(Name = "isIDCardPositive", IsRequired = false, EmitDefaultValue = false)]
		public int IsIDCardPositive { get; set; }

		/// <summary>
		///  开门继电器
		///0=继电器开关无输出动作，1=继电器开关有输出动作
		/// </summary>
		[DataMember(Name = "isOpenRelay", IsRequired = false, EmitDefaultValue = false)]
		public int IsOpenRelay { get; set; }

	}
}
