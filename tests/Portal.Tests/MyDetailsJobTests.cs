/*
 * Drives mydetails.aspx through a signed-in `PortalClient` and checks what reaches the database.
 * Each saving test first takes a `Mark` of the highest change-request and confirmation sequences.
 * It then reads only rows above that mark through `Changes` or direct SQL, and passes the mark to
 * `Restore` in `finally`. Form fields are found in the rendered HTML by regular expressions
 * (`Value`, `RowField`, the new-row lookups), so the tests depend on the markup's name and value
 * attributes. `GridCallback` rebuilds the post a grid sends after an earlier callback replaced its
 * contents.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: My Details (mydetails.aspx) with its medical grids and the confirmation of
    /// details, with the seed of Renvivik.Database/sql/64_mydetails.sql (student 2001's doctor, conditions,
    /// medications, allergies). A section is saved as its callback panel's callback (parameter 1, OneToOneFields) and
    /// confirmed through Miscelaneous_ajax.ashx. Each test removes the change requests and confirmations it made.
    /// </summary>
    public class MyDetailsJobTests
    {
        /// <summary>
        /// The personal section's callback panel: a callback on it with argument "1" saves that
        /// section's fields.
        /// </summary>
        const string Panel = "ctl00$masterPageContentPlaceHolder$callbackpanel_personal";

        /// <summary>
        /// One SQL row with two columns, which `PortalClient.Sql` returns tab-separated, e.g.
        /// "57\t12": the highest change-request sequence, then the highest confirmation sequence.
        /// `IFNULL` turns an empty table into 0, so the `&gt;` comparisons later still select every
        /// new row.
        /// </summary>
        static string Mark() { return PortalClient.Sql("SELECT IFNULL(MAX(ChangeRequestSeq), 0), (SELECT IFNULL(MAX(MyDetailsConfirmationsSeq), 0) FROM renvivik_dbo.MyDetailsConfirmations) FROM renvivik_dbo.CommunityMyDetailsChangeRequests;"); }

        static void Restore(string mark)
        {
            // `m[0]` bounds change requests and their changes; `m[1]` bounds confirmations. A mark
            // of "57\t12" removes changes and requests above 57 and confirmations above 12.
            var m = mark.Split('\t');
            // Only rows above the mark are deleted, so seed rows and rows from before the test
            // stay. The changes are removed with the same request bound as their requests.
            PortalClient.Sql($"DELETE FROM renvivik_dbo.CommunityMyDetailsChanges WHERE ChangeRequestSeq > {m[0]};" +
                             $"DELETE FROM renvivik_dbo.CommunityMyDetailsChangeRequests WHERE ChangeRequestSeq > {m[0]};" +
                             $"DELETE FROM renvivik_dbo.MyDetailsConfirmations WHERE MyDetailsConfirmationsSeq > {m[1]};");
        }

        static string Changes(string mark)
        {
            // One string for all changes made since the mark, ordered by `ChangeSeq`: fields
            // joined by '|' and rows by ';'. An example is "1001|MobilePhone|old|new|Update".
            // `CONCAT_WS` skips NULL arguments, so the empty slots between pipes in the expected
            // strings are empty values. When no rows match, `GROUP_CONCAT` yields NULL.
            return PortalClient.Sql("SELECT GROUP_CONCAT(CONCAT_WS('|', ID, FieldName, CurrentValue, NewValue, ActionType) ORDER BY ChangeSeq SEPARATOR ';') " +
                                    $"FROM renvivik_dbo.CommunityMyDetailsChanges WHERE ChangeRequestSeq > {mark.Split('\t')[0]};");
        }

        static string Value(PortalClient c, string field)
        {
            // Finds the input whose name ends in "$syn_" plus the field, taking the value
            // attribute that follows the name within the tag, then HTML-decodes it. When nothing
            // matches, the failed group's value is the empty string.
            return WebUtility.HtmlDecode(Regex.Match(c.Html, "name=\"[^\"]*\\$syn_" + field + "\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void ParentSeesDetailsAndMedicalGridsChangesHerMobileAndConfirms()
        {
            // Taken before any change so that `Changes` and `Restore` see only this test's rows.
            var mark = Mark();
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    Assert.Contains("href=\"mydetails.aspx\">My Details<", c.Html);

                    // her student's medical details: the doctor, then the grids of the seed
                    c.Get("mydetails.aspx?id=2001&item=medical");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("Dr A Patel", Value(c, "DoctorName"));
                    // The optional disabled attribute lets the row match whether the grid renders
                    // read-only or editable.
                    Assert.Matches("checked=\"checked\"( disabled=\"disabled\")? /><label for=\"[^\"]*GridMedicalConditions[^\"]*\">Asthma</label>", c.Html);
                    Assert.Contains(">Exercise-induced asthma</textarea>", c.Html);
                    Assert.Matches("checked=\"checked\"( disabled=\"disabled\")? /><label for=\"[^\"]*GridMedications[^\"]*\">Ventolin</label>", c.Html);
                    Assert.Contains(">4 puffs as needed</textarea>", c.Html);
                    // the small grids of each row's detail: the condition's medications and the medication's conditions
                    Assert.Matches("GridMedicalConditions_DXDetailRow0_gridviewMedications_[^\"]*_hyperlinkMedication_0\">Ventolin</a>", c.Html);
                    Assert.Matches("GridMedications_DXDetailRow0_gridviewMedicalConditions_[^\"]*_hyperlinkMedicalCondition_0\">Asthma</a>", c.Html);
                    Assert.Matches("checked=\"checked\"( disabled=\"disabled\")? /><label for=\"[^\"]*GridMedicalAllergies[^\"]*\">Peanuts</label>", c.Html);
                    Assert.Contains(">Anaphylaxis to peanuts</textarea>", c.Html);
                    // "Bee stings" is shown unticked (value "on" with no `checked` attribute). The
                    // allergy tests tick this row.
                    Assert.Matches("value=\"on\"( disabled=\"disabled\")? /><label for=\"[^\"]*GridMedicalAllergies[^\"]*\">Bee stings</label>", c.Html);

                    // her own details: she changes her mobile and saves the section
                    c.Get("mydetails.aspx?id=1001");
                    Assert.Equal("0400 111 222", Value(c, "MobilePhone"));
                    // Saves the section with the mobile field set. The single change row expected
                    // next records the stored value as current and the posted one as new.
                    c.Callback(Panel, "1", ("syn_MobilePhone", "0400 999 000"));
                    Assert.Equal("1001|MobilePhone|0400 111 222|0400 999 000|Update", Changes(mark));
                    // The request's originator is the signed-in parent, not the member whose
                    // details were changed.
                    Assert.Equal("1001", PortalClient.Sql($"SELECT OriginatorUserID FROM renvivik_dbo.CommunityMyDetailsChangeRequests WHERE ChangeRequestSeq > {mark.Split('\t')[0]};"));

                    // the school has not actioned it yet: the form shows the new value and that it awaits the school
                    c.Get("mydetails.aspx?id=1001");
                    Assert.Equal("0400 999 000", Value(c, "MobilePhone"));
                    // While unactioned, the form shows the pending value and quotes the stored one
                    // in the notice.
                    Assert.Contains("Change sent, awaiting the school (now 0400 111 222)", c.Html);

                    // she confirms the section (the confirm button's ajax call, with the member and section of hiddenfieldConfirm)
                    var confirm = WebUtility.HtmlDecode(Regex.Match(c.Html, "name=\"[^\"]*\\$hiddenfieldConfirm\" value=\"([^\"]*)\"").Groups[1].Value);
                    // The same JSON the confirm button posts. The keys differ in case from the
                    // params sent below ("MyDetailsMemberId" against "MyDetailsMemberID").
                    Assert.Equal("{\"MyDetailsMemberId\":1001,\"ConfirmationFlagID\":1}", confirm);
                    // The snapshot is sent URL-encoded; the expected row holds it with `%20`
                    // decoded to spaces.
                    c.Post("Miscelaneous_ajax.ashx", ("action", "InsertMydetailsConfirmation"),
                        ("params", "{\"MyDetailsMemberID\":1001,\"ConfirmationFlagID\":1,\"Snapshot\":\"Mobile%200400%20999%20000\"}"));
                    Assert.Equal(200, (int)c.Status);
                    // The expected row holds the member, the section's flag, the parent as both
                    // confirmer and modifier, and the manual reason the handler records.
                    Assert.Equal("1001\t1\t1001\t1001\tCommunity Portal\tMobile 0400 999 000", PortalClient.Sql(
                        "SELECT ID, ConfirmationFlagID, ConfirmedBy, ModifiedBy, ManualReason, Snapshot FROM renvivik_dbo.MyDetailsConfirmations " +
                        $"WHERE MyDetailsConfirmationsSeq > {mark.Split('\t')[1]};"));
                }
            }
            finally { Restore(mark); }
        }

        static string RowField(PortalClient c, int row, string id)
        {
            // The posted name of a cell's editor in the allergies grid, for example row 1 and the
            // activate checkbox give
            // "...$GridMedicalAllergies$cell1_0$checkboxMedicalAllergiesActivateFlag". The result
            // is empty when that editor is not in the current HTML.
            return Regex.Match(c.Html, "name=\"([^\"]*\\$GridMedicalAllergies\\$cell" + row + "_0\\$" + id + ")\"").Groups[1].Value;
        }

        const string AllergiesGrid = "ctl00$masterPageContentPlaceHolder$uxGridMedicalAllergies$GridMedicalAllergies";

        [Fact]
        public void TheLegalSectionTellsWhenHerStudentsLegalDetailsWereLastSubmitted()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("mydetails.aspx?id=2001&item=legal");
                // A member with a submission gets its date in the school's sentence; the next page
                // covers the member without one.
                Assert.Contains("<p class=\"myDetailsText\">Sam's legal information last submitted on 03/02/2026.</p>", c.Html);
                // nothing was submitted for Alex: the school's text for that
                c.Get("mydetails.aspx?id=2002&item=legal");
                Assert.Contains("<p class=\"myDetailsText\">No legal information has been submitted.</p>", c.Html);
            }
        }

        [Fact]
        public void TickingAnAllergyInTheMedicalGridSendsItAsAnInsertWithItsType()
        {
            var mark = Mark();
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("mydetails.aspx?id=2001&item=medical");
                    Assert.Contains("<option value=\"SEV\" selected=\"selected\">Severe</option>", c.Html);
                    // edit mode, then save: peanuts as they are, bee stings ticked with a description
                    c.Callback(AllergiesGrid, "{\"GridAction\":1}");
                    // `GridAction` 3 saves. Row 0 is posted unchanged and row 1 is ticked with
                    // only a description.
                    c.Callback(AllergiesGrid, "{\"GridAction\":3}",
                        (RowField(c, 0, "checkboxMedicalAllergiesActivateFlag"), "on"), (RowField(c, 0, "comboboxMedicalAllergiesSeverity"), "SEV"),
                        (RowField(c, 1, "checkboxMedicalAllergiesActivateFlag"), "on"), (RowField(c, 1, "memoMedicalAllergiesAllergyDescription"), "Swelling"));
                    // Row 0's four fields are sent as Updates even though old and new are equal.
                    // Row 1, which had no stored allergy, is sent as Inserts with empty current
                    // values, followed by its type code.
                    Assert.Equal("2001|ActiveFlag|True|True|Update;2001|SeverityCode|SEV|SEV|Update;2001|AllergyDescription|Anaphylaxis to peanuts|Anaphylaxis to peanuts|Update;" +
                                 "2001|AllergyTreatment|EpiPen, call 000|EpiPen, call 000|Update;" +
                                 "2001|ActiveFlag||True|Insert;2001|SeverityCode|||Insert;2001|AllergyDescription||Swelling|Insert;2001|AllergyTreatment|||Insert;" +
                                 "2001|MedicalAllergyTypeCode||BEE|Insert", Changes(mark));
                    // An allergy save raises the request's `MedicalFlag` to 1.
                    Assert.Equal("1\t1001", PortalClient.Sql($"SELECT MedicalFlag, OriginatorUserID FROM renvivik_dbo.CommunityMyDetailsChangeRequests WHERE ChangeRequestSeq > {mark.Split('\t')[0]};"));
                }
            }
            finally { Restore(mark); }
        }

        [Fact]
        public void AnAllergySheNeverHadLeftUntickedIsNotSent()
        {
            var mark = Mark();
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("mydetails.aspx?id=2001&item=medical");
                    // Saved without the edit-mode callback, with only row 0's fields posted. Row
                    // 1's checkbox is absent, which reads as unticked.
                    c.Callback(AllergiesGrid, "{\"GridAction\":3}",
                        (RowField(c, 0, "checkboxMedicalAllergiesActivateFlag"), "on"), (RowField(c, 0, "comboboxMedicalAllergiesSeverity"), "MILD"));
                    var changes = Changes(mark);
                    // Only row 0 changes; with row 1 never ticked, no Insert and no type code are
                    // written.
                    Assert.Contains("2001|SeverityCode|SEV|MILD|Update", changes);
                    Assert.DoesNotContain("Insert", changes);
                    Assert.DoesNotContain("BEE", changes);
                }
            }
            finally { Restore(mark); }
        }

        /// <summary>A grid's callback as the browser sends it after an earlier callback of that grid put its answer in the
        /// page: the page's hidden fields outside the grid, the answer's inside it, and the named fields.</summary>
        static string GridCallback(PortalClient c, string grid, string answer, string argument, params (string Field, string Value)[] fields)
        {
            // Order matters to the post: state fields from the pages, then the caller's fields,
            // then the callback id and argument.
            var form = new List<(string, string)>();
            foreach (var html in new[] { c.Html, answer })
                foreach (Match m in Regex.Matches(html, "<input[^>]*type=\"hidden\"[^>]*>"))
                {
                    var name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                    // A `ctl00$` field is taken from the page when it lies outside the grid, and
                    // from the answer when it lies inside it. The `==` between the two tests picks
                    // the source.
                    if (name.StartsWith("ctl00$") && name.StartsWith(grid + "$") == (html == answer))
                        form.Add((name, WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value)));
                    else if (name.StartsWith("__") && html == c.Html && name != "__EVENTTARGET" && name != "__EVENTARGUMENT")
                        form.Add((name, WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value)));
                }
            form.AddRange(fields);
            form.Add(("__CALLBACKID", grid));
            form.Add(("__CALLBACKPARAM", argument));
            // Posts back to the page currently open, with its query string, and returns the
            // callback's answer.
            return c.Post(c.Url.PathAndQuery.TrimStart('/'), form.ToArray()).Html;
        }

        // an editor's client object (and its marker while disabled), then what a value sent and not yet actioned shows: the
        // value the school has
        const string Script = "<script type=\"text/javascript\">[^<]*</script>(<input type=\"hidden\"[^>]*/>)?";
        /// <summary>
        /// `stored` goes into a regular expression as it is, so a value with pattern characters
        /// would match differently.
        /// </summary>
        static string Sent(string stored) { return "<div class=\"infoToolTip\" initialValue=\"" + stored + "\""; }
        const string MedicationsGrid = "ctl00$masterPageContentPlaceHolder$uxGridMedications$GridMedications";
        const string ConsentsGrid = "ctl00$masterPageContentPlaceHolder$uxGridConsents$GridConsentGiven";

        [Fact]
        public void AMedicationAddedInItsGridAndAConsentWithdrawnAreSentAndShownAsSentWhenOpenedAgain()
        {
            var mark = Mark();
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    // a condition's "Add a medication": the medications grid's new row, filled in and saved
                    c.Get("mydetails.aspx?id=2001&item=medical");
                    // The answer to "ADDNEWROW|" holds the new-row edit form, whose field names
                    // end in `$DXEditFormNew$` and the editor id.
                    var form = c.Callback(MedicationsGrid, "ADDNEWROW|");
                    string New(string id) => Regex.Match(form, "name=\"([^\"]*\\$DXEditFormNew\\$" + id + ")\"").Groups[1].Value;
                    GridCallback(c, MedicationsGrid, form, "CUSTOM|{\"GridAction\":3}", (New("comboboxMedication"), "EPI"),
                        (New("comboboxMedicationTypeCode"), "EMG"), (New("memoMedicationDosage"), "0.3 mg"));
                    // `StartsWith` checks the first seven Insert rows without pinning any rows
                    // after them.
                    Assert.StartsWith("2001|ActiveFlag||True|Insert;2001|Medication||EPI|Insert;2001|MedicationTypeCode||EMG|Insert;2001|MedicationDetails|||Insert;" +
                                      "2001|MedicationDosageDetails||0.3 mg|Insert;2001|MedicationAdministrationCode|||Insert;2001|MedicationExpiryDate|||Insert;", Changes(mark));
                    c.Get("mydetails.aspx?id=2001&item=medical");
                    // shown as sent (with what the school has: nothing)
                    Assert.Matches("checked=\"checked\"( disabled=\"disabled\")? /><label for=\"[^\"]*GridMedications[^\"]*\">EpiPen</label></span>" + Script + Sent("Unchecked"), c.Html);
                    Assert.Matches(">0.3 mg</textarea>" + Script + Sent("N/A"), c.Html);

                    // the photographs consent she gave, withdrawn in edit mode
                    c.Get("mydetails.aspx?id=2001&item=requirements");
                    var edit = c.Callback(ConsentsGrid, "{\"GridAction\":1}");
                    // Edit mode must leave the consent's checkbox enabled for the save to withdraw
                    // it.
                    Assert.DoesNotContain("DXDisabled", edit);
                    // A second mark after the medication insert, so the next `Changes` shows only
                    // the consent's rows. `Restore(mark)` still removes both, since the first mark
                    // is lower.
                    var mark2 = Mark();
                    // No fields are posted, so the consent's checkbox is missing from the form and
                    // saves as unticked: True becomes False.
                    GridCallback(c, ConsentsGrid, edit, "CUSTOM|{\"GridAction\":3}");
                    Assert.StartsWith("2001|ActiveFlag|True|False|Update;2001|ModifiedDate|", Changes(mark2));
                    c.Get("mydetails.aspx?id=2001&item=requirements");
                    // After reopening, the consent shows unticked, with "Checked" as the school's
                    // stored value.
                    Assert.Matches("value=\"on\"( disabled=\"disabled\")? /><label for=\"[^\"]*\">Photographs in school publications</label></span>" + Script + Sent("Checked"), c.Html);
                }
            }
            finally { Restore(mark); }
        }

        [Fact]
        public void AGridOfAPageOpenedBeforeAMedicationWasAddedIsStillEdited()
        {
            var mark = Mark();
            try
            {
                using (var c = new PortalClient())
                using (var other = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("mydetails.aspx?id=2001&item=medical");
                    // a medication added meanwhile (her other tab): the medications grid has a row more than c's page state tells of
                    other.SignIn("1001", "Parent#2026");
                    other.Get("mydetails.aspx?id=2001&item=medical");
                    // The second client, as the same member, adds the row. The first client's page
                    // state still describes the grid as it was before that row.
                    var form = other.Callback(MedicationsGrid, "ADDNEWROW|");
                    GridCallback(other, MedicationsGrid, form, "CUSTOM|{\"GridAction\":3}",
                        (Regex.Match(form, "name=\"([^\"]*\\$DXEditFormNew\\$comboboxMedication)\"").Groups[1].Value, "EPI"));
                    Assert.Contains("2001|Medication||EPI|Insert", Changes(mark));
                    // the allergies of c's page still open for editing
                    var edit = c.Callback(AllergiesGrid, "CUSTOM|{\"GridAction\":1}");
                    Assert.Equal(200, (int)c.Status);
                    // The negative lookahead requires a textarea without a disabled attribute, so
                    // the allergy's text is editable.
                    Assert.Matches("<textarea (?![^>]*disabled)[^>]*>EpiPen, call 000</textarea>", edit);
                }
            }
            finally { Restore(mark); }
        }

        [Fact]
        public void SavingASectionWithoutChangesSendsNoChangeRequest()
        {
            var mark = Mark();
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("mydetails.aspx?id=1001");
                    // Posting the stored value with nothing pending produces no change request at
                    // all.
                    c.Callback(Panel, "1", ("syn_MobilePhone", "0400 111 222"));
                    Assert.Equal("0", PortalClient.Sql($"SELECT COUNT(*) FROM renvivik_dbo.CommunityMyDetailsChangeRequests WHERE ChangeRequestSeq > {mark.Split('\t')[0]};"));
                }
            }
            finally { Restore(mark); }
        }

        [Fact]
        public void PuttingBackTheStoredValueOverAPendingChangeIsSentAsAChange()
        {
            var mark = Mark();
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("mydetails.aspx?id=1001");
                    // A pending change to the home phone, which the reopened form then shows.
                    c.Callback(Panel, "1", ("syn_HomePhone", "03 9555 9999"));
                    c.Get("mydetails.aspx?id=1001");
                    Assert.Equal("03 9555 9999", Value(c, "HomePhone"));
                    // the stored value again: equal to what is stored, but not to the pending change
                    c.Callback(Panel, "1", ("syn_HomePhone", "03 9555 1234"));
                    // Both requests keep the stored value as current; the second restores it as
                    // new.
                    Assert.Equal("1001|HomePhone|03 9555 1234|03 9555 9999|Update;1001|HomePhone|03 9555 1234|03 9555 1234|Update", Changes(mark));
                    c.Get("mydetails.aspx?id=1001");
                    Assert.Equal("03 9555 1234", Value(c, "HomePhone"));
                    // Once the latest request carries the stored value, the form shows that value
                    // and no awaiting notice.
                    Assert.DoesNotContain("Change sent, awaiting the school", c.Html);
                }
            }
            finally { Restore(mark); }
        }

        [Fact]
        public void AnotherFamilysMemberCannotBeOpened()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("mydetails.aspx?id=2003");
                // A member from outside her family redirects to the error page, which shows the
                // refused id and none of that member's details.
                Assert.Equal("error.aspx", c.Page);
                Assert.Contains("Invalid ID (2003).", c.Html);
                Assert.DoesNotContain("Kim", c.Html);
            }
        }
    }
}
