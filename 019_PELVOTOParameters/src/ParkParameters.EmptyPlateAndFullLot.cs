/*
 * Exposes string-valued Params entries as typed properties for plateless vehicles at entry and
 * exit, a full lot, and a charge shortcut. Each getter reads the stored text and each setter
 * writes it back, so Params holds all the state and no call order is needed.
 */
namespace PELVOTO.Parameters
{
    using System.ComponentModel.DataAnnotations;

    public partial class ParkParameters
    {
        [Display(Name="入口空车牌自动入场")]
        public bool IOInNPlateAutoIn
        {
            // Only the exact text "1" reads as true; "0", null, an empty string or any other text
            // reads as false.
            get
            {
                return this.Params.IOInNPlateAutoIn == "1";
            }
            set
            {
                // Writes "1" or "0", so a value set here reads back unchanged through the getter.
                this.Params.IOInNPlateAutoIn = value ? "1" : "0";
            }
        }

        [Display(Name="出口空车牌需人工处理")]
        public bool IOOutNPlateManualOut
        {
            get
            {
                return this.Params.IOOutNPlateManualOut == "1";
            }
            set
            {
                this.Params.IOOutNPlateManualOut = value ? "1" : "0";
            }
        }

        [Display(Name="车位已满时识别的车牌在有空位后直接入场")]
        public bool HasLotAutoIn
        {
            get
            {
                return this.Params.HasLotAutoIn == "1";
            }
            set
            {
                this.Params.HasLotAutoIn = value ? "1" : "0";
            }
        }

        [Display(Name="车位已满时经人工确认后可入场")]
        public bool FullCheckIn
        {
            get
            {
                return this.Params.FullCheckIn == "1";
            }
            set
            {
                this.Params.FullCheckIn = value ? "1" : "0";
            }
        }

        [Display(Name="车位已满时月卡车允许入场")]
        public bool FullMonthCardAllowIn
        {
            get
            {
                return this.Params.FullMonthCardAllowIn == "1";
            }
            set
            {
                this.Params.FullMonthCardAllowIn = value ? "1" : "0";
            }
        }

        [Display(Name="收费确认快捷键")]
        public int AltXConfig
        {
            get
            {
                // int.Parse turns stored "12" into 12 but throws on null or non-numeric text such
                // as "abc".
                return int.Parse(this.Params.AltXConfig);
            }
            set
            {
                // Stores the decimal text, so 5 becomes "5" and parses back to 5 in the getter.
                this.Params.AltXConfig = value.ToString();
            }
        }
    }
}
