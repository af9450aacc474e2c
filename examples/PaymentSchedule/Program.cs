/*
 * Runs the PaymentCalcs schedule calculation chosen by the first argument and prints the number of
 * payments, the regular payment and the last payment, or else the error text. err starts as the
 * usage line, so an unknown mode or a wrong argument count prints usage.
 */
using System;
using System.Globalization;
using EP.Vx820.Common;

// Usage: payment TOTAL PAYMENT | count TOTAL NUMBER | last TOTAL LASTPAYMENT NUMBER
CultureInfo.CurrentCulture = new CultureInfo("en-US"); // as on the library's users' machines
var calcs = new PaymentCalcs();
string number = "", payment = "", last = "", err = "Usage: payment TOTAL PAYMENT | count TOTAL NUMBER | last TOTAL LASTPAYMENT NUMBER";
bool ok = false;
switch (args.Length > 0 ? args[0] : "")
{
    case "payment" when args.Length == 3:
        ok = calcs.CalculateScheduleBasedPaymentAmount(args[1], args[2], ref number, ref payment, ref last, ref err);
        break;
    case "count" when args.Length == 3:
        // These methods return no count, so the requested count is echoed from the arguments.
        number = args[2];
        ok = calcs.CalculateScheduleBasedNumberPayments(args[1], args[2], ref last, ref payment, ref err);
        break;
    case "last" when args.Length == 4:
        number = args[3];
        ok = calcs.CalculateScheduleBasedLastPayment(args[1], args[2], args[3], ref payment, ref last, ref err);
        break;
}
Console.WriteLine(ok ? $"Number of payments: {number}, payment: {payment}, last payment: {last}" : err);
