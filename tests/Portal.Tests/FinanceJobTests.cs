/*
 * Checks the finance page, the report display and the instalment handler for a signed-in parent,
 * comparing the rendered amounts, links and PDF text with the seeded ledgers and reading the
 * database directly where the page cannot show the effect. OpenFinance reaches a ledger only
 * through its side menu link, so each test also proves that the parent is offered that ledger, and
 * Cell builds the exact table cell markup the assertions look for. Tests that add rows remove them
 * in finally blocks: preview log rows above a noted maximum sequence, a temporary receipt, and the
 * saved instalment frequency.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: finance (fin.aspx: balance, receipts, statements, transactions), the report
    /// display (repdis.aspx: a statement, a receipt) and the instalment handler (finajax.ashx), with the seed of
    /// Renvivik.Database/sql/65_finance.sql (parent 1001's ledgers for Sam 2001 and Alex 2002, another family's 1002/2003).
    /// </summary>
    public class FinanceJobTests
    {
        /// <summary>
        /// Matching the whole cell, class included, makes an assertion fail if an amount appears in
        /// some other row of the table.
        /// </summary>
        static string Cell(string css, string text) { return "<td class=\"" + css + "\">" + text + "</td>"; }

        /// <summary>Signs the parent in and opens Finance for one of her ledgers through its side menu link.</summary>
        static PortalClient OpenFinance(int studentId)
        {
            var c = new PortalClient();
            c.SignIn("1001", "Parent#2026");
            Assert.Contains("href=\"fin.aspx\">Finance<", c.Html);
            c.Get("fin.aspx");
            // The ledger link carries the student as dsid and the parent as dbid. It is
            // HTML-encoded in the page, hence the decode before it is followed.
            var ledger = Regex.Match(c.Html, "href=\"(fin\\.aspx\\?dsid=" + studentId + "&amp;dbid=1001)\"");
            Assert.True(ledger.Success, "no side menu entry for the ledger of " + studentId);
            c.Get(System.Net.WebUtility.HtmlDecode(ledger.Groups[1].Value));
            // The caller owns the returned client and disposes of it through using.
            Assert.Equal("fin.aspx", c.Page);
            return c;
        }

        [Fact]
        public void ParentSeesHerBalanceReceiptsAndStatementsAndOpensAStatement()
        {
            // The highest preview log sequence before the test, or 0 when the table is empty. The
            // finally block deletes only rows above it, so rows from the seed or from earlier runs
            // survive.
            var lastLog = PortalClient.Sql("SELECT IFNULL(MAX(DebtorStatementsDocumentsPreviewLogSeq), 0) FROM renvivik_media.DebtorStatementsDocumentsPreviewLog;");
            try
            {
                using (var c = OpenFinance(2001))
                {
                    // the balance of Sam's ledger today: owing on the statements, the excursion not yet notified, next month's instalment
                    Assert.Contains("<td class=\"fin_UserIDCell\" colspan=\"2\">Jane&nbsp;Citizen / Sam Citizen</td>", c.Html);
                    // 1250.00 owing plus 80.00 not yet notified gives the overall balance of
                    // 1330.00. The 400.00 instalment not yet charged is shown on its own and is
                    // not added in.
                    Assert.Contains(Cell("fin_TotalOwingCell", "<b>$1250.00</b>"), c.Html);
                    Assert.Contains(Cell("fin_ChargesNotYetNotifiedCell", "$80.00"), c.Html);
                    Assert.Contains(Cell("fin_OverallBalanceCell", "$1330.00"), c.Html);
                    Assert.Contains(Cell("fin_InstalmentsNotChargedCell", "$400.00"), c.Html);
                    Assert.Contains("labelLastStatementAmount\">$1250.00</span>", c.Html);
                    // her receipts, newest first, each linking to its printed receipt
                    Assert.Matches("65003</td>.*65002</td>.*65001</td>", Regex.Replace(c.Html, "\\s+", " "));
                    Assert.Contains("repdis.aspx?md=2&rt=rcpt&rn=65002&rpn=6502&transSeq=6504", c.Html);
                    // her statements, and the transactions
                    Assert.Contains(Cell("fin_StatementDescriptionCell", "August statement"), c.Html);
                    Assert.Contains(Cell("fin_StatementBalanceCell", "$750.00"), c.Html);
                    Assert.Contains(Cell("fin_TransactionDescriptionCell", "Year 10 camp levy"), c.Html);
                    Assert.DoesNotContain("Music tuition", c.Html);

                    // the August statement opens in the report display: its stored PDF, and the page notes she saw it
                    var link = Regex.Match(c.Html, "href='(repdis\\.aspx\\?md=1&id=1001&pid=6503&sid=2001&rt=debstw&statementNumber=6503)'");
                    Assert.True(link.Success, "no report link for statement 6503");
                    c.Get(link.Groups[1].Value);
                    // The statement request ends on the document viewer, whose response body is
                    // the stored PDF itself.
                    Assert.Equal("viewdoc.aspx", c.Page);
                    Assert.StartsWith("%PDF-1.4", c.Html);
                    Assert.Contains("% Statement 6503 of debtor 1001/2001", c.Html);
                    c.Get("fin.aspx?dsid=2001&dbid=1001");
                    // Reloading the ledger shows the date the statement was last viewed. Today is
                    // formatted invariantly as d/MM/yyyy to match the page's format.
                    Assert.Matches("August statement</td>\\s*<td class=\"lastViewed\">" + DateTime.Now.ToString("d/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "</td>", c.Html);
                }
            }
            finally { PortalClient.Sql("DELETE FROM renvivik_media.DebtorStatementsDocumentsPreviewLog WHERE DebtorStatementsDocumentsPreviewLogSeq > " + lastLog + ";"); }
        }

        [Fact]
        public void ReceiptsStatementsAndTransactionsOfOneMonthOfTheYearOnly()
        {
            using (var c = OpenFinance(2001))
            {
                // May: the $1000 card payment only (the year left at "-" means this year)
                c.PostBack("fin_but", ("dropDownEditReceiptHistoryMonth", "5"));
                Assert.Equal("fin.aspx", c.Page);
                Assert.Contains(Cell("fin_ReceiptNumberCell", "65002"), c.Html);
                Assert.DoesNotContain(Cell("fin_ReceiptNumberCell", "65001"), c.Html);
                Assert.DoesNotContain(Cell("fin_ReceiptNumberCell", "65003"), c.Html);
                // the statements still show the last five; August of this year: the August statement only
                Assert.Contains("May statement", c.Html);
                // The statement filter is given both month and year. The year is worked out at run
                // time, so the test checks the current year whenever it runs.
                c.PostBack("fin_but", ("dropDownEditStatementHistoryMonth", "8"), ("dropDownEditStatementHistoryYear", DateTime.Now.Year.ToString()));
                Assert.Contains("August statement", c.Html);
                Assert.DoesNotContain("May statement", c.Html);
                Assert.DoesNotContain("December statement", c.Html);
                // August of last year: none
                c.PostBack("fin_but", ("dropDownEditStatementHistoryMonth", "8"), ("dropDownEditStatementHistoryYear", (DateTime.Now.Year - 1).ToString()));
                Assert.Contains("No statements found.", c.Html);
                // the transactions of July: the camp levy only
                Assert.Contains(Cell("fin_TransactionDescriptionCell", "Tuition fees Term 2"), c.Html);
                // Only the transaction month is posted here, so the filter again falls on the
                // current year.
                c.PostBack("fin_but", ("dropDownEditTransactionHistoryMonth", "7"));
                Assert.Contains(Cell("fin_TransactionDescriptionCell", "Year 10 camp levy"), c.Html);
                Assert.DoesNotContain(Cell("fin_TransactionDescriptionCell", "Tuition fees Term 2"), c.Html);
            }
        }

        [Fact]
        public void AnOverpaidLedgerShowsItsCreditAsPrepaidAndOwesNothing()
        {
            try
            {
                // A receipt of -1200.00, dated yesterday, is added to the ledger of student 2002
                // and pays off more than it owes. Total owing then shows 0.00, and the 219.50
                // surplus appears as prepaid.
                PortalClient.Sql("INSERT INTO renvivik_finance.DebtorTransactions (TransactionSeq, DebtorID, DebtorStudentID, TransactionDate, TransactionType, " +
                                 "PortalDescription, TransactionAmount, ReceiptNumber, PostingNumber, PaymentMethod) " +
                                 "VALUES (6590, 1001, 2002, CURDATE() - INTERVAL 1 DAY, 'REC', 'Payment - thank you', -1200.00, 65090, 6501, 'BPAY');");
                using (var c = OpenFinance(2002))
                {
                    Assert.Contains("<td class=\"fin_UserIDCell\" colspan=\"2\">Jane&nbsp;Citizen / Alex Citizen</td>", c.Html);
                    Assert.Contains(Cell("fin_TotalOwingCell", "<b>$0.00</b>"), c.Html);
                    Assert.Contains(Cell("fin_PrepaidCell", "$219.50"), c.Html);
                    Assert.Contains(Cell("fin_ReceiptNumberCell", "65090"), c.Html);
                    Assert.DoesNotContain("fin_ChargesNotYetNotifiedCell", c.Html);
                }
            }
            finally { PortalClient.Sql("DELETE FROM renvivik_finance.DebtorTransactions WHERE TransactionSeq = 6590;"); }
        }

        [Fact]
        public void AnotherFamilysLedgerAndStatementAreRefused()
        {
            // Noted for the same clean-up as in the statement test, in case the refused request
            // writes a preview row.
            var lastLog = PortalClient.Sql("SELECT IFNULL(MAX(DebtorStatementsDocumentsPreviewLogSeq), 0) FROM renvivik_media.DebtorStatementsDocumentsPreviewLog;");
            try
            {
                using (var c = OpenFinance(2001))
                {
                    // their ledger asked for by address: nothing of it is shown
                    c.Get("fin.aspx?dsid=2003&dbid=1002");
                    Assert.Equal("fin.aspx", c.Page);
                    Assert.DoesNotContain("$900.00", c.Html);
                    Assert.DoesNotContain("6505", c.Html);
                    Assert.DoesNotContain("65009", c.Html);
                    Assert.Contains("No statements found.", c.Html);
                    // their statement in the report display: refused
                    c.Get("repdis.aspx?md=1&id=1002&pid=6505&sid=2003&rt=debstw&statementNumber=6505");
                    Assert.Equal("error.aspx", c.Page);
                    Assert.Contains("Sorry I could not find the statement you were looking for.", c.Html);
                    Assert.DoesNotContain("%PDF", c.Html);
                }
            }
            finally { PortalClient.Sql("DELETE FROM renvivik_media.DebtorStatementsDocumentsPreviewLog WHERE DebtorStatementsDocumentsPreviewLogSeq > " + lastLog + ";"); }
        }

        [Fact]
        public void AMemberWithoutLedgersHasNoFinance()
        {
            using (var c = new PortalClient())
            {
                // The student's own account has no ledgers, so the menu leaves Finance out, and
                // asking for the page directly ends on the error page.
                c.SignIn("2001", "Student#2026");
                Assert.Equal("intro.aspx", c.Page);
                Assert.DoesNotContain("href=\"fin.aspx\"", c.Html);
                c.Get("fin.aspx");
                Assert.Equal("error.aspx", c.Page);
                Assert.Contains("You currently don't have any community members associated with the 'Finance' page.", c.Html);
            }
        }

        [Fact]
        public void AReceiptOpensAsAPdfOfItsRowWithItsAmount()
        {
            using (var c = OpenFinance(2001))
            {
                // receipt 65003 was banked to the operating account (stationery A): the report rcptA.rpt prints it
                var link = Regex.Match(c.Html, "href='(repdis\\.aspx\\?md=2&rt=rcpt&rn=65003&rpn=6501&transSeq=6506)'");
                Assert.True(link.Success, "no receipt link for 65003");
                c.Get(link.Groups[1].Value);
                Assert.Equal("repdis.aspx", c.Page);
                // The content type is checked together with the body, so a PDF served under
                // another type would fail.
                Assert.Contains("Content-Type: application/pdf", c.ContentHeaders);
                Assert.StartsWith("%PDF-", c.Html);
                Assert.Contains("(rcptA.rpt) Tj", c.Html);
                Assert.Contains("(    ReceiptNumber: 65003) Tj", c.Html);
                Assert.Contains("(    Amount: 500.00) Tj", c.Html);
                Assert.Contains("(    PaymentMethod: EFTPOS) Tj", c.Html);
                // the receipt's selection reads that receipt only
                Assert.DoesNotContain("65001", c.Html);
            }
        }

        [Fact]
        public void InstalmentFrequencyIsSavedForTheLedgerOpenedOnFinanceOnly()
        {
            // Lists the override for each of the parent's ledgers in student order, with - for
            // NULL. The finally block sets them all back to NULL.
            const string Saved = "SELECT IFNULL(OverrideInstalmentFreq, '-') FROM renvivik_finance.Debtors WHERE DebtorID = 1001 ORDER BY DebtorStudentID;";
            try
            {
                using (var c = new PortalClient())
                {
                    // not opened Finance in this session: no ledger to save it for
                    c.SignIn("1001", "Parent#2026");
                    c.Get("finajax.ashx?action=saveInstallmentFrequency&installmentFrequencyCode=M");
                    Assert.Equal("{\"err\":\"1\",\"errorMessage\":\"Debtor ID \\u0027-1\\u0027 is not valid\"}", c.Html);
                }
                using (var c = OpenFinance(2002))
                {
                    // An unknown frequency code is refused with an error, and nothing is saved.
                    c.Get("finajax.ashx?action=saveInstallmentFrequency&installmentFrequencyCode=X");
                    Assert.Equal("{\"err\":\"1\",\"errorMessage\":\"Code \\u0027X\\u0027 is not found in lookup table.\"}", c.Html);
                    c.Get("finajax.ashx?action=saveInstallmentFrequency&installmentFrequencyCode=M");
                    Assert.Equal("{\"err\":\"0\"}", c.Html);
                    // Only the ledger opened last, that of student 2002 and second in student
                    // order, receives M. The ledger of 2001 stays NULL and reads back as -.
                    Assert.Equal("-\nM", PortalClient.Sql(Saved));
                }
            }
            finally { PortalClient.Sql("UPDATE renvivik_finance.Debtors SET OverrideInstalmentFreq = NULL WHERE DebtorID = 1001;"); }
        }
    }
}
