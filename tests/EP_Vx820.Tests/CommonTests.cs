/*
 * Checks the results and error messages of PaymentCalcs' three schedule calculations, and how
 * EP_Amounts parses a service amounts object. Each method writes its outputs into the shared ref
 * fields, which start empty in every test because xUnit creates a new instance per test. The
 * constructor fixes en-US culture so the dollar formatting matches.
 */
using System.Globalization;
using EP.Vx820.Common;
using Xunit;

namespace EP.Vx820.Tests
{
    public class CommonTests
    {
        readonly PaymentCalcs calcs = new PaymentCalcs();
        string number = "", payment = "", last = "", err = "";

        public CommonTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
        }

        [Fact]
        public void PaymentAmountGivesNumberPaymentAndLastPayment()
        {
            Assert.True(calcs.CalculateScheduleBasedPaymentAmount("$1,000.00", "300", ref number, ref payment, ref last, ref err));
            // 1000 at 300 a payment gives three full payments (900) and a last payment of the
            // remaining 100.
            Assert.Equal(("4", "$300.00", "$100.00", ""), (number, payment, last, err));
        }

        [Theory]
        [InlineData("100", "100", "Payment Amount cannot be greater than the Total Amount")]
        [InlineData("0", "10", "ERROR:INALID TOTAL AMOUNT")]
        public void PaymentAmountRejectsBadAmounts(string total, string pay, string message)
        {
            // Failures return false and leave the reason in err; a payment equal to the total is
            // rejected, and so is a zero total.
            Assert.False(calcs.CalculateScheduleBasedPaymentAmount(total, pay, ref number, ref payment, ref last, ref err));
            Assert.Equal(message, err);
        }

        [Fact]
        public void NumberPaymentsRoundsPaymentAndLastTakesTheRest()
        {
            Assert.True(calcs.CalculateScheduleBasedNumberPayments("100", "3", ref last, ref payment, ref err));
            // 100 over 3 rounds each payment to 33.33, and the last payment takes 100 minus 2 ×
            // 33.33 = 33.34.
            Assert.Equal(("$33.33", "$33.34", ""), (payment, last, err));
        }

        [Fact]
        public void NumberPaymentsRejectsFewerThanOne()
        {
            Assert.False(calcs.CalculateScheduleBasedNumberPayments("100", "0", ref last, ref payment, ref err));
            Assert.Equal("Number of Payments is invalid", err);
        }

        [Fact]
        public void LastPaymentGivesPaymentAndLastPayment()
        {
            Assert.True(calcs.CalculateScheduleBasedLastPayment("100", "10", "4", ref payment, ref last, ref err));
            // The 10 last payment leaves 90 for the other three payments, 30 each.
            Assert.Equal(("$30.00", "$10.00", ""), (payment, last, err));
        }

        [Theory]
        [InlineData("100", "10", "", "Number of Payments is missing")]
        [InlineData("100", "10", "0", "Number of Payments is invalid")]
        [InlineData("100", "100", "4", "LastPayment Amount cannot be greater than the Total Amount")]
        public void LastPaymentRejectsBadInput(string total, string lastPayment, string count, string message)
        {
            Assert.False(calcs.CalculateScheduleBasedLastPayment(total, lastPayment, count, ref payment, ref last, ref err));
            Assert.Equal(message, err);
        }

        [Fact]
        public void EP_AmountsParsesTheServiceAmounts()
        {
            var amts = new EP_Amounts(new amounts { baseAmt = "10.50", feeAmt = "0.32", totalAmt = "10.82" });
            // feeAmt is read into Surcharge, and each string is parsed as a decimal.
            Assert.Equal((10.50m, 0.32m, 10.82m), (amts.BaseAmt, amts.Surcharge, amts.TotalAmt));
        }
    }
}
