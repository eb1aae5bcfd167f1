/// <summary>
/// Request operations numbered from DevLogin = 0, with each member taking the next integer, so
/// UpdateTime is 26; inserting a member shifts every later value.
/// </summary>
enum SDKReqOperation
{
    DevLogin = 0,
    DevConnect,
    GetVideoPort,
    ModifyAlias,
    ScannedList,
    GetClientID4Playback,
    GetClientID4Download,
    SearchVideo4Playback,
    SearchVideo4Download,
    PresetList,
    GoToPreset,
    DeletePreset,
    AddPreset,
    ClearPreset,
    EditPreset,
    GetVideoInfo,
    SetVideoInfo,
    TimingReboot,
    RecordPlan,
    RecordPlanAdvance,
    DownloadProgress,
    IPCVideoRecovery,
    IPCMotorMove,
    IPCLenMask,
    SearchVideo4EditDownload,
    ModifyIP,
    UpdateTime
}
