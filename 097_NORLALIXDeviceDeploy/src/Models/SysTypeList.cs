namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    /// <summary>
    /// Display names of the gate controller's day numbers: 0 to 6 are Sunday to Saturday, 7 the holiday day.
    /// </summary>
    public static class SysTypeList
    {
        private static readonly string[] WeekNoNames = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "节假日" };

        public static string GetWeekNoName(int weekNo)
        {
            return weekNo >= 0 && weekNo < WeekNoNames.Length ? WeekNoNames[weekNo] : weekNo.ToString();
        }
    }
}
