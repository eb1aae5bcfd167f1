/*
 * Holds one self-service money record with settable properties for operator, time and card
 * strings, nullable short counts for incoming and outgoing notes and coins in two parallel groups,
 * an InOut value and a print string. The workstation number is not stored: it is read from the
 * application settings whenever it is accessed.
 */
namespace TordeNia.Touch.Models
{
    public class Model_Park_SelfServiceLog
    {
        public int AutoID { get; set; }
        /// <summary>
        /// Read-only: each get looks up the "wsNo" key in AppSettings, so every instance returns
        /// the same value, and it is null when the key is absent.
        /// </summary>
        public string WorkStationNo
        {
            get
            {
                return System.Configuration.ConfigurationManager.AppSettings["wsNo"];
            }
        }

        public string OperID { get; set; }
        public string OpDateTime { get; set; }
        public string CardNo { get; set; }

        /// <summary>
        /// Counts are nullable, so null (not set) stays distinct from zero, and short caps each
        /// count at 32767.
        /// </summary>
        public short? Cash_In_100 { get; set; }
        public short? Cash_In_50 { get; set; }
        public short? Cash_In_20 { get; set; }
        public short? Cash_In_10 { get; set; }
        public short? Cash_In_5 { get; set; }
        public short? Cash_In_2 { get; set; }
        public short? Cash_In_1 { get; set; }
        public short? Coin_In_1 { get; set; }
        public short? Coin_In_05 { get; set; }

        /// <summary>
        /// The _2 group repeats the same value suffixes as a second, separate set of counts;
        /// nothing in this class ties the two groups together.
        /// </summary>
        public short? Cash_In_100_2 { get; set; }
        public short? Cash_In_50_2 { get; set; }
        public short? Cash_In_20_2 { get; set; }
        public short? Cash_In_10_2 { get; set; }
        public short? Cash_In_5_2 { get; set; }
        public short? Cash_In_2_2 { get; set; }
        public short? Cash_In_1_2 { get; set; }
        public short? Coin_In_1_2 { get; set; }
        public short? Coin_In_05_2 { get; set; }

        public short? Cash_Out_100 { get; set; }
        public short? Cash_Out_50 { get; set; }
        public short? Cash_Out_20 { get; set; }
        public short? Cash_Out_10 { get; set; }
        public short? Cash_Out_5 { get; set; }
        public short? Cash_Out_2 { get; set; }
        public short? Cash_Out_1 { get; set; }

        public short? Cash_Out_100_2 { get; set; }
        public short? Cash_Out_50_2 { get; set; }
        public short? Cash_Out_20_2 { get; set; }
        public short? Cash_Out_10_2 { get; set; }
        public short? Cash_Out_5_2 { get; set; }
        public short? Cash_Out_2_2 { get; set; }
        public short? Cash_Out_1_2 { get; set; }

        public short? Coin_Out_1 { get; set; }
        public short? Coin_Out_05 { get; set; }

        public short? Coin_Out_1_2 { get; set; }
        public short? Coin_Out_05_2 { get; set; }


        /// <summary>
        /// Nullable, with no range enforced here.
        /// </summary>
        public int? InOut { get; set; }
        public string PrintStr { get; set; }
    }
}
