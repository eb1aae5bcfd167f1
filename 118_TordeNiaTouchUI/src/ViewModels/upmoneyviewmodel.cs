/*
 * Data holder for one parking payment record: card, lot and plate identifiers, nullable start, end
 * and duration times, several money amounts and a pay type code. It derives from ViewModelBase,
 * but its setters never call OnPropertyChanged, so bound views get only the values present when
 * the binding first reads them.
 */
using System;
using Newtonsoft.Json;

namespace TordeNia.Touch.UI.ViewModels
{
    public class upMoneyViewModel : ViewModelBase

    {
        private string cardNo;
        private string lotNo;
        private string lotName;
        private string plateNo;
        /// <summary>
        /// A null value in any of the three times means it was never set.
        /// </summary>
        private DateTime? parkSartTime;
        private DateTime? parkEndTime;
        private DateTime? parkTime;
        private double ageMoney;
        private double favMoney;
        private double integralAmount;
        private double shouldMoney;
        private double solidMoney;
        private Int16 payType;
        public string CardNo { get => cardNo; set => cardNo = value; }
        public string LotNo { get => lotNo; set => lotNo = value; }
        public string LotName { get => lotName; set => lotName = value; }
        public string PlateNo { get => plateNo; set => plateNo = value; }
        public DateTime? ParkSartTime { get => parkSartTime; set => parkSartTime = value; }
        public DateTime? ParkEndTime { get => parkEndTime; set => parkEndTime = value; }
        public DateTime? ParkTime { get => parkTime; set => parkTime = value; }
        public double AgeMoney { get => ageMoney; set => ageMoney = value; }
        public double FavMoney { get => favMoney; set => favMoney = value; }
        /// <summary>
        /// The public name integralMoney reads and writes the integralAmount field.
        /// </summary>
        public double integralMoney { get => integralAmount; set => integralAmount = value; }
        public double ShouldMoney { get => shouldMoney; set => shouldMoney = value; }
        public double SolidMoney { get => solidMoney; set => solidMoney = value; }
        public Int16 PayType { get => payType; set => payType = value; }
    }
}
