/*
 * Tests the payment pages end to end through a client that acts like a browser, checking both the
 * HTML and the database rows each step leaves. Each test signs in as parent 1001 and walks
 * makepayment.aspx, managestoredcards.aspx or paymentplans.aspx. Card forms are posted to the bank
 * address that the page itself names, and the tests follow the redirect back. Three private
 * helpers do the form work: Hidden reads one hidden field, Submit rebuilds and posts the page's
 * form, and EnterAmount drives the amount popup through Submit. Rows the tests create carry
 * Comment or are keyed by debtor 1001, and finally blocks delete them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: payments (payments.aspx, makepayment.aspx), with the seed of
    /// Renvivik.Database/sql/66_payments.sql (the school fees option paid through the NAB merchant, card types) and
    /// 65_finance.sql (parent 1001's ledgers). The bank is the NAB Transact stand-in (stubs/NabTransact, 127.0.0.1:18091),
    /// which declines every card.
    /// </summary>
    public class PaymentsJobTests
    {
        /// <summary>
        /// EnterAmount and the uniform test send this as the memo comment, so every ReceiptsOnline
        /// row a test creates can be found by it and deleted in the finally blocks.
        /// </summary>
        const string Comment = "PaymentsJobTests";

        [Fact]
        public void ParentPaysHerFeesAccountByCardAndTheBanksDeclineIsShownAndRecorded()
        {
            using (var c = new PortalClient())
            {
                try
                {
                    // Sign-in leaves the member's home page in c.Html, so the next assertion
                    // checks that page's menu for the Payments link.
                    c.SignIn("1001", "Parent#2026");
                    Assert.Contains("href=\"payments.aspx\">Payments<", c.Html);
                    c.Get("payments.aspx");
                    Assert.Equal("payments.aspx", c.Page);
                    Assert.Contains("School fees account", c.Html);
                    Assert.Contains("Uniform shop", c.Html);

                    // the fees account option opens Make a payment: how much, for which of her students
                    c.Get(Regex.Match(c.Html, "href=\"([^\"]*MakePayment.aspx)\"").Groups[1].Value);
                    Assert.Equal("makepayment.aspx", c.Page);
                    // The option value pairs the debtor id with the student id, "1001/2001".
                    // EnterAmount posts this same pair as dropdownDebtorStudents.
                    Assert.Matches("<option value=\"1001/2001\"[^>]*>Sam Citizen</option>", c.Html);
                    EnterAmount(c, "150.00");
                    Assert.Contains("School fees account", c.Html);
                    // The amount shown is the one EnterAmount posted, since no card type with a
                    // surcharge has been picked yet.
                    Assert.Contains("Amount to pay: <span id=\"ctl00_masterPageContentPlaceHolder_amountToPay\" class=\"amountToPay\">150.00</span>", c.Html);

                    // the card type is picked (the page asks the bank for the form's fingerprint), then the card goes to the bank
                    Submit(c, null, null, ("cardType", "VISA"));
                    // For the one-off card form, the fingerprint is 40 lowercase hex characters.
                    // The stored-card form's fingerprint checked further down is digits only.
                    Assert.Matches("^[0-9a-f]{40}$", Hidden(c, "EPS_FINGERPRINT"));
                    // The reference identifies this attempt. The SQL check after the bank round
                    // trip looks up the ReceiptsOnline row by it.
                    string reference = Hidden(c, "EPS_REFERENCEID");
                    // The page's script sets the form's action to the bank's address, and the
                    // client runs no script. The address is read from the SetAdhocFormActionURL
                    // call and passed to Submit as the URL.
                    string bank = Regex.Match(c.Html, "SetAdhocFormActionURL\\('([^']+)'\\)").Groups[1].Value;
                    // The hidden fields the page already holds, including the reference and
                    // fingerprint, go with the card fields to the bank's address and not back to
                    // the page.
                    Submit(c, bank, null, ("cardType", "VISA"), ("EPS_CARDTYPE", "VISA"), ("EPS_CARDNUMBER", "4444333322221111"),
                        ("EPS_EXPIRYMONTH", "12"), ("EPS_EXPIRYYEAR", "28"), ("EPS_CCV", "123"));

                    // back from the bank: the decline is shown and the attempt is recorded with the bank's answer
                    Assert.Equal("makepayment.aspx", c.Page);
                    // The client has followed the bank's return to makepayment.aspx, and the query
                    // marks it as the one-off card result.
                    Assert.Contains("isAdhocResult=true", c.Url.Query);
                    Assert.Contains("Payment process failed: 05 - Do Not Honour", c.Html);
                    // The expected row's columns are joined by tabs. The stored card reference
                    // keeps the number's first six and last three digits, 444433 and 111. The
                    // receipt number stays 0 for the declined attempt.
                    Assert.Equal("150.00\t05 - Do Not Honour\t444433...111\tVISA\t0",
                        PortalClient.Sql($"SELECT TotalAmount, OnlineProcessedBankStatus, CreditCardReference, CreditCardType, ReceiptNumber FROM renvivik_dbo.ReceiptsOnline WHERE Reference = '{reference}' AND ID = 1001;"));
                }
                finally
                {
                    // The cleanup runs inside the using block, so it also runs when an assertion
                    // fails partway through.
                    PortalClient.Sql($"DELETE FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';");
                }
            }
        }

        [Fact]
        public void ParentStoresACardForHerStudentsAccountAndTheBankRefusesIt()
        {
            using (var c = new PortalClient())
            {
                try
                {
                    // Any earlier stored card is removed first, so the page opens on the account
                    // choice and not on a list of cards.
                    PortalClient.Sql("DELETE FROM renvivik_finance.DebtorPaymentMethodsOnline WHERE DebtorID = 1001;");
                    // no stored card yet: the page asks for which account, then for the card, whose form goes to the bank
                    c.SignIn("1001", "Parent#2026");
                    c.Get("managestoredcards.aspx");
                    Assert.Equal("managestoredcards.aspx", c.Page);
                    Assert.Matches("<option value=\"1001/2001\"[^>]*>Sam Citizen</option>", c.Html);
                    // The account choice posts back to the page itself. Passing the page's URL
                    // stops Submit from reading an address out of the form.
                    Submit(c, c.Url.ToString(), "btnDebtorSelectionNext", ("dropdownDebtors", "1001/2001"));
                    string crn = Hidden(c, "EPS_CRN");
                    Assert.Equal("ADDCRN", Hidden(c, "EPS_ACTION"));
                    Assert.Matches("^[0-9]+$", Hidden(c, "EPS_FINGERPRINT"));
                    // As asserted here, the CRN the page makes for the new card begins with the
                    // debtor id, 1001.
                    Assert.StartsWith("1001", crn);
                    // the form posts to the bank's stored-card address
                    Submit(c, null, null, ("comboBoxCardType", "VISA"), ("cardHolderName", "Jane Citizen"), ("cardIssuingBank", "NAB"),
                        ("EPS_CARDNUMBER", "4444333322221111"), ("EPS_EXPIRYMONTH", "12"), ("EPS_EXPIRYYEAR", "28"));

                    // back from the bank: its refusal is shown, and the form starts again
                    Assert.Equal("managestoredcards.aspx", c.Page);
                    // The bank sends the browser back to the page with the action in the query.
                    // The page then shows the bank's error and the account choice again.
                    Assert.Contains("action=ADDCRN", c.Url.Query);
                    Assert.Contains("Error: 05 - Declined", c.Html);
                    Assert.Matches("<option value=\"1001/2001\"[^>]*>Sam Citizen</option>", c.Html);
                }
                finally
                {
                    // The seed has its stored cards removed by the cleanup before this test as
                    // well as after it. A later test that needs a card inserts its own.
                    PortalClient.Sql("DELETE FROM renvivik_finance.DebtorPaymentMethodsOnline WHERE DebtorID = 1001;");
                }
            }
        }

        [Fact]
        public void AUniformItemIsPaidThroughTheSameCardFormAndItsDeclineRecorded()
        {
            using (var c = new PortalClient())
            {
                try
                {
                    // the uniform shop's popup (payments.aspx) names the option and the item chosen, a general ledger payment
                    c.SignIn("1001", "Parent#2026");
                    c.Get("payments.aspx");
                    // The popup's hidden field carries a GL transaction for a uniform item, picked
                    // by its level two and three sequences, and no debtor-student pair is posted.
                    // The memo comment is sent directly because EnterAmount is not used here.
                    Submit(c, null, "buttonNext", ("hiddenFieldTransactionType",
                        "{\"TransactionType\":\"GL\",\"Total\":\"25.00\",\"Description\":\"Uniform shop\",\"OnlinePaymentOptionLevelTwoSeq\":2,\"OnlinePaymentOptionLevelThreeSeq\":2}"),
                        ("memoComment", Comment));
                    Assert.Equal("makepayment.aspx", c.Page);
                    Assert.Contains("Uniform shop", c.Html);
                    Assert.Contains("class=\"amountToPay\">25.00</span>", c.Html);
                    // Picking the MC card type posts back to the page, which then fills in the
                    // reference and the bank's form for that type.
                    Submit(c, null, null, ("cardType", "MC"));
                    string reference = Hidden(c, "EPS_REFERENCEID");
                    string bank = Regex.Match(c.Html, "SetAdhocFormActionURL\\('([^']+)'\\)").Groups[1].Value;
                    Submit(c, bank, null, ("cardType", "MC"), ("EPS_CARDTYPE", "MC"), ("EPS_CARDNUMBER", "5555444433331111"),
                        ("EPS_EXPIRYMONTH", "06"), ("EPS_EXPIRYYEAR", "29"), ("EPS_CCV", "321"));
                    Assert.Contains("Payment process failed: 05 - Do Not Honour", c.Html);
                    // No ID filter is needed here, since the reference alone finds the row made by
                    // this attempt.
                    Assert.Equal("25.00\t05 - Do Not Honour\tMC",
                        PortalClient.Sql($"SELECT TotalAmount, OnlineProcessedBankStatus, CreditCardType FROM renvivik_dbo.ReceiptsOnline WHERE Reference = '{reference}';"));
                }
                finally
                {
                    PortalClient.Sql($"DELETE FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';");
                }
            }
        }

        [Fact]
        public void TheReceiptPageRefusesTheDeclinedPaymentAndTheAmountWithNothingToPay()
        {
            // The try wraps both clients, so one cleanup removes every row either session
            // recorded.
            try
            {
                using (var c = new PortalClient())
                {
                    // nothing to pay: the amount popup sends the family to the receipt page, which has no approval to show
                    c.SignIn("1001", "Parent#2026");
                    c.Get("makepayment.aspx");
                    // An amount of 0 leaves nothing to pay, so the popup's Next goes to
                    // paymentreceipt.aspx and not to the card form.
                    EnterAmount(c, "0");
                    Assert.Equal("paymentreceipt.aspx", c.Page);
                    Assert.Contains("<h2>Payment receipt</h2>", c.Html);
                    Assert.Contains("class=\"portalErrorMessage\"><p>Payment process failed</p>", c.Html);
                    Assert.DoesNotContain("Receipt reference:", c.Html);
                }
                // A fresh client starts a new session, so the second visit to the receipt page has
                // no state from the first.
                using (var c = new PortalClient())
                {
                    // a card the bank declines: back from the bank, then on the receipt page the bank's answer, no receipt
                    c.SignIn("1001", "Parent#2026");
                    c.Get("makepayment.aspx");
                    EnterAmount(c, "150.00");
                    Submit(c, null, null, ("cardType", "VISA"));
                    string reference = Hidden(c, "EPS_REFERENCEID");
                    string bank = Regex.Match(c.Html, "SetAdhocFormActionURL\\('([^']+)'\\)").Groups[1].Value;
                    Submit(c, bank, null, ("cardType", "VISA"), ("EPS_CARDTYPE", "VISA"), ("EPS_CARDNUMBER", "4444333322221111"),
                        ("EPS_EXPIRYMONTH", "12"), ("EPS_EXPIRYYEAR", "28"), ("EPS_CCV", "123"));
                    Assert.Contains("Payment process failed: 05 - Do Not Honour", c.Html);
                    // In the same session the receipt page shows the bank's decline text from the
                    // last attempt, not the bare failure message seen with the zero amount.
                    c.Get("PaymentReceipt.aspx");
                    Assert.Equal("paymentreceipt.aspx", c.Page);
                    Assert.Contains("class=\"portalErrorMessage\"><p>Payment process failed: 05 - Do Not Honour</p>", c.Html);
                    Assert.DoesNotContain("Receipt reference:", c.Html);
                    // This decline, like the one in the first test, leaves the receipt number at
                    // 0.
                    Assert.Equal("05 - Do Not Honour\t0",
                        PortalClient.Sql($"SELECT OnlineProcessedBankStatus, ReceiptNumber FROM renvivik_dbo.ReceiptsOnline WHERE Reference = '{reference}';"));
                }
            }
            finally
            {
                PortalClient.Sql($"DELETE FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';");
            }
        }

        [Fact]
        public void ThePaymentPlansResultPageOpenedDirectlySendsTheFamilyHome()
        {
            // the result page commits payment plan selections only when the payment plans or stored cards page sent the family
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // Nothing in this request names paymentplans.aspx or managestoredcards.aspx, so
                // the result page commits no selection and redirects to intro.aspx.
                c.Get("PaymentResult.aspx?IsCreditCardFlag=true");
                Assert.Equal("intro.aspx", c.Page);
                Assert.DoesNotContain("Accepted, ", c.Html);
            }
        }

        [Fact]
        public void APlanSpreadingHerLedgerIsOfferedChosenAndSaved()
        {
            // The Clear statements are used only in the finally block, and they remove the plan
            // and the selection this test saves for debtor 1001.
            const string Clear = "DELETE FROM renvivik_finance.DebtorPaymentPlans WHERE DebtorID = 1001; DELETE FROM renvivik_finance.PortalPaymentPlansSelections WHERE DebtorID = 1001;";
            try
            {
                using (var c = new PortalClient())
                {
                    // what a plan spreads: what she owes today and the instalment still to come; each plan's instalment of it
                    c.SignIn("1001", "Parent#2026");
                    c.Get("paymentplans.aspx");
                    Assert.Equal("paymentplans.aspx", c.Page);
                    Assert.Contains("Tuition instalment (due ", c.Html);
                    // The total that a plan spreads is $2,710.50, in the fourth cell of the "Total
                    // for your plan" row after two empty cells.
                    Assert.Matches("Total for your plan</td>(<td[^>]*>(<div></div>)?</td>){2}<td[^>]*>\\$2,710\\.50<", c.Html);
                    // Four termly instalments of $2,710.50 come to 677.625 each, shown as $677.62.
                    Assert.Matches("Termly instalments\\s*<span[^>]*>\\$677\\.62</span>", c.Html);

                    // she picks the termly plan and pays each instalment herself (the plans panel's callback), then continues
                    string plans = c.Callback("ctl00$masterPageContentPlaceHolder$CallbackPanelPlans", "{\"method\":true,\"plan\":2}");
                    Assert.Matches("PaymentOption_2_1\" onclick=\"[^\"]*\" class=\"paymentOption Selected\"", plans);
                    // Unlike the direct opening above, this request names paymentplans.aspx both
                    // in Origin and as Get's second argument, and the result page then commits the
                    // choice.
                    c.Get("PaymentResult.aspx?DebtorID=1001&DebtorStudentID=0&action=CLIENTPAY&Origin=paymentplans.aspx", "paymentplans.aspx");
                    Assert.Equal("paymentresult.aspx", c.Page);
                    Assert.Contains("Accepted, your selections have been submitted", c.Html);
                    Assert.Contains("Plan 2: you pay $677.62 yourself each term of the $2,710.50 owing.", c.Html);
                    // The plan's sequence and the method are saved as 2 and 1, so method true is
                    // stored as 1.
                    Assert.Equal("2\t1", PortalClient.Sql("SELECT PaymentPlanSeq, MethodAtSelection FROM renvivik_finance.DebtorPaymentPlans WHERE DebtorID = 1001;"));
                    // The selection keeps the balance as it was shown, "$2,710.50", next to the
                    // bare instalment figure 677.62.
                    Assert.Equal("$2,710.50\t677.62", PortalClient.Sql("SELECT BalanceAtSelection, InstalmentFigure FROM renvivik_finance.PortalPaymentPlansSelections WHERE DebtorID = 1001;"));
                }
            }
            finally { PortalClient.Sql(Clear); }
        }

        [Fact]
        public void ABuildingFundContributionChosenWithHerPlanIsAddedToItsInstalmentsAndKept()
        {
            const string Clear = "DELETE FROM renvivik_finance.DebtorPaymentPlans WHERE DebtorID = 1001; DELETE FROM renvivik_finance.PortalPaymentPlansSelections WHERE DebtorID = 1001; " +
                                 "DELETE FROM renvivik_finance.DebtorVoluntaryContributions WHERE DebtorID = 1001;";
            // The total with contributions adds the yearly $200 to $2,710.50, which gives
            // $2,910.50. The same pattern is checked in the callback's reply and again when the
            // page is reopened.
            const string Total = "Total with your contributions</td>(<td[^>]*>(<div></div>)?</td>){2}<td[^>]*>\\$2,910\\.50<";
            try
            {
                // Clear also runs before the test, so any contribution left from an earlier run
                // does not start the page with a selection already made.
                PortalClient.Sql(Clear);
                using (var c = new PortalClient())
                {
                    // the school's building fund is offered beside her balance, with its yearly amounts
                    c.SignIn("1001", "Parent#2026");
                    c.Get("paymentplans.aspx");
                    Assert.Contains("Building Fund (voluntary)</td>", c.Html);
                    // The option value "3:200.00" pairs the option's sequence 3 with its yearly
                    // amount of 200.00.
                    Assert.Matches("<option value=\"3:200.00\"[^>]*>\\$200 a year</option>", c.Html);
                    Assert.Contains("Gifts to the building fund are tax deductible.", c.Html);

                    // she chooses $200 a year with the termly plan (the plans panel's callback): each instalment carries $50
                    string plans = c.Callback("ctl00$masterPageContentPlaceHolder$CallbackPanelPlans",
                        "{\"method\":true,\"plan\":2,\"donations\":\"{\\\"ComboboxDonation_1\\\":\\\"3:200.00\\\"}\"}");
                    // The donations value is a JSON string inside the JSON argument, which is why
                    // its quotes are escaped twice. It maps ComboboxDonation_1 to option
                    // "3:200.00".
                    Assert.Matches(Total, plans);
                    Assert.Contains("+ $50.00 contributions", plans);
                    c.Get("PaymentResult.aspx?DebtorID=1001&DebtorStudentID=0&action=CLIENTPAY&Origin=paymentplans.aspx", "paymentplans.aspx");
                    // Each termly payment is the plan's $677.62 plus $50.00, a quarter of the
                    // $200, which makes $727.62. The figure "owing" stays $2,710.50 without the
                    // contribution.
                    Assert.Contains("Plan 2: you pay $727.62 yourself each term of the $2,710.50 owing.", c.Html);
                    // The saved row's plan sequence is 1, matching ComboboxDonation_1. Its option
                    // sequence is 3, from "3:200.00", and its instalment amount is 200.00 divided
                    // by 4, which is 50.00.
                    Assert.Equal("1\t3\t50.00", PortalClient.Sql("SELECT VoluntaryContributionPlanSeq, VoluntaryContributionPlanOptionSeq, InstalmentAmount " +
                                                                 "FROM renvivik_finance.DebtorVoluntaryContributions WHERE DebtorID = 1001;"));

                    // opened again, her choice is kept and counted
                    c.Get("paymentplans.aspx");
                    // Reopened, the page preselects the saved option, which shows the contribution
                    // was read back from the database.
                    Assert.Matches("<option value=\"3:200.00\" selected=\"selected\">", c.Html);
                    Assert.Matches(Total, c.Html);
                }
            }
            finally { PortalClient.Sql(Clear); }
        }

        [Fact]
        public void ParentEditsAStoredCardThroughTheBanksFormAndDeletesIt()
        {
            // Jane's Visa card of the seed, stored for Sam's account
            const string Card = "DELETE FROM renvivik_finance.DebtorPaymentMethodsOnline WHERE DebtorID = 1001; " +
                "INSERT INTO renvivik_finance.DebtorPaymentMethodsOnline (DebtorPaymentMethodsOnlineSeq, DebtorID, DebtorStudentID, PaymentMethodSeq, PaymentType, CRN, " +
                "Drawer, CreditCardReference, CreditCardType, CreditCardName, CreditCardExpiryMonth, CreditCardExpiryYear, OnlinePaymentMerchantsSeq, ProcessStatus, OwnerID, " +
                "CreditCardIssuingBank, AllowAutoPaymentFlag, ModifiedByPortalID) VALUES (1, 1001, 2001, 1, 'CARDBANK', '100102001001', 'Jane Citizen', '444433...111', " +
                "'VISA', 'Jane Citizen', 12, 29, 1, 'C', 1001, 'NAB', 1, 1001);";
            try
            {
                // The seed card is written before the test and written again in the finally block,
                // so the card's edit and its hiding leave the next run the same starting row.
                PortalClient.Sql(Card);
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("managestoredcards.aspx");
                    Assert.Contains("<td>Sam Citizen</td><td>Visa</td><td>444433...111</td><td>12/29</td>", c.Html);

                    // Edit: the bank's stored-card form for this card's CRN, its details filled in
                    Submit(c, c.Url.ToString(), "editBtn");
                    // The Edit button's postback returns a page whose form posts directly to the
                    // bank's stored-card address.
                    Assert.Equal("http://127.0.0.1:18091/crn/manage", Regex.Match(c.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
                    Assert.Equal("EDITCRN", Hidden(c, "EPS_ACTION"));
                    Assert.Equal("100102001001", Hidden(c, "EPS_CRN"));
                    Assert.Matches("^[0-9]+$", Hidden(c, "EPS_FINGERPRINT"));
                    // The result URL is where the bank sends the browser back, carrying the
                    // debtor, the student and EDITCRN. This is why the page after the bank post is
                    // managestoredcards.aspx with action=EDITCRN.
                    Assert.StartsWith("http://127.0.0.1:8080/ManageStoredCards.aspx?DebtorID=1001&DebtorStudentID=2001&action=EDITCRN", Hidden(c, "EPS_RESULTURL"));
                    Assert.Matches("<option value=\"VISA\"[^>]*>Visa</option>", c.Html);
                    Assert.Matches("name=\"[^\"]*\\$cardHolderName\" value=\"Jane Citizen\"", c.Html);

                    // the bank refuses the new card: the stored card stays as it was; the log keeps the answer, not the card
                    Submit(c, null, null, ("comboBoxCardType", "MC"), ("cardHolderName", "Jane Citizen"), ("cardIssuingBank", "NAB"),
                        ("EPS_CARDNUMBER", "5555444433331111"), ("EPS_EXPIRYMONTH", "06"), ("EPS_EXPIRYYEAR", "30"));
                    Assert.Contains("action=EDITCRN", c.Url.Query);
                    Assert.Contains("Error: 05 - Declined", c.Html);
                    // The stored row keeps the seed's masked reference and its 12/29 expiry after
                    // the refusal.
                    Assert.Equal("444433...111\t12\t29", PortalClient.Sql("SELECT CreditCardReference, CreditCardExpiryMonth, CreditCardExpiryYear FROM renvivik_finance.DebtorPaymentMethodsOnline WHERE DebtorID = 1001;"));
                    // Only the newest MessageLog row is read, so it is the one this bank answer
                    // wrote.
                    string log = PortalClient.Sql("SELECT Message FROM renvivik_dbo.MessageLog WHERE ProgramCode = 'ProcessBankTransactionDetails' ORDER BY MessageLogSeq DESC LIMIT 1;");
                    Assert.Contains("rescode=05", log);
                    Assert.Contains("CRN=100102001001", log);
                    // The new card number starts with 555544, and its absence shows that the log
                    // holds neither the number nor its first digits.
                    Assert.DoesNotContain("555544", log);

                    // Delete: the card is kept but hidden, and no longer listed
                    c.Get("managestoredcards.aspx");
                    // Delete posts back to the list page itself. Afterwards the row still exists,
                    // hidden and made inactive, with the modifier set to the member's portal id.
                    Submit(c, c.Url.ToString(), "deleteBtn");
                    Assert.DoesNotContain("444433...111", c.Html);
                    Assert.Equal("1\t0\t1001", PortalClient.Sql("SELECT HiddenFlag, ActiveFlag, ModifiedByPortalID FROM renvivik_finance.DebtorPaymentMethodsOnline WHERE DebtorID = 1001;"));
                }
            }
            finally { PortalClient.Sql(Card); }
        }

        [Fact]
        public void AnAmountWithThousandsSeparatorsIsTakenAsItsNumber()
        {
            using (var c = new PortalClient())
            {
                try
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("makepayment.aspx");
                    // Parsed with its comma, 1,250.50 is 1250.50, above zero, so the page stays on
                    // makepayment.aspx instead of going to the receipt page.
                    EnterAmount(c, "1,250.50");
                    Assert.Equal("makepayment.aspx", c.Page);
                    Assert.Contains("class=\"amountToPay\">1,250.50</span>", c.Html);
                }
                finally
                {
                    PortalClient.Sql($"DELETE FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';");
                }
            }
        }

        [Fact]
        public void CancellingAPaymentForgetsItAndAsksForTheAmountAgain()
        {
            using (var c = new PortalClient())
            {
                try
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("makepayment.aspx");
                    EnterAmount(c, "150.00");
                    Assert.Contains("class=\"amountToPay\">150.00</span>", c.Html);
                    // The URL passed is null, so Cancel posts back to the form's own action.
                    // Posting Cancel drops the payment the amount began.
                    Submit(c, null, "buttonCancel");
                    c.Get("makepayment.aspx");
                    // The amount popup's Next is back and the bank's reference field is gone, so
                    // the page again asks for an amount and shows 0.00.
                    Assert.Contains("uxMakePaymentAmount$buttonNext", c.Html);
                    Assert.DoesNotContain("EPS_REFERENCEID", c.Html);
                    Assert.Contains("class=\"amountToPay\">0.00</span>", c.Html);
                }
                finally
                {
                    PortalClient.Sql($"DELETE FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';");
                }
            }
        }

        /// <summary>
        /// Each amount runs as its own test with a new client and its own cleanup. The values are a
        /// negative number, text that is not a number, and zero.
        /// </summary>
        [Theory]
        [InlineData("-20.00")]
        [InlineData("twenty")]
        [InlineData("0")]
        public void ANegativeOrUnreadableAmountStartsNoCardPayment(string amount)
        {
            using (var c = new PortalClient())
            {
                try
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("makepayment.aspx");
                    EnterAmount(c, amount);
                    // nothing to pay: the receipt page, not the card form; no attempt is recorded
                    Assert.Equal("paymentreceipt.aspx", c.Page);
                    // Because the Comment tag is sent with the amount, a count of 0 shows no
                    // attempt row was written for any of the three amounts.
                    Assert.Equal("0", PortalClient.Sql($"SELECT COUNT(*) FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';"));
                }
                finally
                {
                    PortalClient.Sql($"DELETE FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';");
                }
            }
        }

        [Fact]
        public void ACardTypeWithASurchargeAddsItsPercentageToTheAmount()
        {
            using (var c = new PortalClient())
            {
                try
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("makepayment.aspx");
                    EnterAmount(c, "150.00");
                    // American Express carries 1.5%: 2.25 on 150.00; the bank is asked for 152.25
                    Submit(c, null, null, ("cardType", "AMEX"));
                    Assert.Contains("class=\"amountToPay\">152.25</span>", c.Html);
                    Assert.Contains("Surcharge: <span id=\"ctl00_masterPageContentPlaceHolder_labelSurchargeAmount\">2.25</span>", c.Html);
                    // The hidden amount sent to the bank already includes the surcharge, so the
                    // bank is asked for the surcharged total.
                    Assert.Equal("152.25", Hidden(c, "EPS_AMOUNT"));
                }
                finally
                {
                    PortalClient.Sql($"DELETE FROM renvivik_dbo.ReceiptsOnline WHERE Comment = '{Comment}';");
                }
            }
        }

        [Fact]
        public void MakePaymentTakesNoMemberFromItsAddress()
        {
            using (var c = new PortalClient())
            {
                // the payment page keeps the member it has (PortalBasePage leaves it out): an id not of her family is not refused
                c.SignIn("1001", "Parent#2026");
                // Id 900 is not in the member's family. The page still opens on its amount step
                // because it does not read a member from the query.
                c.Get("makepayment.aspx?id=900");
                Assert.Equal("makepayment.aspx", c.Page);
                Assert.Contains("uxMakePaymentAmount$buttonNext", c.Html);
            }
        }

        /// <summary>The amount popup's Next: the popup's script puts the option and the amount in its hidden field.</summary>
        static void EnterAmount(PortalClient c, string amount)
        {
            // The amount goes into the JSON string without checks or escaping, so "twenty" or
            // "1,250.50" reaches the page exactly as typed.
            string transaction = "{\"TransactionType\":\"DEB\",\"Total\":\"" + amount + "\",\"Description\":\"School fees account\"}";
            // The popup's Next is a postback to the page itself, because the URL is null and
            // Submit falls back to the form's action.
            Submit(c, null, "buttonNext", ("hiddenFieldTransactionType", transaction), ("dropdownDebtorStudents", "1001/2001"), ("memoComment", Comment));
        }

        /// <summary>
        /// Returns the HTML-decoded value of the hidden field whose full name ends in "$" plus the
        /// given id. When no field matches, the empty group value is returned, so the caller's
        /// assertion fails instead of an exception being thrown.
        /// </summary>
        static string Hidden(PortalClient c, string id)
        {
            // The pattern expects the name attribute before the value attribute within the same
            // tag, and it takes the first match on the page.
            var m = Regex.Match(c.Html, "name=\"[^\"]*\\$" + id + "\"[^>]* value=\"([^\"]*)\"");
            return WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>
        /// Sends the page's form as the browser does: its hidden fields, the given fields in place of those of the same name,
        /// the clicked button; to the page itself (a postback) or to another address (the bank's form action).
        /// </summary>
        static void Submit(PortalClient c, string url, string button, params (string Field, string Value)[] fields)
        {
            // A list, not a dictionary, keeps the fields in page order and lets the overrides be
            // appended after the page's own fields.
            var form = new List<(string Field, string Value)>();
            // The hidden inputs come first, in page order. They carry the page's own state between
            // requests, and for the bank's forms they carry the reference, the fingerprint and the
            // result URL.
            foreach (Match m in Regex.Matches(c.Html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"");
                var value = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                // An input without a name is skipped. A missing value attribute yields an empty
                // value, and values are HTML-decoded so entities such as &amp; go out as plain
                // characters.
                if (name.Success) form.Add((name.Groups[1].Value, WebUtility.HtmlDecode(value.Groups[1].Value)));
            }
            foreach (var f in fields)
            {
                // A short id becomes the full name that the page's own inputs use. Any hidden
                // field with that name is then removed, so the given value is the only one sent.
                string name = c.ControlName(f.Field);
                form.RemoveAll(x => x.Field == name);
                form.Add((name, f.Value));
            }
            // The button is only posted by name, with the value "x". The server treats that
            // field's presence as the button's click.
            if (button != null) form.Add((c.ControlName(button), "x"));
            if (url == null)
            {
                // Without a URL, the address is the first form's action, decoded because an action
                // holding a query has its & written as &amp;.
                var action = Regex.Match(c.Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
                // Resolving against the current URL turns a relative action into an absolute one
                // and leaves an absolute one, such as the bank's, as it is.
                url = new System.Uri(c.Url, WebUtility.HtmlDecode(action)).ToString();
            }
            // After this post the client holds the final page, the one reached after any redirects
            // such as the bank's return, so callers read c.Page, c.Url and c.Html from it.
            c.Post(url, form.ToArray());
        }
    }
}
