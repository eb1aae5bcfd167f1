/*
 * Builds event records for an event service from access-control records, gate records and
 * face-comparison records, serialized with camel-case member names. The From overloads for door
 * records compare the current and the previous open mode: each mode is mapped to an alarm code, no
 * event is produced when the two codes match, and when the current mode maps to -1 a restore code
 * chosen from both modes is sent instead. The Acss and Gate helper pairs apply this logic to two
 * different open-mode enumerations. The VIO overload maps a face-comparison result straight to
 * code 5 or 6. Every record built here gets EventSystem 3.
 */
using tordenia.os.Acss.Card;
using tordenia.os.Gate.Card;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RalraVia.Alarm
{
    /// <summary>
    /// Every field is emitted even when it holds its default, because EmitDefaultValue is true;
    /// Channel is never assigned by the From methods here, so it serializes as 0 unless a caller
    /// sets it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AlarmAddEventData
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        [DataMember(Name ="deviceId", IsRequired = false, EmitDefaultValue = true)]
        public string DeviceId;

        /// <summary>
        /// 通道
        /// </summary>
        [DataMember(Name = "channel", IsRequired = false, EmitDefaultValue = true)]
        public int Channel;

        /// <summary>
        /// 来源
        /// </summary>
        [DataMember(Name = "eventSystem", IsRequired = false, EmitDefaultValue = true)]
        public int EventSystem;

        /// <summary>
        /// 事件发送时间
        /// </summary>
        [DataMember(Name = "triggerTime", IsRequired = false, EmitDefaultValue = true)]
        public string TriggerTime;

        /// <summary>
        /// 事件编码
        /// </summary>
        [DataMember(Name = "eventCode", IsRequired = false, EmitDefaultValue = true)]
        public int EventCode;

        /// <summary>
        /// 备注信息
        /// </summary>
        [DataMember(Name = "note", IsRequired = false, EmitDefaultValue = true)]
        public string Note;

        /// <summary>
        /// All fields start at their defaults; the static From factories fill in the device, time,
        /// system, note and event code.
        /// </summary>
        public AlarmAddEventData()
        {            
        }

        /// <summary>
        /// 转换出门的事件
        /// </summary>
        /// <param name="openMode"></param>
        /// <returns></returns>
        public static int ConvertToAcssEventAlarmCode(int openMode)
        {
            // The result is 12, 3, 20, 5 or -1. The value -1 marks modes treated as carrying no
            // alarm of their own, namely the normal open and the anti-passback, time-zone and
            // check-failure refusals; From replaces it with a restore code. For example InputAlarm
            // gives 20 and InvalidCard gives 12.
            int eventCodeValue = -1;
            switch (openMode)
            {
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_InvalidCard:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_CardDisable:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_NotInZone:
                    eventCodeValue = 12;
                    break;

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_SNAntiPassback:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_AntiPassback:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_IllegalTimeZone:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Gather:

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_VisitorCardInHand:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_InvalidCab:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_CheckCardFail:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_LocalMoreCheck:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_RemoteMoreCheck:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_VisitorMoreCheck:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_UnKnownMoreCheck:
                    eventCodeValue = -1;
                    break;

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Software_Open:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open_Always:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open_VisitorMode:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open_FireAlarm:
                // The literal 13 is grouped with the door-open modes and also gives 3.
                case 13:
                    eventCodeValue = 3;
                    break;

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_InputAlarm:
                    eventCodeValue = 20;
                    break;

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Normal:
                    eventCodeValue = -1;
                    break;

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_AcDisabled:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Alarm_TamperSW:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_BreakAcDoor:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Bat_FLow:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_ElectricLock:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_IllegalForce:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_IllegalLogic:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_LockAlwaysOpen:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_LockAlwaysOpenClose:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_LockCheckSelf:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_LockFail:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_SubScript:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_CardKeyIDErr:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_CardExists:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_VisitorFull:

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_UnKnown:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Biometric_ID_Comparator_Fail:
                    eventCodeValue = 5;
                    break;

                // Any mode not listed falls here and gives 5, the same code as the explicit group
                // above, so that group only names the modes expected to produce 5.
                default:
                    eventCodeValue = 5;
                    break;
            }

            return eventCodeValue;
        }

        /// <summary>
        /// 恢复到之前公卡正常状态下的值
        /// </summary>
        /// <param name="openMode">开门正确事件</param>
        /// <param name="oldOpenMode">开门前的状态</param>
        /// <returns></returns>
        public static int GetAcssEventNormalCode(int openMode, int oldOpenMode)
        {
            // The outer cases are exactly the modes that ConvertToAcssEventAlarmCode maps to -1,
            // so when From calls this it never gets -1 back; any other openMode returns -1.
            int eventCodeValue = -1;
            switch(openMode)
            {
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_SNAntiPassback:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_AntiPassback:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_IllegalTimeZone:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Gather:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_VisitorCardInHand:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_InvalidCab:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_CheckCardFail:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_LocalMoreCheck:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_RemoteMoreCheck:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_VisitorMoreCheck:
                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_UnKnownMoreCheck:
                    // For a refusal or failed check, the restore code depends on which alarm the
                    // previous mode raised: a previous InvalidCard, CardDisable or NotInZone (12)
                    // gives 13, a previous door open (3) gives 4, a previous InputAlarm (20) gives
                    // 21, and anything else gives 6.
                    switch(oldOpenMode)
                    {
                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_InvalidCard:
                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_CardDisable:
                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_NotInZone:
                            eventCodeValue = 13;  // 用户取消报警
                            break;

                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open:
                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Software_Open:
                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open_Always:
                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open_VisitorMode:
                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Door_Button_Open_FireAlarm:
                        case 13:
                            eventCodeValue = 4;  // 外设正常
                            break;

                        case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_InputAlarm:
                            eventCodeValue = 21; // 报警取消
                            break;

                        default:
                            eventCodeValue = 6; // 其它事件恢复编码
                            break;
                    }                    
                    break;

                case (int)TAcssIOOpenTypeEnum.AcssIOOpenType_Normal:
                    // A normal mode restores to 4 whatever the previous mode was.
                    eventCodeValue = 4;  // 外设正常状态
                    break;

            }
            return eventCodeValue;
        }

        /// <summary>
        /// 转换公卡记录对象为省局事件对象
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static AlarmAddEventData From(IORecordModel model)
        {
            // No event when the model is missing, has no current mode text, or the mode text is
            // unchanged; this check compares the OpenMode strings, while the codes below are taken
            // from the numeric OpenModeID and OldOpenModeID.
            if(model == null || string.IsNullOrEmpty(model.OpenMode) || model.OpenMode.Equals(model.OldOpenMode))
            {
                // 没有事件发生，不记录
                return null;
            }

            var result = new AlarmAddEventData();
            result.DeviceId = model.MonDeviceNo;
            // Trigger time is formatted to the second, with no time-zone information.
            result.TriggerTime = model.CollectTime.ToString("yyyy-MM-dd HH:mm:ss");
            result.EventSystem = 3; // 标识门禁系统
            // Note carries the current mode text unchanged.
            result.Note = model.OpenMode;

            // 转换出门的事件
            var oldEventCode = ConvertToAcssEventAlarmCode(model.OpenModeID);
            // Stays -1 when there is no previous mode text, so a first record whose current mode
            // maps to -1 produces no event.
            var oldOpenEventCode = -1;
            if (!string.IsNullOrEmpty(model.OldOpenMode))
            {
                // 原始的开门状态可能是空值
                oldOpenEventCode = ConvertToAcssEventAlarmCode(model.OldOpenModeID);
            }

            // 新旧状态事件Code一样，则不做任何处理
            if(oldEventCode == oldOpenEventCode)
            {
                // Equal codes mean the alarm state did not change: AntiPassback after
                // IllegalTimeZone gives -1 twice, and InvalidCard after CardDisable gives 12
                // twice, so both return null even though the mode text changed.
                return null;
            }

            // 事件服务平台更期望的是报警和报警恢复

            if (oldEventCode == -1)
            {
                // Traced example: current Normal (-1) after previous InvalidCard (12) differ, so
                // the restore lookup gives 4; current AntiPassback after previous InputAlarm gives
                // 21.
                var restoreValue = GetAcssEventNormalCode(model.OpenModeID, model.OldOpenModeID);
                result.EventCode = restoreValue;
            }
            else
            {
                // Otherwise the current mode is itself an alarm (3, 5, 12 or 20) and that code is
                // sent, so InputAlarm after Normal gives 20 and a door-button open after
                // InvalidCard gives 3.
                result.EventCode = oldEventCode;
            }

            return result;
        }

        /// <summary>
        /// VIO上报公卡比对记录
        /// </summary>
        public static AlarmAddEventData From(VIORecordModel model)
        {
            // Only a missing model is rejected; unlike the door overloads there is no comparison
            // with a previous state, so every face-comparison record produces an event.
            if(model == null)
            {
                return null;
            }

            var result = new AlarmAddEventData();
            result.DeviceId = model.ControllerNo;
            result.TriggerTime = model.IOTime.ToString("yyyy-MM-dd HH:mm:ss");
            result.EventSystem = 3; // 标识门禁系统
            // FaceContrast_Fail and any unrecognised value both give code 5, only FaceContrast_OK
            // gives 6, and Note records which of the three cases applied.
            switch(model.FaceContrast)
            {
                case (int)TVIOFaceContrastModeEnum.AcssIOOpenType_FaceContrast_Fail:
                    result.EventCode = 5;
                    result.Note = "未比中";
                    break;

                case (int)TVIOFaceContrastModeEnum.AcssIOOpenType_FaceContrast_OK:
                    result.EventCode = 6;
                    result.Note = "比中";
                    break;

                default:
                    result.EventCode = 5;
                    result.Note = "未知";
                    break;

            }

            return result;
        }

        /// <summary>
        /// 转换出门的事件
        /// </summary>
        /// <param name="openMode"></param>
        /// <returns></returns>
        public static int ConvertToGateEventAlarmCode(int openMode)
        {
            // Gate counterpart of ConvertToAcssEventAlarmCode over EnumIOOpenType: InvalidCard
            // gives 12, the listed refusals give -1, door, remote, constant and fire opens give 3,
            // InputAlarm gives 20, and OpenOvertime and every unlisted mode give 5. Unlike the
            // Acss mapping, no Normal case returns -1 here.
            int eventCodeValue = -1;
            switch (openMode)
            {
                case (int)EnumIOOpenType.InvalidCard:
                    eventCodeValue = 12;
                    break;

                case (int)EnumIOOpenType.SNAntiPassback:
                case (int)EnumIOOpenType.AntiPassback:
                case (int)EnumIOOpenType.IllegalTimeZone:
                case (int)EnumIOOpenType.GroupAntiPassback:
                case (int)EnumIOOpenType.NoPermission:
                case (int)EnumIOOpenType.LockCheckSelf:
                case (int)EnumIOOpenType.IntelligentLockFail:
                case (int)EnumIOOpenType.ExpireCard:
                case (int)EnumIOOpenType.CardKeyIDErr:// 门禁机密钥认证失败
                case (int)EnumIOOpenType.VisitorOverTime:
                case (int)EnumIOOpenType.VisitorSwipeCard:
                    eventCodeValue = -1;
                    break;

                case (int)EnumIOOpenType.DoorButtonOpen:
                case (int)EnumIOOpenType.RemoteOpen:
                case (int)EnumIOOpenType.ConstantOpenByButton:
                case (int)EnumIOOpenType.ConstantOpenByCard:
                case (int)EnumIOOpenType.FireOpen:
                    eventCodeValue = 3;
                    break;

                case (int)EnumIOOpenType.InputAlarm:
                    eventCodeValue = 20;
                    break;

                case (int)EnumIOOpenType.OpenOvertime:
                    eventCodeValue = 5;
                    break;

                default:
                    eventCodeValue = 5;
                    break;
            }

            return eventCodeValue;
        }

        /// <summary>
        /// 恢复到之前公卡正常状态下的值
        /// </summary>
        /// <param name="openMode">开门正确事件</param>
        /// <param name="oldOpenMode">开门前的状态</param>
        /// <returns></returns>
        public static int GetGateEventNormalCode(int openMode, int oldOpenMode)
        {
            // Its outer cases are exactly the modes ConvertToGateEventAlarmCode maps to -1, so
            // From always gets a restore code back; there is no Normal case, so any other openMode
            // returns -1.
            int eventCodeValue = -1;
            switch (openMode)
            {
                case (int)EnumIOOpenType.SNAntiPassback:
                case (int)EnumIOOpenType.AntiPassback:
                case (int)EnumIOOpenType.IllegalTimeZone:
                case (int)EnumIOOpenType.GroupAntiPassback:
                case (int)EnumIOOpenType.NoPermission:
                case (int)EnumIOOpenType.LockCheckSelf:
                case (int)EnumIOOpenType.IntelligentLockFail:
                case (int)EnumIOOpenType.ExpireCard:
                case (int)EnumIOOpenType.CardKeyIDErr:// 门禁机密钥认证失败
                case (int)EnumIOOpenType.VisitorOverTime:
                case (int)EnumIOOpenType.VisitorSwipeCard:
                    // For a refusal, a previous InvalidCard gives 13, a previous door, remote,
                    // constant or fire open gives 4, a previous InputAlarm gives 21, and any other
                    // previous mode gives 6.
                    switch (oldOpenMode)
                    {
                        case (int)EnumIOOpenType.InvalidCard:
                            eventCodeValue = 13;  // 用户取消报警
                            break;

                        case (int)EnumIOOpenType.DoorButtonOpen:
                        case (int)EnumIOOpenType.RemoteOpen:
                        case (int)EnumIOOpenType.ConstantOpenByButton:
                        case (int)EnumIOOpenType.ConstantOpenByCard:
                        case (int)EnumIOOpenType.FireOpen:
                            eventCodeValue = 4;  // 外设正常
                            break;

                        case (int)EnumIOOpenType.InputAlarm:
                            eventCodeValue = 21; // 报警取消
                            break;

                        default:
                            eventCodeValue = 6; // 其它事件恢复编码
                            break;
                    }
                    break;

            }
            return eventCodeValue;
        }

        /// <summary>
        /// 转换公卡记录对象为省局事件对象
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static AlarmAddEventData From(GateIORecordModel model)
        {
            // Unlike the access-control overload, emptiness is checked on OpenModeName while an
            // unchanged state is detected on the numeric OpenMode values.
            if (model == null || string.IsNullOrEmpty(model.OpenModeName) || model.OpenMode.Equals(model.OldOpenMode))
            {
                // 没有事件发生，不记录
                return null;
            }

            var result = new AlarmAddEventData();
            result.DeviceId = model.MonDeviceNo;
            // IODateTime is formatted to the second, in the same pattern as the access-control
            // overload.
            result.TriggerTime = model.IODateTime.ToString("yyyy-MM-dd HH:mm:ss");
            result.EventSystem = 3; // 标识门禁系统
            result.Note = model.OpenModeName;

            // 转换出门的事件
            var oldEventCode = ConvertToGateEventAlarmCode(model.OpenMode);
            var oldOpenEventCode = -1;
            // The previous mode counts only when its name is non-empty; otherwise oldOpenEventCode
            // stays -1.
            if (!string.IsNullOrEmpty(model.OldOpenModeName))
            {
                // 原始的开门状态可能是空值
                oldOpenEventCode = ConvertToGateEventAlarmCode(model.OldOpenMode);
            }

            // 新旧状态事件Code一样，则不做任何处理
            if (oldEventCode == oldOpenEventCode)
            {
                // Equal codes, such as ExpireCard after NoPermission (both -1) or OpenOvertime
                // after an unlisted mode (both 5), produce no event.
                return null;
            }

            // 事件服务平台更期望的是报警和报警恢复

            if (oldEventCode == -1)
            {
                // Reached only when the current gate mode is one of the refusals: ExpireCard after
                // InputAlarm gives 21, after FireOpen gives 4, and after OpenOvertime gives 6.
                var restoreValue = GetGateEventNormalCode(model.OpenMode, model.OldOpenMode);
                result.EventCode = restoreValue;
            }
            else
            {
                // The current mode's own alarm code is sent, so InputAlarm after ExpireCard gives
                // 20.
                result.EventCode = oldEventCode;
            }

            return result;
        }
    }
}
