/*
 * Builds and encodes a parking charge-rule upload request sent over the message-queue client
 * package base. UploadParkingCostRuleReqPack holds a ParkingCostRuleReqData tree: request_data
 * carries a data list, and each entry holds lists of timed, overnight, weekly, holiday and product
 * rules. Callers fill the tree, often through the From methods on the rule models. When the base
 * class asks for the body, the tree is serialized to JSON, saved in ReqPackText, passed through
 * BJNetComm.encString_RC4_2 and returned as UTF-8 bytes. ToXml reads ReqPackText, so it shows
 * request content only after PackBody has run.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Tariff;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadParkingCostRuleReqPack : ClientReqPackageMq
    {
        public UploadParkingCostRuleReqPack()
        {
            // The request tree is created here, and its own constructors create every nested list,
            // so callers can add rules at once without null checks.
            ReqData = new ParkingCostRuleReqData();
        }

        public ParkingCostRuleReqData ReqData { get; set; }

        /// <summary>
        /// Set only by PackData and holds the JSON before encoding; it stays null until the body
        /// has been packed.
        /// </summary>
        public string ReqPackText { get; set; }

        /// <summary>
        /// Not used in packing; it only appears in the ToXml text, so the caller must set it.
        /// </summary>
        public string SendMsgId { get; set; }

        public override void SetBody(byte[] body)
        {

        }

        protected override byte[] PackBody()
        {
            return PackData(ReqData); ;
        }

        private byte[] PackData(ParkingCostRuleReqData model)
        {
            // Newtonsoft serializes public fields as well as properties, so ParkingCostRule.data,
            // a field, is still written out.
            string json = JsonConvert.SerializeObject(model);
            // TrimStart and TrimEnd drop every leading '[' and trailing ']', not just one. The
            // text here is a serialized object that opens with '{', so inner arrays such as data,
            // enclosed by the braces, are left alone.
            string result = json.TrimStart(new char[] { '[' }).TrimEnd(new char[] { ']' });
            // Stored before encoding so that the log line and ToXml show the readable JSON and not
            // the encoded string.
            ReqPackText = result;
            Logger.GetRoot().Debug(string.Format("发送计费规则上传请求报文-加密前内容:......[{0}]", ReqPackText));
            result = BJNetComm.encString_RC4_2(result);
            // The encoded string, not the JSON, becomes the body, encoded as UTF-8.
            return Encoding.UTF8.GetBytes(result);
        }

        public override string GetPackageName()
        {
            return "计费规则上传请求报文";
        }

        public override string ToXml()
        {
            // Builds plain labelled lines rather than XML, using GetPackageName as the header.
            string str = string.Empty;
            str += string.Format("{0}: \r\n", GetPackageName());
            str += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            str += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            // DateTime.Now is read when ToXml is called, so this time can differ from when the
            // body was packed.
            str += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return str;
        }
    }

    //公共参数
    public class BaseReqDataModel
    {
        /// <summary>
        /// 各业务类型不同业务的内容参考附录描述中的具体接口定义
        /// </summary>
        public string biz_type { get; set; }

        /// <summary>
        /// 集团ID(可为空)
        /// </summary>
        public string group_id { get; set; }

        /// <summary>
        /// 车场ID(必须上传)
        /// </summary>
        public int park_id { get; set; }

        /// <summary>
        /// 请求时间(必须上传)
        /// </summary>
        public string request_time { get; set; }

        /// <summary>
        /// MD5加密(用于鉴权)加密规则暂不给出(必须上传)
        /// </summary>
        public string request_key { get; set; }
    }

    //计费规则
    public class ParkingCostRuleReqData : BaseReqDataModel
    {
        public ParkingCostRuleReqData()
        {
            // Created here so that request_data serializes as an object and not as null.
            this.request_data = new ParkingCostRule();
        }

        /// <summary>
        /// 各业务类型不同业务的内容参考附录描述中的具体接口定义
        /// </summary>
        public ParkingCostRule request_data { get; set; }
    }

    /// <summary>
    /// 计费规则包
    /// </summary>
    public class ParkingCostRule
    {
        public ParkingCostRule()
        {
            // An empty list serializes as [] rather than null, so a request with no rules still
            // has a data array.
            this.data = new List<ParkingCostRuleModel>();
        }

        /// <summary>
        /// 命令号(必须上传)
        /// </summary>
        public string command_no { get; set; }

        /// <summary>
        /// 事件发生时间(必须上传)
        /// </summary>
        public string event_time { get; set; }

        /// <summary>
        /// 报文头序号(必须上传)
        /// </summary>
        public string serial_number { get; set; }

        /// <summary>
        /// 停车收费标准接口字段信息
        ///tem_rule 计时收费规则数组对象
        ///long_rule 包夜规则数组对象
        ///week_rule 周循环规则数组对象
        ///holiday_rule 节假日规则数组对象
        ///product 产品详情数组对象
        /// </summary>
        public List<ParkingCostRuleModel> data;
    }

    public class ParkingCostRuleModel
    {
        /// <summary>
        /// All five rule lists start empty. week_rule, holiday_rule and product stay empty unless a
        /// caller fills them, and they go out as [].
        /// </summary>
        public ParkingCostRuleModel()
        {
            this.tem_rule = new List<Tem_rule_Model>();
            this.long_rule = new List<Long_rule_Model>();
            this.week_rule = new List<Week_rule_Model>();
            this.holiday_rule = new List<Holiday_rule_Model>();
            this.product = new List<Product_Model>();
        }

        /// <summary>
        /// 计时收费规则数组对象
        /// </summary>
        public List<Tem_rule_Model> tem_rule { get; set; }

        /// <summary>
        /// 包夜规则数组对象
        /// </summary>
        public List<Long_rule_Model> long_rule { get; set; }

        /// <summary>
        /// 周循环规则数组对象
        /// </summary>
        public List<Week_rule_Model> week_rule { get; set; }

        /// <summary>
        /// 节假日规则数组对象
        /// </summary>
        public List<Holiday_rule_Model> holiday_rule { get; set; }

        /// <summary>
        /// 产品详情数组对象
        /// </summary>
        public List<Product_Model> product { get; set; }
    }

    /// <summary>
    /// 计时规则
    /// </summary>
    public class Tem_rule_Model
    {
        public Tem_rule_Model()
        {
            // Each new timed rule takes its park ID from the "system.parkID" config entry, not
            // from the tariff passed to From.
            this.car_park_id = Config.Get("system.parkID");
            this.free_minute_charge = "0";
            this.charge_type = "2";
            this.seg1 = "1";
            // The four preset segment ranges follow on from one another, 0-240, 240-480, 480-720
            // and 720-1440, each with unit1 to unit4 set to "60". The fifth segment is left blank.
            this.seg_time1 = "0-240";
            this.unit1 = "60";
            this.seg2 = "2";
            this.seg_time2 = "240-480";
            this.unit2 = "60";
            this.seg3 = "3";
            this.seg_time3 = "480-720";
            this.unit3 = "60";
            this.seg4 = "4";
            this.seg_time4 = "720-1440";
            this.unit4 = "60";
            this.seg5 = "";
            this.seg_time5 = "";
            this.unit5 = "";
            this.unit_price5 = "";
            this.max_price5 = "";
            // This default applies only while From is not called with a non-null model, because
            // From always overwrites max_day_price.
            this.max_day_price = "2000";
            this.full_charge = "0";
            // The chained assignment sets all six child rule IDs to "0".
            this.chid_rule_id5 = this.chid_rule_id4 = this.chid_rule_id3 = this.chid_rule_id2 = this.chid_rule_id1 = this.chid_rule_id = "0";
            this.act = "1";
            this.cq_by_days = "0";
            this.all_by_days = "0";
            this.merge_span_time = "0";
            this.tem_rule_description = "";
            this.effective_time = "0";
        }

        public string rule_id { get; set; }

        public string car_park_id { get; set; }

        public string charge_rule_name { get; set; }

        public string charge_type { get; set; }

        public string free_minutes { get; set; }

        public string free_minute_charge { get; set; }

        public string seg1 { get; set; }

        public string seg_time1 { get; set; }

        public string unit1 { get; set; }

        public string unit_price1 { get; set; }

        public string max_price1 { get; set; }

        public string seg2 { get; set; }

        public string seg_time2 { get; set; }

        public string unit2 { get; set; }

        public string unit_price2 { get; set; }

        public string max_price2 { get; set; }

        public string seg3 { get; set; }

        public string seg_time3 { get; set; }

        public string unit3 { get; set; }

        public string unit_price3 { get; set; }

        public string max_price3 { get; set; }

        public string seg4 { get; set; }

        public string seg_time4 { get; set; }

        public string unit4 { get; set; }

        public string unit_price4 { get; set; }

        public string max_price4 { get; set; }

        public string seg5 { get; set; }

        public string seg_time5 { get; set; }

        public string unit5 { get; set; }

        public string unit_price5 { get; set; }

        public string max_price5 { get; set; }

        public string max_day_price { get; set; }

        /// <summary>
        /// 0 上传完整收费，计算完整收费停车费时，不判是否有节假日（只判断当前时段是否包含节假日）
        /// 1 不上传完整收费，计算完整收费停车费时，先判断是否满足节假日
        /// </summary>
        public string full_charge { get; set; }

        public string chid_rule_id { get; set; }

        public string chid_rule_id1 { get; set; }

        public string chid_rule_id2 { get; set; }

        public string chid_rule_id3 { get; set; }

        public string chid_rule_id4 { get; set; }

        public string chid_rule_id5 { get; set; }

        public string cq_by_days { get; set; }

        public string all_by_days { get; set; }

        public string merge_span_time { get; set; }

        public string act { get; set; }

        public string tem_rule_description { get; set; }

        public string effective_time { get; set; }

        /// <summary>
        /// Copies one tariff into the rule and multiplies each amount by unit. Example: MaxCharge
        /// "20", ChargeStr "5|3|2" and unit 100 give max_day_price "2000", segment prices "500",
        /// "300" and "200", and an empty fourth price.
        /// </summary>
        public void From(PELRIRIOTariffTemModel model, int unit = 1)
        {
            // A null model leaves every constructor default in place, and the unit_price and
            // max_price fields stay null.
            if (model == null) return;
            rule_id = model.TariffID;
            charge_rule_name = model.CarTypeName;
            free_minutes = model.FreeLeaveMinute;
            max_day_price = (Convert.ToInt32(model.MaxCharge) * unit).ToString();
            // Split always returns at least one entry. An empty ChargeStr gives one empty string,
            // which Convert.ToInt32 rejects with a FormatException, so the first segment is always
            // parsed.
            List<string> models = new List<string>(model.ChargeStr.Split('|'));
            if (models == null || models.Count == 0)
                return;
            // Each segment's unit price and cap get the same scaled value. Entries after the
            // fourth are ignored, so the fifth segment keeps its blank defaults.
            unit_price1 = max_price1 = (Convert.ToInt32(models[0]) * unit).ToString();
            // When ChargeStr has fewer than four entries, the missing segments get "" rather than
            // null.
            unit_price2 = max_price2 = (models.Count > 1 ? (Convert.ToInt32(models[1]) * unit).ToString() : "");
            unit_price3 = max_price3 = (models.Count > 2 ? (Convert.ToInt32(models[2]) * unit).ToString() : "");
            unit_price4 = max_price4 = (models.Count > 3 ? (Convert.ToInt32(models[3]) * unit).ToString() : "");
        }
    }

    /// <summary>
    /// 包夜规则
    /// </summary>
    public class Long_rule_Model
    {
        public Long_rule_Model()
        {
            // Like the timed rule, the park ID comes from config. days, charge_type and the
            // rule-type fields get fixed defaults that From never changes.
            this.car_park_id = Config.Get("system.parkID");
            this.days = "0";
            this.chid_rule_id = "0";
            this.charge_type = "1";
            this.charge_rule_type = "2";
            this.charge_user_type = "1";
            this.effective_time = "0";
            this.act = "1";
        }

        /// <summary>
        /// 计费标准ID
        /// </summary>
        public string rule_id { get; set; }

        /// <summary>
        /// 停车场ID
        /// </summary>
        public string car_park_id { get; set; }

        /// <summary>
        /// 计费名称
        /// </summary>
        public string charge_rule_name { get; set; }

        /// <summary>
        /// 计费天数
        /// </summary>
        public string days { get; set; }

        /// <summary>
        /// 计费金额
        /// </summary>
        public string amount { get; set; }

        /// <summary>
        /// 子规则ID
        /// </summary>
        public string chid_rule_id { get; set; }

        /// <summary>
        /// 计费类型(1每日计费，2仅计算一次)
        /// </summary>
        public string charge_type { get; set; }
        /// <summary>
        /// 临时卡需要收费金额
        /// </summary>
        public string temp_charge_id { get; set; }

        /// <summary>
        /// 固定周期收取 0表示计算周期 1表示固定周期
        /// </summary>
        public string is_fixed { get; set; }
        /// <summary>
        /// 计费规则状态(默认1，1计费规则启用，0计费规则未启用)
        /// </summary>
        public string act { get; set; }

        /// <summary>
        /// 计费规则类型,2
        /// </summary>
        public string charge_rule_type { get; set; }

        /// <summary>
        /// 计费用户类型,1
        /// </summary>
        public string charge_user_type { get; set; }

        public string long_rule_description { get; set; }

        public string effective_time { get; set; }

        /// <summary>
        /// Sets only the ID, name, scaled amount and temp_charge_id. is_fixed and
        /// long_rule_description stay null unless the caller sets them. For example, Charge "15"
        /// with unit 100 gives amount "1500".
        /// </summary>
        public void From(PELRIRIOTariffLongModel model, int unit = 1)
        {
            if (model == null) return;
            rule_id = model.TariffID;
            charge_rule_name = model.TariffName;
            // Convert.ToInt32 throws on a non-numeric Charge, so a bad tariff stops the conversion
            // part-way, leaving the rule ID and name already set.
            amount = (Convert.ToInt32(model.Charge) * unit).ToString();
            temp_charge_id = model.TempChargeID;
        }
    }

    /// <summary>
    /// 周循环
    /// </summary>
    public class Week_rule_Model
    {
        /// <summary>
        /// This type has no constructor, so every field serializes as null until a caller assigns
        /// it.
        /// </summary>
        public string week_rule_id { get; set; }

        public string week_rule_name { get; set; }

        public string start_and_end_time { get; set; }

        public string monday_rule_id { get; set; }

        public string tuesday_rule_id { get; set; }

        public string wednesday_rule_id { get; set; }

        public string thursday_rule_id { get; set; }

        public string friday_rule_id { get; set; }

        public string saturday_rule_id { get; set; }

        public string sunday_rule_id { get; set; }

        public string uprecord_id { get; set; }

        public string act { get; set; }

        public string event_time { get; set; }

        public string week_rule_description { get; set; }

        public string effective_time { get; set; }
    }
}
