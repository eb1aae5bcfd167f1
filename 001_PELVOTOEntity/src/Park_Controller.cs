using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Settings of one entry or exit gate controller. Many int fields hold codes whose meanings are
	/// listed on each field. A column that is missing or unparsable leaves its field at the
	/// default, so 0 is also what you see when nothing was read.
	/// </summary>
	[Serializable]
	public class Park_Controller
	{
		private string _controllerno;

		/// <summary>
		/// 工作站编号
		/// </summary>
		private string _workstationno;

		/// <summary>
		/// 设备编号
		/// </summary>
		private int _deviceid;

		/// <summary>
		/// 通讯方式：
		///0: 串口
		///1: 指定串口中的一条
		///2: TCP/IP
		///3: 不使用(印证版本问路灯是否添加了控制器，与控制器是否在线无关)
		/// </summary>
		private int _commtype;

		/// <summary>
		/// 串口COM
		/// </summary>
		private string _channel;

		/// <summary>
		/// 地址
		/// </summary>
		private int _address;

		private int _ctrlgroupid;

		/// <summary>
		/// 位置
		/// </summary>
		private int _location;

		/// <summary>
		/// 出入口标志
		/// 0:入
		/// 1:出
		/// 2：复合
		/// </summary>
		private int _inoutflag;

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		private string _inareano1;

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		private string _outareano1;

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		private string _inareano2;

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		private string _outareano2;

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		private string _inareano3;

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		private string _outareano3;

		/// <summary>
		/// 是否子车场
		/// </summary>
		private bool _issubparking;

		/// <summary>
		/// 机制
		/// </summary>
		private bool _ischarge;

		/// <summary>
		/// 是否计数
		/// </summary>
		private bool _iscounter;

		/// <summary>
		/// 抓拍：false 不抓拍
		///       true  抓拍
		/// </summary>
		private bool _hasimage;

		/// <summary>
		/// 设备区分
		/// </summary>
		private bool _hascarddevice;

		/// <summary>
		/// 月票是否判断控制器
		/// </summary>
		private bool _checkcard;

		/// <summary>
		/// 是否拍照
		/// human
		/// </summary>
		private bool _mcphotoperson;

		/// <summary>
		/// 是否拍照
		/// car
		/// </summary>
		private bool _mcphotocar;

		/// <summary>
		/// 卡计数
		/// </summary>
		private int _cardcount;

		/// <summary>
		/// 控制方式
		///0 倒车检测
		///1 计时检测
		/// </summary>
		private int _controltype;

		/// <summary>
		/// 外部指示设备一
		/// </summary>
		private int _ctrldevice1;

		/// <summary>
		/// LED地址
		/// </summary>
		private string _ledno1;

		/// <summary>
		/// 波特率
		/// </summary>
		private int _baudrate1;

		/// <summary>
		/// 外部指示设备二
		/// </summary>
		private int _ctrldevice2;

		/// <summary>
		/// LED地址
		/// </summary>
		private string _ledno2;

		/// <summary>
		/// 波特率
		/// </summary>
		private int _baudrate2;

		/// <summary>
		/// 外部指示设备三
		/// </summary>
		private int _ctrldevice3;

		/// <summary>
		/// LED地址
		/// </summary>
		private string _ledno3;

		/// <summary>
		/// 波特率
		/// </summary>
		private int _baudrate3;

		/// <summary>
		/// 外部指示设备四
		/// </summary>
		private int _ctrldevice4;

		/// <summary>
		/// LED地址
		/// </summary>
		private string _ledno4;

		/// <summary>
		/// 波特率
		/// </summary>
		private int _baudrate4;

		/// <summary>
		/// 车持卡机号
		/// </summary>
		private int _posnum;

		/// <summary>
		/// 打印机的二维码编码前缀
		/// </summary>
		private string _barcodehead;

		/// <summary>
		/// 备注
		/// </summary>
		private string _remark;

		/// <summary>
		/// 创建人ID
		/// </summary>
		private int _coperid;

		/// <summary>
		/// 创建时间
		/// </summary>
		private DateTime _cdatetime;

		/// <summary>
		/// 修改人ID
		/// </summary>
		private int _lmoperid;

		/// <summary>
		/// 修改时间
		/// </summary>
		private DateTime _lmdatetime;

		/// <summary>
		/// 视频组ID
		/// <filed,noinsert,noupdate/>
		/// </summary>
		private int _ctrlvideogroup;

		/// <summary>
		/// 计数器加减说明
		///0： 入口控制器增加(Entrance + 1)
		///      出口控制器减少(Exit + 1)
		///1： 入口控制器减少(Exit + 1)
		///      出口控制器增加(Entrance + 1)
		/// </summary>
		private int _ctrlcountertype;

		/// <summary>
		/// 用于区分是入口还是出口
		///0转发区域控制器
		///
		///入口
		///1：入口仅入
		///3：入出复合
		///
		///出口
		///5：出口仅出
		///7：入出复合
		/// </summary>
		private int _ioflag;

		/// <summary>
		/// 用于修改，入口区域编号不允许修改
		/// <filed,noinsert,noupdate/>
		/// </summary>
		private string _inareano;

		/// <summary>
		///出口区域编号
		/// </summary>
		private string _outareano;

		/// <summary>
		/// 所属区域编号
		/// <filed,noinsert,noupdate/>
		/// </summary>
		private string _belongareano;

		/// <summary>
		/// 是否并行控制器
		/// </summary>
		private bool _isparallel;

		/// <summary>
		/// 进出分离类型
		/// </summary>
		private int _ctrliotype;

		/// <summary>
		/// 入口区域
		/// </summary>
		private int _inareaid;

		/// <summary>
		/// 出口区域
		/// </summary>
		private int _outareaid;

		/// <summary>
		/// 所属区域
		/// </summary>
		private int _belongareaid;

		/// <summary>
		/// 月票比对确认：0跟随车场一致
		///                     1不确认(DB)
		///                     2不确认(IN)
		///                     3不确认(DB+IN)
		///                     4需要确认
		///                     5不判断该入口的停车场，认定为固定车(新增出口控制器特殊情况使用)
		///                     6需要确认，在线防出功能(3 & 4)
		///                     7需要确认，IN匹配，状态正常出场(不确认，但是允许出场)(1 & 4)
		///                     8需要确认，DB匹配，状态正常出场(不确认，但是允许出场(入区对方不是自己)) (2 & 4)
		/// </summary>
		private int _monthconfirm;

		/// <summary>
		///小时票时长确认
		/// </summary>
		private bool _hourconfirm;

		/// <summary>
		/// 月票是否允许输入车牌
		/// </summary>
		private bool _inputplate;

		/// <summary>
		///小时票是否密码确认：0不需要(false)   1需要(true)
		/// </summary>
		private bool _monthpsw;

		/// <summary>
		/// 区域转发,转发对象
		/// </summary>
		private int _toareaid;

		/// <summary>
		/// 区域转发,接收对象
		/// </summary>
		private int _fromareaid;

		/// <summary>
		/// 重新匹配是否允许输入车牌
		/// </summary>
		private bool _mcinputplate;

		/// <summary>
		/// 识别方式
		/// 0: 图像, 1: 感应车
		/// </summary>
		private int _capturemode;

		/// <summary>
		/// 快速放行功能
		/// </summary>
		private bool _isquickpass;

		/// <summary>
		/// 车位显示用LED显示地址
		/// </summary>
		private int _displayaddr;

		/// <summary>
		/// LED显示文字
		/// </summary>
		private string _ledinfo;

		/// <summary>
		/// 小时票小时数是否从控制器取得,非适用于图像主机取得
		/// true:代表从控制器或者手动输入(适用于HM)
		/// false:不适用于图像主机的时长获取
		/// </summary>
		private bool _houroncontroller;

		/// <summary>
		/// 需要确认标识；
		/// true：小票需要确认到期时间
		/// false：不需要确认
		/// </summary>
		private bool _monthneedpsw;

		/// <summary>
		/// 检测车道有无车辆标识
		/// </summary>
		private bool _pdetect;

		/// <summary>
		///   连读标识 ，控制器识别到卡之后是否一直读卡
		/// </summary>
		private bool _continueread;

		/// <summary>
		/// 判断读卡器是何种类型的
		///0：表示只能读卡
		///1：可以读卡，而且可以判断是月票卡还是临时票
		///2: IC卡读卡器
		///3：塑料卡
		///4：感应温度/压力地垫
		///5：地感
		///8：邻侧输出
		///9: 感应线圈
		///10: 桓达地感
		///11: SinoColor读卡器
		/// </summary>
		private int _readertype;

		/// <summary>
		/// 主要是用于扫描仪的基础费计算
		/// true:小时票，需要对车辆进入停车场时该出入口编号的计数是否为零进行判断；false:小时票车辆进入停车场不需要计算是否为零。
		///地下停车场使用，地下库和地上库两个计数
		/// </summary>
		private bool _basementcharge;

		private int _localaddr;

		/// <summary>
		/// 常车仅允许访客功能,通过控制器设置开闭(type:2)
		/// true:允许;false:禁止
		/// </summary>
		private bool _qrpay;

		/// <summary>
		/// 二维码扫描仪Com口
		/// </summary>
		private short _qrpaycom;

		/// <summary>
		/// 二维码扫描仪波特率
		/// </summary>
		private int _qrpaybaudrate;

		/// <summary>
		/// 访客月票匹配:0表示该控制器无访客月票返回，1表示该路入口只返回访客月票
		/// </summary>
		private int _visitorchargeid;

		/// <summary>
		/// 月票匹配0所属类型控制器匹配1计数器控制器匹配
		/// </summary>
		private int _vhargeId;

		/// <summary>
		/// 显示模块文字显示顺序
		/// 1:  固定文字/自定义文字/预付文字
		/// 2:  车位文字/欢迎文字
		/// </summary>
		private int _displayseqno;

		/// <summary>
		/// 月票范围匹配(不判断临牌等)标识，匹配时如为True则判断该控制器是否为月票发卡机，
		/// 如是，该控制器则不显示发卡选项和月票卡号并需下位机对比表中是否存在该卡，
		/// 如DB里不存在则不论查到的结果如何直接不允许进入（假卡）
		/// </summary>
		private bool _monthincomparedb;

		/// <summary>
		/// 月票范围匹配(不判断临牌等)标识，匹配时如为True则判断该控制器是否为月票发卡机，
		/// 如是，该控制器则不显示发卡选项和月票卡号并需下位机对比表中是否存在该卡，
		/// 如DB里不存在则不论查到的结果如何直接不允许进入（假卡）
		/// </summary>
		private bool _monthoutcomparedb;

		/// <summary>
		/// 月票范围匹配月票进入时，如果不允许入场是否以消息框提示
		/// </summary>
		private bool _monthoutcomparein;

		/// <summary>
		///小时票在匹配出口时，如果不允许入场是否以消息框提示
		/// </summary>
		private bool _houroutcomparein;

		/// <summary>
		/// 不允许该控制器发卡是否无消息提示，直接发聋哑车卡
		/// </summary>
		private bool _notAllowedInNoMessage;

		/// <summary>
		/// 设备区分
		///0: IC
		///11：wgic
		///12：WG(26位)
		///13：WG(34位)
		///14：elyjio
		///21：himtek
		///31：keter
		///41：Event命令传输
		///51: 金永帝
		///61: 耿
		///71: DSD控制器……
		///81:爱邑强IC卡读卡器
		/// </summary>
		private int _carddevicetype;

		/// <summary>
		///本控制器是否已经下载数据
		///0：未下载
		///1：已经下载
		/// </summary>
		private int _downloadstatus;

		private string _FullName;

		public Park_Controller()
		{
		}

		/// <summary>
		/// The keys must match the column names exactly, because the Hashtable is case-sensitive.
		/// </summary>
		public Park_Controller(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		/// <summary>
		/// This reads only the reader's current row, so Read must already have been called. A
		/// duplicate column name makes Hashtable.Add throw, and that is not caught.
		/// </summary>
		public Park_Controller(IDataReader dr)
		{
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(ht);
		}

		/// <summary>
		/// One entity per row, built from a per-row Hashtable of all columns. An empty table
		/// returns an empty list.
		/// </summary>
		public static IList<PELVOTO.Entity.Park_Controller> GetList(DataTable dt)
		{
			IList<PELVOTO.Entity.Park_Controller> list = new List<PELVOTO.Entity.Park_Controller>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn column in dt.Columns)
				{
					dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
				}
				list.Add(new Park_Controller(dr));
			}
			return list;
		}

		/// <summary>
		/// Every field is read in its own try/catch. A missing key throws NullReferenceException, a
		/// DBNull or bad text throws FormatException or InvalidCastException, and an out-of-range
		/// number throws OverflowException. All of these are swallowed, and the field keeps its
		/// current value. When called on an already filled object, only the columns that parse are
		/// overwritten.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// A missing key assigns null here instead of failing. Only a DBNull value fails
				// the cast and keeps the old value.
				this._controllerno = (string)dr["ControllerNo"];
			}
			catch { }
			try
			{
				this._workstationno = (string)dr["WorkStationNo"];
			}
			catch { }
			try
			{
				this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
			}
			catch { }
			try
			{
				this._commtype = Convert.ToInt32(dr["CommType"].ToString());
			}
			catch { }
			try
			{
				this._channel = (string)dr["Channel"];
			}
			catch { }
			try
			{
				this._address = Convert.ToInt32(dr["Address"].ToString());
			}
			catch { }
			try
			{
				this._ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString());
			}
			catch { }
			try
			{
				this._location = Convert.ToInt32(dr["Location"].ToString());
			}
			catch { }
			try
			{
				this._inoutflag = Convert.ToInt32(dr["InOutFlag"].ToString());
			}
			catch { }
			try
			{
				this._inareano1 = (string)dr["InAreaNo1"];
			}
			catch { }
			try
			{
				this._outareano1 = (string)dr["OutAreaNo1"];
			}
			catch { }
			try
			{
				this._inareano2 = (string)dr["InAreaNo2"];
			}
			catch { }
			try
			{
				this._outareano2 = (string)dr["OutAreaNo2"];
			}
			catch { }
			try
			{
				this._inareano3 = (string)dr["InAreaNo3"];
			}
			catch { }
			try
			{
				this._outareano3 = (string)dr["OutAreaNo3"];
			}
			catch { }
			try
			{
				// Convert.ToBoolean on a string accepts only "True" or "False", in any case. A bit
				// column reads as a bool, whose text is "True" or "False", so it parses. A text
				// value such as "1" fails, and the field keeps its old value.
				this._issubparking = Convert.ToBoolean(dr["IsSubParking"].ToString());
			}
			catch { }
			try
			{
				this._ischarge = Convert.ToBoolean(dr["IsCharge"].ToString());
			}
			catch { }
			try
			{
				this._iscounter = Convert.ToBoolean(dr["IsCounter"].ToString());
			}
			catch { }
			try
			{
				this._hasimage = Convert.ToBoolean(dr["HasImage"].ToString());
			}
			catch { }
			try
			{
				this._hascarddevice = Convert.ToBoolean(dr["HasCardDevice"].ToString());
			}
			catch { }
			try
			{
				this._checkcard = Convert.ToBoolean(dr["CheckCard"].ToString());
			}
			catch { }
			try
			{
				this._mcphotoperson = Convert.ToBoolean(dr["MCPhotoPerson"].ToString());
			}
			catch { }
			try
			{
				this._mcphotocar = Convert.ToBoolean(dr["MCPhotoCar"].ToString());
			}
			catch { }
			try
			{
				this._cardcount = Convert.ToInt32(dr["CardCount"].ToString());
			}
			catch { }
			try
			{
				this._controltype = Convert.ToInt32(dr["ControlType"].ToString());
			}
			catch { }
			try
			{
				this._ctrldevice1 = Convert.ToInt32(dr["CtrlDevice1"].ToString());
			}
			catch { }
			try
			{
				this._ledno1 = (string)dr["LEDNo1"];
			}
			catch { }
			try
			{
				this._baudrate1 = Convert.ToInt32(dr["BaudRate1"].ToString());
			}
			catch { }
			try
			{
				this._ctrldevice2 = Convert.ToInt32(dr["CtrlDevice2"].ToString());
			}
			catch { }
			try
			{
				this._ledno2 = (string)dr["LEDNo2"];
			}
			catch { }
			try
			{
				this._baudrate2 = Convert.ToInt32(dr["BaudRate2"].ToString());
			}
			catch { }
			try
			{
				this._ctrldevice3 = Convert.ToInt32(dr["CtrlDevice3"].ToString());
			}
			catch { }
			try
			{
				this._ledno3 = (string)dr["LEDNo3"];
			}
			catch { }
			try
			{
				this._baudrate3 = Convert.ToInt32(dr["BaudRate3"].ToString());
			}
			catch { }
			try
			{
				this._ctrldevice4 = Convert.ToInt32(dr["CtrlDevice4"].ToString());
			}
			catch { }
			try
			{
				this._ledno4 = (string)dr["LEDNo4"];
			}
			catch { }
			try
			{
				this._baudrate4 = Convert.ToInt32(dr["BaudRate4"].ToString());
			}
			catch { }
			try
			{
				this._posnum = Convert.ToInt32(dr["POSNum"].ToString());
			}
			catch { }
			try
			{
				this._barcodehead = (string)dr["BarCodeHead"];
			}
			catch { }
			try
			{
				this._remark = (string)dr["Remark"];
			}
			catch { }
			try
			{
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
			}
			catch { }
			try
			{
				this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			}
			catch { }
			try
			{
				this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			}
			catch { }
			try
			{
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}
			catch { }
			try
			{
				this._ctrlvideogroup = Convert.ToInt32(dr["CtrlVideoGroup"].ToString());
			}
			catch { }
			try
			{
				this._ctrlcountertype = Convert.ToInt32(dr["CtrlCounterType"].ToString());
			}
			catch { }
			try
			{
				this._ioflag = Convert.ToInt32(dr["IOFlag"].ToString());
			}
			catch { }
			try
			{
				this._inareano = (string)dr["InAreaNo"];
			}
			catch { }
			try
			{
				this._outareano = (string)dr["OutAreaNo"];
			}
			catch { }
			try
			{
				this._belongareano = (string)dr["BelongAreaNo"];
			}
			catch { }
			try
			{
				this._isparallel = Convert.ToBoolean(dr["IsParallel"].ToString());
			}
			catch { }
			try
			{
				this._ctrliotype = Convert.ToInt32(dr["CtrlIOType"].ToString());
			}
			catch { }
			try
			{
				this._inareaid = Convert.ToInt32(dr["InAreaID"].ToString());
			}
			catch { }
			try
			{
				this._outareaid = Convert.ToInt32(dr["OutAreaID"].ToString());
			}
			catch { }
			try
			{
				this._belongareaid = Convert.ToInt32(dr["BelongAreaID"].ToString());
			}
			catch { }
			try
			{
				this._monthconfirm = Convert.ToInt32(dr["MonthConfirm"].ToString());
			}
			catch { }
			try
			{
				this._hourconfirm = Convert.ToBoolean(dr["HourConfirm"].ToString());
			}
			catch { }
			try
			{
				this._inputplate = Convert.ToBoolean(dr["InputPlate"].ToString());
			}
			catch { }
			try
			{
				this._monthpsw = Convert.ToBoolean(dr["MonthPsw"].ToString());
			}
			catch { }
			try
			{
				this._toareaid = Convert.ToInt32(dr["ToAreaID"].ToString());
			}
			catch { }
			try
			{
				this._fromareaid = Convert.ToInt32(dr["FromAreaID"].ToString());
			}
			catch { }
			try
			{
				this._mcinputplate = Convert.ToBoolean(dr["MCInputPlate"].ToString());
			}
			catch { }
			try
			{
				this._capturemode = Convert.ToInt32(dr["CaptureMode"].ToString());
			}
			catch { }
			try
			{
				this._isquickpass = Convert.ToBoolean(dr["IsQuickPass"].ToString());
			}
			catch { }
			try
			{
				this._displayaddr = Convert.ToInt32(dr["DisplayAddr"].ToString());
			}
			catch { }
			try
			{
				this._ledinfo = (string)dr["LEDInfo"];
			}
			catch { }
			try
			{
				this._houroncontroller = Convert.ToBoolean(dr["HourOnController"].ToString());
			}
			catch { }
			try
			{
				this._monthneedpsw = Convert.ToBoolean(dr["MonthNeedPsw"].ToString());
			}
			catch { }
			try
			{
				this._pdetect = Convert.ToBoolean(dr["PDetect"].ToString());
			}
			catch { }
			try
			{
				this._continueread = Convert.ToBoolean(dr["ContinueRead"].ToString());
			}
			catch { }
			try
			{
				this._readertype = Convert.ToInt32(dr["ReaderType"].ToString());
			}
			catch { }
			try
			{
				this._basementcharge = Convert.ToBoolean(dr["BasementCharge"].ToString());
			}
			catch { }
			try
			{
				this._localaddr = Convert.ToInt32(dr["LocalAddr"].ToString());
			}
			catch { }

			try
			{
				this._displayseqno = Convert.ToInt32(dr["DisplaySeqNo"].ToString());
			}
			catch { }
			try
			{
				this._monthincomparedb = Convert.ToBoolean(dr["MonthInCompareDB"].ToString());
			}
			catch { }

			// This step is outside any try. A missing key yields null and is skipped. A DBNull
			// value passes the null test and sets the property to "", because DBNull.ToString()
			// gives an empty string.
			if (dr["ShareControllerNo"] != null) ShareControllerNo = dr["ShareControllerNo"].ToString();
			try
			{
				this._visitorchargeid = Convert.ToInt32(dr["VisitorChargeId"].ToString());
			}
			catch { }
			try
			{
				this._qrpay = Convert.ToBoolean(dr["QRpay"].ToString());
			}
			catch { }
			try
			{
				// The value is parsed as Int16. A number outside -32768..32767 throws
				// OverflowException, is caught, and leaves the old value.
				this._qrpaycom = Convert.ToInt16(dr["QRpayCom"].ToString());
			}
			catch { }
			try
			{
				this._qrpaybaudrate = Convert.ToInt32(dr["QRpayBaudrate"].ToString());
			}
			catch { }
			try
			{
				this._monthoutcomparedb = Convert.ToBoolean(dr["MonthOutCompareDB"].ToString());
			}
			catch { }
			try
			{
				this._monthoutcomparein = Convert.ToBoolean(dr["MonthOutCompareIn"].ToString());
			}
			catch { }
			try
			{
				this._houroutcomparein = Convert.ToBoolean(dr["HourOutCompareIn"].ToString());
			}
			catch { }
			try
			{
				this._notAllowedInNoMessage = Convert.ToBoolean(dr["NotAllowedInNoMessage"].ToString());
			}
			catch { }
			try
			{
				this._carddevicetype = Convert.ToInt32(dr["CardDeviceType"].ToString());
			}
			catch { }
			try
			{
				this._downloadstatus = Convert.ToInt32(dr["DownloadStatus"].ToString());
			}
			catch { }
			try
			{
				// Unlike the cast used for other strings, ToString() turns DBNull into "". A
				// missing key throws and is caught.
				this._FullName = dr["FullName"].ToString();
			}
			catch { }
			try
			{
				// This converts the object itself, not its text. A numeric column converts
				// directly, while DBNull throws InvalidCastException, which is caught, and
				// UploadStatus is left unchanged.
				this.UploadStatus = Convert.ToInt32(dr["UploadStatus"]);
			}
			catch { }

			// This is the only step that checks for the key first, so it never throws when the key
			// is absent. Only a value whose text is exactly "1" gives true. A bool true, whose
			// text is "True", gives false. Unlike the other fields, IsMonitored is always
			// overwritten, even when the column is missing.
			this.IsMonitored = dr.ContainsKey("IsMonitored") && dr["IsMonitored"].ToString() == "1";
		}

		public virtual string ControllerNo
		{
			get { return _controllerno; }
			set { _controllerno = value; }
		}

		/// <summary>
		/// 工作站编号
		/// </summary>
		public virtual string WorkStationNo
		{
			get { return _workstationno; }
			set { _workstationno = value; }
		}

		/// <summary>
		/// 设备编号
		/// </summary>
		public virtual int DeviceID
		{
			get { return _deviceid; }
			set { _deviceid = value; }
		}

		/// <summary>
		/// 通讯方式：
		///0: 串口
		///1: 指定串口中的一条
		///2: TCP/IP
		///3: 不使用(印证版本问路灯是否添加了控制器，与控制器是否在线无关)
		/// </summary>
		public virtual int CommType
		{
			get { return _commtype; }
			set { _commtype = value; }
		}

		/// <summary>
		/// 串口COM
		/// </summary>
		public virtual string Channel
		{
			get { return _channel; }
			set { _channel = value; }
		}

		/// <summary>
		/// 地址
		/// </summary>
		public virtual int Address
		{
			get { return _address; }
			set { _address = value; }
		}

		public virtual int CtrlGroupID
		{
			get { return _ctrlgroupid; }
			set { _ctrlgroupid = value; }
		}

		/// <summary>
		/// 位置
		/// </summary>
		public virtual int Location
		{
			get { return _location; }
			set { _location = value; }
		}

		/// <summary>
		/// 出入口标志
		/// 0:入
		/// 1:出
		/// 2：复合
		/// </summary>
		public virtual int InOutFlag
		{
			get { return _inoutflag; }
			set { _inoutflag = value; }
		}

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		public virtual string InAreaNo1
		{
			get { return _inareano1; }
			set { _inareano1 = value; }
		}

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		public virtual string OutAreaNo1
		{
			get { return _outareano1; }
			set { _outareano1 = value; }
		}

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		public virtual string InAreaNo2
		{
			get { return _inareano2; }
			set { _inareano2 = value; }
		}

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		public virtual string OutAreaNo2
		{
			get { return _outareano2; }
			set { _outareano2 = value; }
		}

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		public virtual string InAreaNo3
		{
			get { return _inareano3; }
			set { _inareano3 = value; }
		}

		/// <summary>
		/// 入口1对方控制器编号
		/// </summary>
		public virtual string OutAreaNo3
		{
			get { return _outareano3; }
			set { _outareano3 = value; }
		}

		/// <summary>
		/// 是否子车场
		/// </summary>
		public virtual bool IsSubParking
		{
			get { return _issubparking; }
			set { _issubparking = value; }
		}

		/// <summary>
		/// 机制
		/// </summary>
		public virtual bool IsCharge
		{
			get { return _ischarge; }
			set { _ischarge = value; }
		}

		/// <summary>
		/// 是否计数
		/// </summary>
		public virtual bool IsCounter
		{
			get { return _iscounter; }
			set { _iscounter = value; }
		}

		/// <summary>
		/// 抓拍：false 不抓拍
		///       true  抓拍
		/// </summary>
		public virtual bool HasImage
		{
			get { return _hasimage; }
			set { _hasimage = value; }
		}

		/// <summary>
		/// 设备区分
		/// </summary>
		public virtual bool HasCardDevice
		{
			get { return _hascarddevice; }
			set { _hascarddevice = value; }
		}

		/// <summary>
		/// 月票是否判断控制器
		/// </summary>
		public virtual bool CheckCard
		{
			get { return _checkcard; }
			set { _checkcard = value; }
		}

		/// <summary>
		/// 是否拍照
		/// human
		/// </summary>
		public virtual bool MCPhotoPerson
		{
			get { return _mcphotoperson; }
			set { _mcphotoperson = value; }
		}

		/// <summary>
		/// 是否拍照
		/// car
		/// </summary>
		public virtual bool MCPhotoCar
		{
			get { return _mcphotocar; }
			set { _mcphotocar = value; }
		}

		/// <summary>
		/// 卡计数
		/// </summary>
		public virtual int CardCount
		{
			get { return _cardcount; }
			set { _cardcount = value; }
		}

		/// <summary>
		/// 控制方式
		///0 倒车检测
		///1 计时检测
		/// </summary>
		public virtual int ControlType
		{
			get { return _controltype; }
			set { _controltype = value; }
		}

		/// <summary>
		/// 外部指示设备一
		/// </summary>
		public virtual int CtrlDevice1
		{
			get { return _ctrldevice1; }
			set { _ctrldevice1 = value; }
		}

		/// <summary>
		/// LED地址
		/// </summary>
		public virtual string LEDNo1
		{
			get { return _ledno1; }
			set { _ledno1 = value; }
		}

		/// <summary>
		/// 波特率
		/// </summary>
		public virtual int BaudRate1
		{
			get { return _baudrate1; }
			set { _baudrate1 = value; }
		}

		/// <summary>
		/// 外部指示设备二
		/// </summary>
		public virtual int CtrlDevice2
		{
			get { return _ctrldevice2; }
			set { _ctrldevice2 = value; }
		}

		/// <summary>
		/// LED地址
		/// </summary>
		public virtual string LEDNo2
		{
			get { return _ledno2; }
			set { _ledno2 = value; }
		}

		/// <summary>
		/// 波特率
		/// </summary>
		public virtual int BaudRate2
		{
			get { return _baudrate2; }
			set { _baudrate2 = value; }
		}

		/// <summary>
		/// 外部指示设备三
		/// </summary>
		public virtual int CtrlDevice3
		{
			get { return _ctrldevice3; }
			set { _ctrldevice3 = value; }
		}

		/// <summary>
		/// LED地址
		/// </summary>
		public virtual string LEDNo3
		{
			get { return _ledno3; }
			set { _ledno3 = value; }
		}

		/// <summary>
		/// 波特率
		/// </summary>
		public virtual int BaudRate3
		{
			get { return _baudrate3; }
			set { _baudrate3 = value; }
		}

		/// <summary>
		/// 外部指示设备四
		/// </summary>
		public virtual int CtrlDevice4
		{
			get { return _ctrldevice4; }
			set { _ctrldevice4 = value; }
		}

		/// <summary>
		/// LED地址
		/// </summary>
		public virtual string LEDNo4
		{
			get { return _ledno4; }
			set { _ledno4 = value; }
		}

		/// <summary>
		/// 波特率
		/// </summary>
		public virtual int BaudRate4
		{
			get { return _baudrate4; }
			set { _baudrate4 = value; }
		}

		/// <summary>
		/// 车持卡机号
		/// </summary>
		public virtual int POSNum
		{
			get { return _posnum; }
			set { _posnum = value; }
		}

		/// <summary>
		/// 打印机的二维码编码前缀
		/// </summary>
		public virtual string BarCodeHead
		{
			get { return _barcodehead; }
			set { _barcodehead = value; }
		}

		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		/// <summary>
		/// 创建人ID
		/// </summary>
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}

		/// <summary>
		/// 创建时间
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}

		/// <summary>
		/// 修改人ID
		/// </summary>
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		/// <summary>
		/// 修改时间
		/// </summary>
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}

		/// <summary>
		/// 视频组ID
		/// <filed,noinsert,noupdate/>
		/// </summary>
		public virtual int CtrlVideoGroup
		{
			get { return _ctrlvideogroup; }
			set { _ctrlvideogroup = value; }
		}

		/// <summary>
		/// 计数器加减说明
		///0： 入口控制器增加(Entrance + 1)
		///      出口控制器减少(Exit + 1)
		///1： 入口控制器减少(Exit + 1)
		///      出口控制器增加(Entrance + 1)
		/// </summary>
		public virtual int CtrlCounterType
		{
			get { return _ctrlcountertype; }
			set { _ctrlcountertype = value; }
		}

		/// <summary>
		/// 用于区分是入口还是出口
		///0转发区域控制器
		///
		///入口
		///1：入口仅入
		///3：入出复合
		///
		///出口
		///5：出口仅出
		///7：入出复合
		/// </summary>
		public virtual int IOFlag
		{
			get { return _ioflag; }
			set { _ioflag = value; }
		}

		/// <summary>
		/// 用于修改，入口区域编号不允许修改
		/// <filed,noinsert,noupdate/>
		/// </summary>
		public virtual string InAreaNo
		{
			get { return _inareano; }
			set { _inareano = value; }
		}

		/// <summary>
		///出口区域编号
		/// </summary>
		public virtual string OutAreaNo
		{
			get { return _outareano; }
			set { _outareano = value; }
		}

		/// <summary>
		/// 所属区域编号
		/// <filed,noinsert,noupdate/>
		/// </summary>
		public virtual string BelongAreaNo
		{
			get { return _belongareano; }
			set { _belongareano = value; }
		}

		/// <summary>
		/// 是否并行控制器
		/// </summary>
		public virtual bool IsParallel
		{
			get { return _isparallel; }
			set { _isparallel = value; }
		}

		/// <summary>
		/// 进出分离类型
		/// </summary>
		public virtual int CtrlIOType
		{
			get { return _ctrliotype; }
			set { _ctrliotype = value; }
		}

		/// <summary>
		/// 入口区域
		/// </summary>
		public virtual int InAreaID
		{
			get { return _inareaid; }
			set { _inareaid = value; }
		}

		/// <summary>
		/// 出口区域
		/// </summary>
		public virtual int OutAreaID
		{
			get { return _outareaid; }
			set { _outareaid = value; }
		}

		/// <summary>
		/// 所属区域
		/// </summary>
		public virtual int BelongAreaID
		{
			get { return _belongareaid; }
			set { _belongareaid = value; }
		}

		/// <summary>
		/// 月票比对确认：0跟随车场一致
		///                     1不确认(DB)
		///                     2不确认(IN)
		///                     3不确认(DB+IN)
		///                     4需要确认
		///                     5不判断该入口的停车场，认定为固定车(新增出口控制器特殊情况使用)
		///                     6需要确认，在线防出功能(3 & 4)
		///                     7需要确认，IN匹配，状态正常出场(不确认，但是允许出场)(1 & 4)
		///                     8需要确认，DB匹配，状态正常出场(不确认，但是允许出场(入区对方不是自己)) (2 & 4)
		/// </summary>
		public virtual int MonthConfirm
		{
			get { return _monthconfirm; }
			set { _monthconfirm = value; }
		}

		/// <summary>
		///小时票时长确认
		/// </summary>
		public virtual bool HourConfirm
		{
			get { return _hourconfirm; }
			set { _hourconfirm = value; }
		}

		/// <summary>
		/// 月票是否允许输入车牌
		/// </summary>
		public virtual bool InputPlate
		{
			get { return _inputplate; }
			set { _inputplate = value; }
		}

		/// <summary>
		///小时票是否密码确认：0不需要(false)   1需要(true)
		/// </summary>
		public virtual bool MonthPsw
		{
			get { return _monthpsw; }
			set { _monthpsw = value; }
		}

		/// <summary>
		/// 区域转发,转发对象
		/// </summary>
		public virtual int ToAreaID
		{
			get { return _toareaid; }
			set { _toareaid = value; }
		}

		/// <summary>
		/// 区域转发,接收对象
		/// </summary>
		public virtual int FromAreaID
		{
			get { return _fromareaid; }
			set { _fromareaid = value; }
		}

		/// <summary>
		/// 重新匹配是否允许输入车牌
		/// </summary>
		public virtual bool MCInputPlate
		{
			get { return _mcinputplate; }
			set { _mcinputplate = value; }
		}

		/// <summary>
		/// 识别方式
		/// 0: 图像, 1: 感应车
		/// </summary>
		public virtual int CaptureMode
		{
			get { return _capturemode; }
			set { _capturemode = value; }
		}

		/// <summary>
		/// 快速放行功能
		/// </summary>
		public virtual bool IsQuickPass
		{
			get { return _isquickpass; }
			set { _isquickpass = value; }
		}

		/// <summary>
		/// 车位显示用LED显示地址
		/// </summary>
		public virtual int DisplayAddr
		{
			get { return _displayaddr; }
			set { _displayaddr = value; }
		}

		/// <summary>
		/// LED显示文字
		/// </summary>
		public virtual string LEDInfo
		{
			get { return _ledinfo; }
			set { _ledinfo = value; }
		}

		/// <summary>
		/// 小时票小时数是否从控制器取得,非适用于图像主机取得
		/// true:代表从控制器或者手动输入(适用于HM)
		/// false:不适用于图像主机的时长获取
		/// </summary>
		public virtual bool HourOnController
		{
			get { return _houroncontroller; }
			set { _houroncontroller = value; }
		}

		/// <summary>
		/// 需要确认标识；
		/// true：小票需要确认到期时间
		/// false：不需要确认
		/// </summary>
		public virtual bool MonthNeedPsw
		{
			get { return _monthneedpsw; }
			set { _monthneedpsw = value; }
		}

		/// <summary>
		/// 检测车道有无车辆标识
		/// </summary>
		public virtual bool PDetect
		{
			get { return _pdetect; }
			set { _pdetect = value; }
		}

		/// <summary>
		///   连读标识 ，控制器识别到卡之后是否一直读卡
		/// </summary>
		public virtual bool ContinueRead
		{
			get { return _continueread; }
			set { _continueread = value; }
		}

		/// <summary>
		/// 判断读卡器是何种类型的
		///0：表示只能读卡
		///1：可以读卡，而且可以判断是月票卡还是临时票
		///2: IC卡读卡器
		///3：塑料卡
		///4：感应温度/压力地垫
		///5：地感
		///8：邻侧输出
		///9: 感应线圈
		///10: 桓达地感
		///11: SinoColor读卡器
		/// </summary>
		public virtual int ReaderType
		{
			get { return _readertype; }
			set { _readertype = value; }
		}

		/// <summary>
		/// 主要是用于扫描仪的基础费计算
		/// true:小时票，需要对车辆进入停车场时该出入口编号的计数是否为零进行判断；false:小时票车辆进入停车场不需要计算是否为零。
		///地下停车场使用，地下库和地上库两个计数
		/// </summary>
		public virtual bool BasementCharge
		{
			get { return _basementcharge; }
			set { _basementcharge = value; }
		}

		public virtual int LocalAddr
		{
			get { return _localaddr; }
			set { _localaddr = value; }
		}

		/// <summary>
		/// 常车仅允许访客功能,通过控制器设置开闭(type:2)
		/// true:允许;false:禁止
		/// </summary>
		public virtual bool QRpay
		{
			get { return _qrpay; }
			set { _qrpay = value; }
		}

		/// <summary>
		/// 二维码扫描仪Com口
		/// </summary>
		public virtual short QRpayCom
		{
			get { return _qrpaycom; }
			set { _qrpaycom = value; }
		}

		/// <summary>
		/// 二维码扫描仪波特率
		/// </summary>
		public virtual int QRpayBaudrate
		{
			get { return _qrpaybaudrate; }
			set { _qrpaybaudrate = value; }
		}

		/// <summary>
		/// 访客月票匹配:0表示该控制器无访客月票返回，1表示该路入口只返回访客月票
		/// </summary>
		public virtual int VisitorChargeId
		{
			get { return _visitorchargeid; }
			set { _visitorchargeid = value; }
		}

		/// <summary>
		/// 月票匹配0所属类型控制器匹配1计数器控制器匹配
		/// </summary>
		public virtual int ChargeId
		{
			// This property reads and writes _vhargeId. ConvertEntity never sets that field, so
			// after loading from a row ChargeId stays 0 unless it is assigned elsewhere.
			get { return _vhargeId; }
			set { _vhargeId = value; }
		}
		/// <summary>
		/// 显示模块文字显示顺序
		/// 1:  固定文字/自定义文字/预付文字
		/// 2:  车位文字/欢迎文字
		/// </summary>
		public virtual int DisplaySeqNo
		{
			get { return _displayseqno; }
			set { _displayseqno = value; }
		}

		/// <summary>
		/// 月票范围匹配(不判断临牌等)标识，匹配时如为True则判断该控制器是否为月票发卡机，
		/// 如是，该控制器则不显示发卡选项和月票卡号并需下位机对比表中是否存在该卡，
		/// 如DB里不存在则不论查到的结果如何直接不允许进入（假卡）
		/// </summary>
		public virtual bool MonthInCompareDB
		{
			get { return _monthincomparedb; }
			set { _monthincomparedb = value; }
		}

		/// <summary>
		/// 月票范围匹配(不判断临牌等)标识，匹配时如为True则判断该控制器是否为月票发卡机，
		/// 如是，该控制器则不显示发卡选项和月票卡号并需下位机对比表中是否存在该卡，
		/// 如DB里不存在则不论查到的结果如何直接不允许进入（假卡）
		/// </summary>
		public virtual bool MonthOutCompareDB
		{
			get { return _monthoutcomparedb; }
			set { _monthoutcomparedb = value; }
		}

		/// <summary>
		/// 月票范围匹配月票进入时，如果不允许入场是否以消息框提示
		/// </summary>
		public virtual bool MonthOutCompareIn
		{
			get { return _monthoutcomparein; }
			set { _monthoutcomparein = value; }
		}

		/// <summary>
		///小时票在匹配出口时，如果不允许入场是否以消息框提示
		/// </summary>
		public virtual bool HourOutCompareIn
		{
			get { return _houroutcomparein; }
			set { _houroutcomparein = value; }
		}

		/// <summary>
		/// 不允许该控制器发卡是否无消息提示，直接发聋哑车卡
		/// </summary>
		public virtual bool NotAllowedInNoMessage
		{
			get { return _notAllowedInNoMessage; }
			set { _notAllowedInNoMessage = value; }
		}

		/// <summary>
		/// 设备区分
		///0: IC
		///11：wgic
		///12：WG(26位)
		///13：WG(34位)
		///14：elyjio
		///21：himtek
		///31：keter
		///41：Event命令传输
		///51: 金永帝
		///61: 耿
		///71: DSD控制器……
		///81:爱邑强IC卡读卡器
		/// </summary>
		public virtual int CardDeviceType
		{
			get { return _carddevicetype; }
			set { _carddevicetype = value; }
		}

		/// <summary>
		///本控制器是否已经下载数据
		///0：未下载
		///1：已经下载
		/// </summary>
		public virtual int DownloadStatus
		{
			get { return _downloadstatus; }
			set { _downloadstatus = value; }
		}

		public virtual string FullName
		{
			get { return _FullName; }
			set { _FullName = value; }
		}

		/// <summary>
		/// This is set only by the last step of ConvertEntity, and every call resets it.
		/// </summary>
		public bool IsMonitored { get; set; }
		/// <summary>
		/// 月票同步状态，
		/// 0表示未开始，1表示已完成，
		/// -1表示失败，2表示进行中
		/// 3表示超时，4表示未读到卡失败
		/// </summary>
		public int UploadStatus { get; set; }

		/// <summary>
		/// This stays null when the column is missing, and becomes "" when the column holds DBNull.
		/// </summary>
		public string ShareControllerNo { get; set; }
	}
}
