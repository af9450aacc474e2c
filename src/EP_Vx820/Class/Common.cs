/*
 * Shared types for a payment-terminal service: logging enums and a log record, profile and
 * schedule detail holders, amount containers, and a calculator for split payment schedules.
 * PaymentCalcs takes user-entered strings, strips leading dollar signs, parses them, and writes
 * its results back through ref parameters as currency-formatted strings. When input is rejected,
 * it returns false and puts the reason in ErrMsg. EP_Amounts can be built from the string-based
 * amounts class by converting three of its fields to decimal.
 */
using System;
using EP.Vx820.Service;

namespace EP.Vx820.Common
{
    public enum AuditLogMethod
    {
        WindowsEventLog = 0,
        FlatFile = 1,
        InMemory = 2
    }
    public enum LogType
    {
        TimeOut = 0,
        Exception = 1,
        PreSaleDeviceCode = 2,
        AspenError = 3,
        Info = 4,
        Warn = 5
    }

    /// <summary>
    /// One log entry: when it happened, its category, a description, a result code and whether the
    /// operation succeeded.
    /// </summary>
    public class Clog
    {
        public DateTime Tstamp;
        public LogType LogTyp;
        public string EventDescrip;
        public string ResultCode;
        public bool OpSuccess;
    }

    public class AspenProfile
    {
        public string AccountCode { get; set; }
        public string Token { get; set; }
        public string SessionKey { get; set; }
        public string LastAuth { get; set; }
        public string Path { get; set; }
        public string EasyPayURL { get; set; }
    }
    public class RecurDetails
    {
        public int Period { get; set; } //Frequency
        public decimal TotalAmount { get; set; }
        public decimal PaymentAmount { get; set; }
        public decimal LastPaymentAmount { get; set; }
        public int NumPayments { get; set; }
        public DateTime StartDate { get; set; }
    }
    public class PurchDetails
    {
        public string REFID { get; set; }
        public string RPGUID { get; set; }
        public string ServiceDesc { get; set; }
    }
    public class AnnualDetails
    {
        public DateTime StartDate { get; set; }
        public int NumDays { get; set; }
        public decimal LimitPerCharge { get; set; }
        public decimal LimitLifeTime { get; set; }
    }
    /// <summary>
    /// Each Calculate method derives the missing parts of a payment schedule from the parts the
    /// caller entered and reports problems through ErrMsg rather than by throwing.
    /// </summary>
    public class PaymentCalcs
    {
        string LastScheduleKey = "";
        public PaymentCalcs()
        {

        }
        /// <summary>
        /// Unparseable text yields zero, so "abc" and "0" both give 0. For example, "$12.50" gives
        /// 12.50.
        /// </summary>
        private decimal GetCurrencyValue(string UserEntered)
        {
            UserEntered = UserEntered.TrimStart(new char[] { '$' });
            decimal amt = 0;
            if (decimal.TryParse(UserEntered, out amt))
            {
                return amt;
            }
            return decimal.Zero;
        }
        /// <summary>
        /// The parsed value is made non-negative and then formatted with the current culture's
        /// currency format, so "-5" becomes "$5.00" under a US culture. Failure returns the literal
        /// "$0.00".
        /// </summary>
        private string GetCurrencyText(string UserEntered)
        {
            UserEntered = UserEntered.TrimStart(new char[] { '$' });
            decimal amt = 0;
            if (decimal.TryParse(UserEntered, out amt))
            {
                if (amt < 0)
                {
                    amt = amt * -1; //result should always be positive
                }
                return amt.ToString("c");
            }
            return "$0.00";
        }
        /// <summary>
        /// Normalises integer text: "03" becomes "3", and unparseable text becomes "0".
        /// </summary>
        private string GetIntText(string UserEntered)
        {
            int amt = 0;
            if (int.TryParse(UserEntered, out amt))
            {
                return amt.ToString();
            }
            return "0";
        }
        private int GetIntValue(string UserEntered)
        {
            int amt = 0;
            if (int.TryParse(UserEntered, out amt))
            {
                return amt;
            }
            return 0;
        }

