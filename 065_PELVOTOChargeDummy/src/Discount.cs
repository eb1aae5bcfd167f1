/*
 * Supplies placeholder charge-discount services: a VIP level taken from the last digit of a
 * credential string, and a receipt parser that returns a fixed receipt.
 */
using System;
using System.Linq;

using PELVOTO.Charge.Discount;
using PELVOTO.Charge.Default.Discount;

namespace PELVOTO.Charge.Dummy
{
    public class DummyVIPProvider : IVIPProvider
    {
        public int GetLevel(DiscountCredential credential)
        {
            string cred = credential.GetParam<string>("Credential");
            int level = 1;

            // The level is the last digit found anywhere in the credential, e.g. "ab12c7" gives
            // "127" and level 7; a credential with no digits keeps level 1.
            string digitString = new string(cred.Where(i => char.IsDigit(i)).ToArray());
            if (digitString != null && digitString.Length > 0)
            {
                string v = new string(digitString[digitString.Length - 1], 1);
                int.TryParse(v, out level);
            }

            return level;
        }
    }

    public class DummyReceiptParser : IReceiptParser
    {
        public Receipt Parse(string no)
        {
            // The input is only copied into Barcode; Amount is always 100 and Date is the local
            // current time.
            return new Receipt()
            {
                Amount = 100m,
                Barcode = no,
                Date = DateTime.Now
            };
        }
    }

}
