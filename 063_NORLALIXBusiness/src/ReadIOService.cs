/*
 * Collects offline passage and event records from each device and reports them as HTML table
 * fragments. For each device, Read asks for the record total and stops for that device on failure
 * or a total of zero. It caps the count unless reading all, then fetches records in batches of up
 * to ten through CollectOfflineIORecord. DoCollectCardResults turns each batch into table rows,
 * and each batch goes out through ProgressChanged with the batch result as sender, so a handler
 * must join one device's fragments to get a whole table. rowNo runs across a device's batches, and
 * a handler setting Cancel stops the whole read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NORLALIX.DeviceDeploy.Models;
using NORLALIX.Entity;
using NORLALIX.BLL;
using TordeNia.CardSystem.Role.Entity;
using NORLALIX.Packages;
using TordeNia.Common.Localization;
using TordeNia.CardSystem.Function;

namespace NORLALIX.Business
{
    public class ReadIOService : IReadService, ITranslate
    {
        public event EventHandler<ReadProgressEventArgs> ProgressChanged;

        protected int _progress;
        /// <summary>
        /// Only OperID is used, and it is passed with every collect call.
        /// </summary>
        protected TordeNia.CardSystem.Role.Entity.Pub_Operator _pageMember;
        protected ITranslate _translate;
        /// <summary>
        /// Code-to-text pairs for the card-type and pass-mode columns. A code with no pair gives a
        /// default entry whose null Value prints as an empty cell.
        /// </summary>
        private IEnumerable<KeyValuePair<int, string>> _cardMaterials;
        private IEnumerable<KeyValuePair<int, string>> _gateIOModes;
        protected List<ControllerDevice> _devices = new List<ControllerDevice>();
        /// <summary>
        /// When false, at most _specReadNum records are read per device.
        /// </summary>
        protected bool _readAll = false;
        protected int _specReadNum = 0;

        public ReadIOService(
            TordeNia.CardSystem.Role.Entity.Pub_Operator pageMember,
            List<ControllerDevice> devices, 
            bool readAll,
            int specReadNum,
            IEnumerable<KeyValuePair<int, string>> cardMaterials,
            IEnumerable<KeyValuePair<int, string>> gateIOModes,
            ITranslate translate)
        {
            _pageMember = pageMember;
            _cardMaterials = cardMaterials;
            _gateIOModes = gateIOModes;
            _devices = devices;
            _readAll = readAll;
            _specReadNum = specReadNum;
            _translate = translate;
        }

        public string T(string text)
        {
            if (_translate == null)
            {
                return text;
            }
            return _translate.T(text);
        }

        public virtual void Read()
        {
            foreach (ControllerDevice item in _devices)
            {
                string msg = null;
                // The separator and the table header go only into the first batch message. The
                // failure and no-record paths report their own text and drop this string.
                msg += "------------------------------------------------------<br/>";
                if (item == null)
                {
                    ReadProgressEventArgs ar = new ReadProgressEventArgs()
                    {
                        Message = T("对象为空") + "<br/>",
                        ProgressPercentage = 100,
                        Success = false
                    };
                    OnProgressChanged(null, ar);
                    continue;
                }
                var result = item.ReadOfflineIORecordTotal();
                // A missing result or a nonzero Status ends work on this device. The report has a
                // null sender, as in the zero-total case.
                if (result == null || result.Status != 0)
                {
                    ReadProgressEventArgs ar = new ReadProgressEventArgs()
                    {
                        Message = string.Format(T("{0}通道控制机读取记录数失败!"), item.Address) + "<br/>",
                        ProgressPercentage = 100,
                        Success = false
                    };
                    OnProgressChanged(null, ar);
                    continue;
                }
                if (result.Total == 0)
                {
                    ReadProgressEventArgs ar = new ReadProgressEventArgs()
                    {
                        Message = string.Format(T("{0}通道控制机暂无脱机记录"), item.Address) + "<br/>",
                        ProgressPercentage = 100,
                        Success = false
                    };
                    OnProgressChanged(null, ar);
                    continue;
                }
                msg += string.Format(T("{0}通道控制机卡数据采集如下(总记录数:{1})") + ":", item.Address, result.Total);
                msg += "<table border=\"1\" style=\"font: 12; width:560px;border-collapse:collapse;\"><tr>";
                msg += "<td style='text-align:center;width:40px;'>" + T("序号") + "</td>";
                msg += "<td style='text-align:center;width:120px;'>" + T("卡编号") + "</td>";
                msg += "<td style='text-align:center;width:60px;'>" + T("卡类型") + "</td>";
                msg += "<td style='text-align:center;width:120px;'>" + T("通行类型") + "</td>";
                msg += "<td style='text-align:center;width:120px;'>" + T("进出时间") + "</td>";
                msg += "<td style='text-align:center;'>" + T("采集结果") + "</td>";
                msg += "</tr>";
                int descReadNumOne = 10;
                int rowNo = 0;
                int totalReadNum = (int)result.Total;
                // For example, a total of 37 with a _specReadNum of 25 reads 25 records. A
                // _specReadNum of zero or less leaves no batch, so not even the header is reported
                // for that device.
                if (!_readAll)
                {
                    if (_specReadNum < totalReadNum)
                    {
                        totalReadNum = _specReadNum;
                    }
                }
                // The batch count rounds up: 25 records give 2 full batches plus 5, so there are 3
                // batches of 10, 10 and 5.
                int mod = totalReadNum % descReadNumOne;
                int descReadNum = totalReadNum / descReadNumOne;
                if (mod > 0)
                {
                    descReadNum++;
                }
                for (int i = 1; i <= descReadNum; i++)
                {
                    // rowNo counts details actually returned. If a batch returns fewer than asked,
                    // the next one asks for more, still capped at ten, while the number of batches
                    // stays fixed.
                    int remainingReadNum = totalReadNum - rowNo;
                    int curReadNum = remainingReadNum > descReadNumOne ? descReadNumOne : remainingReadNum;
                    var downloadResults = item.CollectOfflineIORecord(_pageMember.OperID, curReadNum);
                    msg += DoCollectCardResults(downloadResults, ref rowNo);
                    // The table opened in the first batch is closed only in the last one.
                    if (i == descReadNum)
                    {
                        msg += "</table>";
                    }
                    // Progress counts batches, so batch 2 of 3 reports 66.
                    _progress = (int)((float)i / (float)descReadNum * 100);
                    ReadProgressEventArgs args = new ReadProgressEventArgs()
                    {
                        Message = msg,
                        ProgressPercentage = _progress,
                        Success = true
                    };
                    OnProgressChanged(downloadResults, args);
                    if (args.Cancel) return;
                    // Clearing msg makes each later event carry only its own rows.
                    msg = null;
                }
            }
        }
        /// <summary>
        /// The sender is the batch result, or null for per-device failures.
        /// </summary>
        private void OnProgressChanged(DeviceReadResult downloadResults, ReadProgressEventArgs args)
        {
            if (this.ProgressChanged != null)
            {
                ProgressChanged(downloadResults, args);
            }
        }
        /// <summary>
        /// A failed or empty batch adds one red row spanning all six columns before the details are
        /// walked. rowNo is passed by reference so that numbering continues in Read's next batch.
        /// </summary>
        private string DoCollectCardResults(DeviceReadResult downloadResults, ref int rowNo)
        {
            string msg = null;
            if (!downloadResults.Status)
            {
                msg += "<tr>";
                msg += "<td colspan='6'>" + AddRed(downloadResults.Message) + "</td>";
                msg += "</tr>";
            }
            else if (downloadResults.Details.Count == 0)
            {
                msg += "<tr>";
                msg += "<td colspan='6'>" + AddRed(T("脱机记录已读取完成")) + "</td>";
                msg += "</tr>";
            }
            // Every detail increments rowNo, including error rows, so numbering counts attempts.
            foreach (DeviceReadResult detail in downloadResults.Details)
            {
                rowNo++;
                // A failed detail with no record becomes one red full-width row, with no row
                // number shown.
                if (!detail.Status && detail.Data == null)
                {
                    msg += "<tr>";
                    msg += "<td colspan='6'>" + AddRed(detail.Message) + "</td>";
                    msg += "</tr>";
                    continue;
                }
                msg += "<tr>";
                msg += "<td width='40px'>" + rowNo + "</td>";
                // Pass records fill the card, type and mode columns. Any other data is read as a
                // Gat2_EventRecord, whose status text spans those three columns.
                if (detail.Data is NORLALIX.Entity.Gat2_IORecord)
                {
                    NORLALIX.Entity.Gat2_IORecord entity = detail.Data as NORLALIX.Entity.Gat2_IORecord;
                    msg += "<td width='120px'>" + entity.CardID + "</td>";
                    msg += "<td width='60px'>" + _cardMaterials.FirstOrDefault(i => i.Key == entity.CardMaterial).Value + "</td>";
                    msg += "<td width='120px'>" + _gateIOModes.FirstOrDefault(i => i.Key == entity.OpenMode).Value + "</td>";
                    msg += "<td width='120px'>" + entity.IODateTime + "</td>";
                }
                else
                {
                    NORLALIX.Entity.Gat2_EventRecord eventRecord = detail.Data as NORLALIX.Entity.Gat2_EventRecord;
                    msg += "<td colspan='3'>" + GetGateStatusStr(eventRecord) + "</td>";
                    msg += "<td width='120px'>" + eventRecord.OccurDateTime + "</td>";
                }
                // The last column shows whether the record was stored. A failure still shows the
                // record and adds the reason in red.
                if (detail.Status)
                {
                    msg += "<td>" + T("入库成功") + "</td>";
                }
                else
                {
                    msg += "<td>" + AddRed(T("入库失败: ") + detail.Message) + "</td>";
                }
                msg += "</tr>";
            }
            return msg;
        }

        /// <summary>
        /// Builds the status cell from the label and a colon, then the fire signal if set, always
        /// armed or disarmed, then each raised alarm or reader fault. Each item is followed by a
        /// comma, and the whole ends with "...". For example, armed with nothing else set gives the
        /// label, the armed text, a comma and "...".
        /// </summary>
        private string GetGateStatusStr(NORLALIX.Entity.Gat2_EventRecord eventRecord)
        {
            StringBuilder stb = new StringBuilder(T("通道状态") + ":");
            if (eventRecord.FireSignal)
            {
                stb.AppendFormat(T("消防火警信号")).Append(",");
            }
            stb.AppendFormat(eventRecord.SheFangStatus ? T("设防") : T("撤防")).Append(",");
            if (eventRecord.Warning4ForcingGateOpen)
            {
                stb.AppendFormat(T("强制开闸报警")).Append(",");
            }
            if (eventRecord.Reader1ComStatus)
            {
                stb.AppendFormat(T("读头1通讯故障")).Append(",");
            }
            if (eventRecord.Reader2ComStatus)
            {
                stb.AppendFormat(T("读头2通讯故障")).Append(",");
            }
            stb.Append("...");
            return stb.ToString();
        }

        private string AddRed(string msg)
        {
            return Common.AddRed(msg);
        }
    }
}
