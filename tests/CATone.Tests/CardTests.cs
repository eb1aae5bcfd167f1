using System.Linq;
using tordenia.os.CATone.Card;
using tordenia.os.Common;
using Xunit;

namespace CATone.Tests
{
    [Collection("catone")]
    public class CardTests
    {
        readonly CatoneFixture db;
        public CardTests(CatoneFixture db) { this.db = db; }

        // job: monthly and stored-value cards - a park's fixed stored-value top-up amount is added, then listed,
        // and the same amount is reported as already present
        [Fact]
        public void FixedRechargeAmountIsAddedListedAndReportedAsExisting()
        {
            var cards = new CardBusiness();

            Assert.Equal(0, cards.AddRecharge(50, 9101).ErrCode);

            Assert.Equal((int)ResultStatus.Warning, cards.IsExistsRecharge(50, 9101).ErrCode);
            Assert.Equal((int)ResultStatus.Success, cards.IsExistsRecharge(80, 9101).ErrCode);
            var amount = Assert.Single(cards.GetRechargeAmount(9101).List.Cast<RechargeAmountModel>());
            Assert.Equal(50, amount.ChargeAmount);
        }

        // the rule binding rests on: an SMS-code binding without the code is refused before the centre is asked
        [Fact]
        public void SmsCodeBindingWithoutCodeIsRefused()
        {
            var bind = new CardBindModel
            {
                AreaId = 9101, CardNo = "M9101", CardFuncType = CatCardFuncType.MONTH,
                AuthType = CardAuthType.SMSCODE, AuthMobile = "13800000000"
            };

            var result = new CardBusiness().BindCard(bind);

            Assert.Equal(1, result.ErrCode);
            Assert.Equal("手机验证码不能为空", result.ErrMsg);
        }
    }
}