        /// <summary>
        /// Keeps the entered payment amount, sets the count to the ceiling of total divided by
        /// payment, and lets the last payment take the remainder. For example, a total of 100 with
        /// payments of 30 gives 4 payments, and the last one is 100 - 90 = 10.
        /// </summary>
        public bool CalculateScheduleBasedPaymentAmount(string TotalPayment, string PaymentAmount, ref string NumberPayments, ref string RecalcPaymentAmt, ref string LastPaymentAmt, ref string ErrMsg)
        {
            try
            {
                ErrMsg = "";
                // GetCurrencyText makes the amount non-negative before it is parsed back. A zero
                // payment makes the division below throw, which the catch turns into a false
                // result.
                PaymentAmount = GetCurrencyText(PaymentAmount);
                decimal PayAmt = GetCurrencyValue(PaymentAmount);
                if (PayAmt < 0)
                {
                    ErrMsg = "Payment Amount is invalid";
                    return false;
                }
                if (GetCurrencyValue(TotalPayment) > decimal.Zero)
                {
                    // A payment equal to the total is also rejected, so a valid schedule always
                    // has at least two payments.
                    if (PayAmt >= GetCurrencyValue(TotalPayment))
                    {
                        ErrMsg = "Payment Amount cannot be greater than the Total Amount";
                        return false;
                    }
                    //IF((TOTAL / PAYMENT) - INT(TOTAL / PAYMENT) = 0, TOTAL / PAYMENT, INT(TOTAL / PAYMENT) + 1)
                    decimal TotAmt = GetCurrencyValue(TotalPayment);
                    int NumPayCnt = Convert.ToInt32(Math.Ceiling(TotAmt / PayAmt));
                    NumberPayments = NumPayCnt.ToString();
                    // When the total divides exactly, the last payment equals the others: 90 over
                    // payments of 30 gives 3 payments, the last being 30.
                    decimal RunSoFar = PayAmt * (NumPayCnt - 1);
                    decimal AmtDue = TotAmt - RunSoFar;
                    RecalcPaymentAmt = PayAmt.ToString("c");
                    LastPaymentAmt = AmtDue.ToString("c");
                    return true;

                }
                // Reached when the total is zero, negative or unparseable.
                ErrMsg = "ERROR:INALID TOTAL AMOUNT";
                return false;
            }
            catch (Exception ex)
            {
                ErrMsg = "Error Calculating Payments. Check PaymentAmount and TotalAmount " + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Splits the total into the requested number of payments rounded to cents, with the last
        /// payment absorbing the rounding difference.
        /// </summary>
        public bool CalculateScheduleBasedNumberPayments(string TotalPayment, string NumberPayments, ref string LastPaymentAmount, ref string CalcPaymentAmt, ref string ErrMsg)
        {
            int numcnt = GetIntValue(NumberPayments);
            ErrMsg = "";
            if (numcnt < 1)
            {
                ErrMsg = "Number of Payments is invalid";
                return false;
            }
            NumberPayments = GetIntText(NumberPayments);

            // Unlike the other two methods, a total of zero passes here and produces zero amounts.
            if (GetCurrencyValue(TotalPayment) < decimal.Zero)
            {
                ErrMsg = "Total Amount is invalid";
                return false;
            }
            try
            {

                decimal TotAmt = GetCurrencyValue(TotalPayment);
                int NumPayments = GetIntValue(NumberPayments);
                decimal firstCalcAmt = TotAmt / NumPayments;
                // The round trip through currency text leaves at most two decimal places.
                firstCalcAmt = GetCurrencyValue(GetCurrencyText(firstCalcAmt.ToString()));//now we have a price with only 2 decimal places, try and then round, otherwise we end up slightly above the original request amount
                decimal RunSoFar = firstCalcAmt * (NumPayments - 1);
                decimal AmtDue = TotAmt - RunSoFar;
                CalcPaymentAmt = firstCalcAmt.ToString("c");
                LastPaymentAmount = AmtDue.ToString("c");
                ////this one is the measure tie across the 3 calculations
                decimal ExactAmt = TotAmt / NumPayments;
                // At a midpoint, rounding goes up: 0.25 over 2 payments gives 0.125, which becomes
                // 0.13, leaving 0.12 for the last payment.
                decimal FirstContAmt = decimal.Round(ExactAmt, 2, MidpointRounding.AwayFromZero);
                decimal RunAmt = TotAmt - ((NumPayments - 1) * FirstContAmt);
                CalcPaymentAmt = FirstContAmt.ToString("c");
                LastPaymentAmount = RunAmt.ToString("c");
                return true;
            }
            catch (Exception ex)
            {
                ErrMsg = "ERROR:" + ex.Message;
                return false;
            }
        }

        

        /// <summary>
        /// Spreads the total minus the entered last payment evenly over the other payments, rounded
        /// to cents, then recomputes the last payment so that the parts sum to the total. A count
        /// of 1 divides by zero, which the catch turns into a false result.
        /// </summary>
        public bool CalculateScheduleBasedLastPayment(string TotalPayment, string LastPayment, string NumberPayments, ref string CalcPaymentAmt, ref string CalcLastPaymentAmt, ref string ErrMsg)
        {
            ErrMsg = "";
            // A negative last payment becomes positive here.
            LastPayment = GetCurrencyText(LastPayment);
            decimal LastPmt = GetCurrencyValue(LastPayment);
            if (LastPmt < 0)
            {
                ErrMsg = "Last Payment Amount is invalid";
                return false;
            }
            // An empty string is reported as missing. Null or non-numeric text parses to 0 and is
            // reported as invalid.
            if (NumberPayments != "")
            {
                int numcnt = GetIntValue(NumberPayments);
                if (numcnt < 1)
                {
                    ErrMsg = "Number of Payments is invalid";
                    return false;
                }
            }
            else
            {
                ErrMsg = "Number of Payments is missing";
                return false;
            }

            if (GetCurrencyValue(TotalPayment) > decimal.Zero)
            {
                if (LastPmt >= GetCurrencyValue(TotalPayment))
                {
                    ErrMsg = "LastPayment Amount cannot be greater than the Total Amount";
                    return false;
                }
                try
                {
                    decimal TotAmt = GetCurrencyValue(TotalPayment);
                    int NumPayments = GetIntValue(NumberPayments);
                    decimal RcrgAmt = TotAmt - LastPmt;
                    decimal RgAmt = RcrgAmt / (NumPayments - 1);
                    // For example, a total of 100 with a last payment of 5 over 4 payments gives
                    // 95 / 3 = 31.666..., which becomes 31.67. That makes the recomputed last
                    // payment 100 - 95.01 = 4.99.
                    RgAmt = GetCurrencyValue(GetCurrencyText(RgAmt.ToString()));//now we have a price with only 2 decimal places
                    decimal RunSoFar = RgAmt * (NumPayments - 1);
                    decimal AmtDue = TotAmt - RunSoFar;
                    CalcPaymentAmt = RgAmt.ToString("c");
                    CalcLastPaymentAmt = AmtDue.ToString("c");

                    return true;
                }
                catch (Exception ex)
                {
                    ErrMsg = "ERROR:" + ex.Message;
                    return false;
                }
            }
            ErrMsg = "ERROR:INALID TOTAL AMOUNT";
            return false;
        }
    }
    /// <summary>
    /// A decimal breakdown of a transaction's amounts. Fields not set by a constructor stay zero.
    /// </summary>
    public class EP_Amounts
    {
        public decimal BaseAmt;
        public decimal Surcharge;
        public decimal TotalAmt;
        public decimal SalesTax;
        public decimal Tip;
        public decimal CashBack;
        public decimal ClinicAmount;
        public decimal VisionAmount;
        public decimal PrescriptionAmount;
        public decimal DentalAmount;
        public decimal TotalMedicalAmount;
        public decimal LodgingAmount;
        public decimal LodgingExtraChargeAmount;

        public EP_Amounts()
        {

        }
        /// <summary>
        /// Maps feeAmt to Surcharge. Convert.ToDecimal reads the strings with the current culture,
        /// gives 0 for a null string and throws on unparseable text.
        /// </summary>
        public EP_Amounts(amounts amts)
        {
            BaseAmt = Convert.ToDecimal(amts.baseAmt);
            Surcharge = Convert.ToDecimal(amts.feeAmt);
            TotalAmt = Convert.ToDecimal(amts.totalAmt);
        }
    }
    /// <summary>
    /// String form of the base, fee and total amounts, converted by the EP_Amounts constructor.
    /// </summary>
    public class amounts
    {
        public string baseAmt { get; set; }
        public string feeAmt { get; set; }
        public string totalAmt { get; set; }
    }
    public class person
    {
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public address address { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }
}
