/*
 * Exposes plate-matching and lane settings of the parking lot as typed properties over the string
 * fields of Params. Flags are stored as "1" or "0", and the error limit is stored as decimal text.
 * The similar-character setting is read-only and is rebuilt from the Park_Similitude table through
 * _conn on every read.
 */
using TordeNia.Common;
using TordeNia.Common.Data;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace PELVOTO.Parameters
{
    /// <summary>
    /// 停车场参数
    /// 主要用于对比车牌参数和界面数据显示
    /// </summary>
    public partial class ParkParameters
    {
        /// <summary>
        /// 车牌对比最大误差
        /// </summary>
        [Display(Name = "车牌对比最大误差")]
        public int PlateErrChar
        {
            get
            {
                // Throws if the stored text is null or is not a whole number, because no default
                // value is applied.
                return int.Parse(Params.PlateErrChar);
            }
            set
            {
                // Stored as decimal text, so 2 becomes "2" and the getter can parse it back.
                Params.PlateErrChar = value.ToString();
            }
        }

        /// <summary>
        /// 模糊字符设置
        /// </summary>
        [Display(Name = "模糊字符设置")]
        public string Similitude
        {
            get
            {
                var sql = "select Character,Numbers from Park_Similitude order by Character";
                // A new context is opened on each read and disposed once the string is built, so
                // nothing is cached.
                using (DbContext db = new DbContext(_conn))
                {
                    var list = db.Query(sql).Select(i =>
                    {
                        // Each row becomes a bracketed pair after trimming, so the fields "O " and
                        // " 0" give "[O,0]".
                        var item = $"[{i.Character.Trim()},{i.Numbers.Trim()}]";
                        return item;
                    }
                    ).ToList();
                    // Pairs are joined with no separator, as in "[B,8][O,0]", and an empty table
                    // yields an empty string.
                    return string.Join("", list);
                }
            }
        }

        /// <summary>
        /// 播放语音车牌
        /// </summary>
        [Display(Name = "语音播报车牌")]
        public bool PlayCarPlate
        {
            get
            {
                // Only the exact text "1" reads as true; any other value, including null, reads as
                // false.
                return Params.PlayCarPlate == "1";
            }
            set
            {
                Params.PlayCarPlate = value?"1":"0";
            }
        }

        /// <summary>
        /// 快速通行出口不弹人工选择窗口
        /// </summary>
        [Display(Name = "快速通行出口不弹人工选择窗口")]
        public bool UnArtificial
        {
            get
            {
                return Params.UnArtificial == "1";
            }
            set
            {
                Params.UnArtificial = value ? "1" : "0";
            }
        }

        /// <summary>
        /// 启用无牌车或月卡车扫动态二维码出入场
        /// </summary>
        [Display(Name = "启用无牌车或月卡车扫动态二维码出入场")]
        public bool UnplateAndMonthcardScanQr
        {
            get
            {
                return Params.UnplateAndMonthcardScanQr == "1";
            }
            set
            {
                // Uses the same "1"/"0" scheme as the other flags, so the getter's exact "1" check
                // stays valid.
                Params.UnplateAndMonthcardScanQr = value ? "1" : "0";
            }
        }
    }
}
