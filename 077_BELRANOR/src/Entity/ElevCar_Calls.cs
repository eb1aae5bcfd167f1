/*
 * Records one elevator call made by card, ID card or licence plate: the caller, the source and
 * target floors, direction, how the call was cleared, status, and send and reply times.
 * ConvertToHistory copies a call into a new ElevCar_CallsHistory by matching property names. The
 * other methods turn the integer codes into Chinese display text. GetCallStatusName depends on
 * GetCallStatuItems keeping each entry at the list position equal to its code.
 */
using System;
using System.Collections.Generic;
using BELRANOR.Dto;

namespace BELRANOR.Entity
{
    /// <summary>
    /// 实实呼梯
    /// </summary>
    [Serializable]
    public class ElevCar_Calls:Entity
    {
        /// <summary>
        /// 卡片本地编号
        /// </summary>
        public uint CardInId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 卡片类别
        /// </summary>
        public int CardMaterial { get; set; }
        /// <summary>
        /// 访客身份证号码
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 停车牌号
        /// </summary>
        public string LicensePlate { get; set; }
        /// <summary>
        /// 呼梯时间
        /// </summary>
        public DateTime CallsDateTime { get; set; }
        /// <summary>
        /// 工作站识别类型
        /// </summary>
        public int RecordType { get; set; }
        /// <summary>
        /// 读卡器编号
        /// </summary>
        public string ReadNo { get; set; }
        /// <summary>
        /// 所属小区
        /// </summary>
        public int? VillageId { get; set; }
        /// <summary>
        /// 所属单元
        /// </summary>
        public int? BuildId { get; set; }
        /// <summary>
        /// 目标层
        /// </summary>
        public int ObjFloor { get; set; }
        /// <summary>
        /// 起始层
        /// </summary>
        public int SrcFloor { get; set; }
        /// <summary>
        /// 「上行/下行」标志
        /// </summary>
        public int UpDownFlag { get; set; }
        /// <summary>
        /// 「正常/插队/超时」消号标志
        /// </summary>
        public int FinishFLag { get; set; }
        /// <summary>
        /// 呼梯状态
        /// </summary>
        public int CallStatus { get; set; }
        /// <summary>
        /// 电梯编号
        /// </summary>
        public int? ElevNo { get; set; }

        /// <summary>
        /// 发送指令时间
        /// </summary>
        public DateTime? SendTime { get; set; }
        /// <summary>
        /// 接收指令时间
        /// </summary>
        public DateTime? ReplyTime { get; set; }

        /// <summary>
        /// Builds an unsaved history row. Every property except AutoId (name compared
        /// case-insensitively) is copied to the history property with the same name.
        /// </summary>
        public ElevCar_CallsHistory ConvertToHistory()
        {
            var item = new ElevCar_CallsHistory();
            // Marks the new row as Added, the entity state for a record that is waiting to be
            // inserted.
            item.EState = System.Data.EntityState.Added;
            // The call's key travels as CallId because the loop below skips AutoId, which leaves
            // the history row's own key untouched.
            item.CallId = AutoId;
            // Stamped with the local time of conversion, not with CallsDateTime.
            item.CreateTime = DateTime.Now;
            // GetType() gives the runtime type, so a View_ElevCar_Calls instance also offers its
            // extra properties such as BaseFloor. Names the history type lacks make pt null and
            // are skipped.
            var pros = GetType().GetProperties();
            foreach (var p in pros)
            {
                if (p.Name.ToLower() != "autoid")
                {
                    var val = p.GetValue(this, null);
                    var pt = item.GetType().GetProperty(p.Name);
                    if (pt != null)
                        pt.SetValue(item, val, null);
                }
            }

            return item;
        }

        public string GetUpDownName()
        {
            // Only 0 counts as up. Every other value, including unexpected ones, is shown as down.
            if (this.UpDownFlag == 0)
                return "上楼";
            else
                return "下楼";
        }

        public string GetFinishName()
        {
            // Codes 1 to 3 map to normal, queue-jump and timeout clearing. 0 or any other value
            // falls to the unknown text.
            switch (FinishFLag)
            {
                case 1:
                    return "正常消号";

                case 2:
                    return "插队消号";

                case 3:
                    return "超时消号";


                default:
                    return "未知";

            }
        }

        public string GetCallStatusName()
        {
            var list = GetCallStatuItems();
            // Looks the text up by index, not by matching codes. For example, CallStatus 3 gives
            // the fourth entry. A value below 0 or above 9 throws ArgumentOutOfRangeException.
            return list[CallStatus].ItemName;
        }

        /// <summary>
        /// Builds a new list on every call, with ten entries in order 0 to 9. Inserting or skipping
        /// a code would shift the index lookup in GetCallStatusName.
        /// </summary>
        public static List<ItemDto> GetCallStatuItems()
        {
            var result = new List<ItemDto>()
            {
                new ItemDto(0,"等待中"),
                new ItemDto(1,"指令已发送"),
                new ItemDto(2,"准备中"),
                new ItemDto(3,"上行中"),
                new ItemDto(4,"下行中"),
                new ItemDto(5,"已出梯"),
                
                new ItemDto(6,"确认请求"),
                new ItemDto(7,"请求的派梯"),

                new ItemDto(8,"确认登记"),
                new ItemDto(9,"登记的派梯"),
            };
            return result;
        }

    }
}
