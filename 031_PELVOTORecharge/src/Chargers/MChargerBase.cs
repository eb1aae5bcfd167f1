/*
 * Defines an abstract charging operation: subclasses implement Charge and ResetCharge, each
 * returning an MChargeRecord, and share a card, a ChargeContext and a DbContext through protected
 * read-write properties. The protected constructor assigns none of these, so they stay null until
 * a subclass sets them.
 */
namespace PELVOTO.Recharge.Chargers
{
    using PELVOTO.Recharge.Cards;
    using PELVOTO.Recharge.Entities;
    using System;
    using TordeNia.Common.Data;

    public abstract class MChargerBase
    {
        private MCard card;
        private ChargeContext context;
        private DbContext db;

        protected MChargerBase()
        {
        }

        /// <summary>
        /// Takes both a day count and a month count alongside three money amounts; billSN defaults
        /// to an empty string, byNaturalMonths to false and uploadStatus to 0.
        /// </summary>
        public abstract MChargeRecord Charge(int chargeType, DateTime preExpire, int days, int months, decimal receivable, decimal pay, decimal discount, string billSN = "", bool byNaturalMonths = false, int uploadStatus = 0);
        public abstract MChargeRecord ResetCharge();

        protected MCard Card
        {
            get
            {
                return this.card;
            }
            set
            {
                this.card = value;
            }
        }

        protected ChargeContext Context
        {
            get
            {
                return this.context;
            }
            set
            {
                this.context = value;
            }
        }

        protected DbContext Db
        {
            get
            {
                return this.db;
            }
            set
            {
                this.db = value;
            }
        }
    }
}
