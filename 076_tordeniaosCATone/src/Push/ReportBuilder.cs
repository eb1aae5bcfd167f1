/*
 * Builds and sends a periodic report. The constructor picks a day, week or month builder, and Run
 * asks that builder for data, turns the data into a file, and hands an EmailPusher for that file
 * back to the builder to send.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.CATone.Push
{
    public class ReportBuilder
    {
        private readonly PushReportBuilder _pushReportBuilder;

        /// <summary>
        /// Any reportType other than Day, Week or Month leaves _pushReportBuilder null, and Run
        /// then throws a NullReferenceException on its first call.
        /// </summary>
        public ReportBuilder(ReportTypeEnum reportType,List<string> receiverAddres)
        {
            switch (reportType)
            {
                case ReportTypeEnum.Day:
                    _pushReportBuilder = new DayReportBuilder(receiverAddres);
                    break;
                case ReportTypeEnum.Week:
                    _pushReportBuilder = new WeekReportBuilder(receiverAddres);
                    break;
                case ReportTypeEnum.Month:
                    _pushReportBuilder = new MonthReportBuilder(receiverAddres);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The steps depend on each other in order: the file is built from the queried data, and
        /// the pusher is bound to the file path.
        /// </summary>
        public void Run()
        {
            // 1、查询数据
            ResResult resData = _pushReportBuilder.GetReportData();

            // 2、生成报表文件
            string reportFilePath = _pushReportBuilder.CreateReportFile(resData);

            // 3、推送报表文件
            EmailPusher emailPusher = new EmailPusher(reportFilePath);
            // The builder gets the pusher and calls it with its own recipients, so this method
            // does not see whether the push succeeded.
            _pushReportBuilder.PushReport(emailPusher);
        }
    }
}
