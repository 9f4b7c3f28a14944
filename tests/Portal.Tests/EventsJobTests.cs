/*
 * Exercises the events list, its AJAX status handler and the multi-step excursion wizard through
 * sessions signed in as the parent, checking both the rendered HTML and the rows left in the
 * database. Tests that alter seeded rows do so with direct SQL and put the seed back in a finally
 * block, so every later test starts from the same data whatever the order or outcome.
 * OpenConsentStep and Consent are shared helpers: the first walks the camp excursion to its
 * consent step, and the second reads the generated name of a consent check box from the current
 * page so that a post-back can tick it.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: events (events.aspx with Events_ajax.ashx) and excursions (ExcursionDetails.aspx
    /// with the consent wizard of UserControlsExcursionDetails), with the seed of Renvivik.Database/sql/61_events.sql:
    /// Presentation Night for both students (pending), the Athletics Carnival (Alex's apology), the Year 10 camp, an
    /// excursion asking an overall consent, a photo consent and a required medical consent, and Sam's museum visit, asking
    /// his medical details (64_mydetails.sql) to be confirmed first, and his snow trip, asking every check of the wizard.
    /// </summary>
    public class EventsJobTests
    {
        /// <summary>
        /// UniqueID of the events grid, used as the event target for grid callbacks such as opening
        /// a detail row.
        /// </summary>
        const string Grid = "ctl00$masterPageContentPlaceHolder$gridEvents";

        [Fact]
        public void ParentSeesHerStudentsEventsWithTheirStatusAndDetailsFromTheMenu()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // The menu href is read from the page rather than hard-coded, so the test also
                // proves that the menu offers it.
                var link = Regex.Match(c.Html, "href=\"([^\"]+)\">Events<");
                Assert.True(link.Success, "no Events menu item");
                c.Get(link.Groups[1].Value);
                Assert.Equal(200, (int)c.Status);
                Assert.Equal("events.aspx", c.Page);
                Assert.Contains("<h2>Renvivik College events</h2>", c.Html);
                // one row per invitee: Presentation Night for both students, pending, each with an active apology button
                Assert.Matches("Presentation Night</td><td>Alex Citizen</td><td>Pending</td>", c.Html);
                Assert.Matches("Presentation Night</td><td>Sam Citizen</td><td>Pending</td>", c.Html);
                // The apology call carries the student ID and the event number, quoted. Its
                // presence shows that the pending row still accepts an apology.
                Assert.Contains("_Syn.Events.Status.SetApology(2001, \"1\", 0)", c.Html);
                // Alex's apology for the carnival is shown, and cannot be sent again
                Assert.Matches("Athletics Carnival</td><td>Alex Citizen</td><td>Apology</td>", c.Html);
                Assert.DoesNotContain("SetApology(2002, \"2\"", c.Html);
                // the excursion is not an event
                Assert.DoesNotContain("Year 10 Camp", c.Html);

                // Details of Sam's row: dates, the comment and the school hall
                var row = Regex.Matches(c.Html, "<tr class=\"dxgvDataRow\" data-key=\"([^\"]+)\"");
                // Each data row has a key of the form eventNumber_studentID, but DETAILROW takes
                // the row's position, so the index of key 1_2001 is found first. If that key were
                // missing, FindIndex would give -1 and the detail assertions below would fail.
                int samIndex = row.Cast<Match>().ToList().FindIndex(m => m.Groups[1].Value == "1_2001");
                c.PostBackEvent(Grid, "DETAILROW|" + samIndex);
                Assert.Equal(200, (int)c.Status);
                // The stored comment is rendered with its line break as a br tag, and the
                // location's directions appear in their own div.
                Assert.Contains("Awards for the year's achievements.<br />Families welcome.", c.Html);
                Assert.Contains("School Hall", c.Html);
                Assert.Contains("<div>Enter by the north doors.</div>", c.Html);
                Assert.Contains("value=\"Close\"", c.Html);
            }
        }

        [Fact]
        public void EventWithNoTicketsLeftIsMarkedSoldOutButAnUncappedOneIsNot()
        {
            try
            {
                // Capping event 2 at one ticket and recording one ticket bought for student 2002
                // fills it. The finally block puts both values back to 0, the same state in which
                // Presentation Night must show no sold-out mark.
                PortalClient.Sql("UPDATE renvivik_dbo.Events SET MaximumAttendance = 1 WHERE EventsSeq = 2;"
                    + "UPDATE renvivik_dbo.CommunityEventsCurrent SET TicketsPurchased = 1 WHERE ID = 2002 AND EventsSeq = 2");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("events.aspx");
                    Assert.Contains("<td>Athletics Carnival <span class=\"soldOut\">(sold out)</span></td>", c.Html);
                    Assert.Contains("<td>Presentation Night</td>", c.Html);
                }
            }
            finally
            {
                // Restores the seed so that the other event tests do not see the carnival as sold
                // out.
                PortalClient.Sql("UPDATE renvivik_dbo.Events SET MaximumAttendance = 0 WHERE EventsSeq = 2;"
                    + "UPDATE renvivik_dbo.CommunityEventsCurrent SET TicketsPurchased = 0 WHERE ID = 2002 AND EventsSeq = 2");
            }
        }

        [Fact]
        public void ParentGivesConsentForHerStudentsExcursionThroughTheWizard()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    Assert.Contains("href=\"ExcursionDetails.aspx\">Excursions<", c.Html);
                    c.Get("ExcursionDetails.aspx?id=2001");
                    Assert.Contains("Year 10 Camp - Canberra", c.Html);
                    // The open link sits in an inline handler with HTML-encoded quotes and
                    // ampersands. The captured query is decoded before it is appended to the page
                    // name.
                    var open = Regex.Match(c.Html, "window.location=&#39;(\\?Event=3&amp;Step=1&amp;id=2001)&#39;");
                    Assert.True(open.Success, "no open link for the camp");

                    // step 1: the excursion's details
                    c.Get("ExcursionDetails.aspx" + System.Net.WebUtility.HtmlDecode(open.Groups[1].Value));
                    Assert.Contains("Three days of outdoor education in Canberra.", c.Html);
                    Assert.Contains("Hiking boots, a warm jacket and a sleeping bag.", c.Html);
                    Assert.Contains("Canberra Youth Camp", c.Html);
                    Assert.Contains("<a>Give Consent</a>", c.Html);

                    // step 6 (the medical forms are not asked for): the consents, then given
                    c.PostBack("ButtonNextStep");
                    Assert.EndsWith("step=6", c.Url.Query);
                    Assert.Contains("I give permission for my child to attend the Year 10 Camp in Canberra.", c.Html);
                    // Ticks overall consent 1 and additional consent 3 and leaves consent 2
                    // unticked. The values repeat those the page renders, with 0 in the second
                    // place because no answer is stored yet.
                    c.PostBack("ButtonNextStep", (Consent(c, "Overall", 0), "1_0"), (Consent(c, "Additional", 1), "3_0_True"));
                    Assert.Equal("excursiondetails.aspx", c.Page);
                    Assert.Contains("<i class=\" si-tick-outline \"></i>", c.Html);
                }
                // Every consent of event 3 gets a row whether or not it was ticked, so the
                // unticked consent 2 is stored with flag 0 and NOTGIVEN. The Sql result separates
                // columns with tabs and rows with newlines, ordered by consent number.
                Assert.Equal("1\t1\tGIVEN\n2\t0\tNOTGIVEN\n3\t1\tGIVEN", PortalClient.Sql(
                    "SELECT EventConsentSeq, ConsentGivenFlag, ConsentStatusCode FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001 AND ConsentGivenByID = 1001 ORDER BY 1"));
            }
            finally
            {
                // Removing the answers restores the seed, which has none for this student and
                // event. The test of unticked consents counts on there being zero rows.
                PortalClient.Sql("DELETE FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001");
            }
        }

        [Fact]
        public void ConsentToAnExcursionAskingForItMailsTheConfirmationToTheParent()
        {
            try
            {
                // the camp asks for a confirmation (ConfirmationEmailFlag): it reaches her address
                var before = PortalClient.Mails();
                using (var c = OpenConsentStep())
                {
                    c.PostBack("ButtonNextStep", (Consent(c, "Overall", 0), "1_0"), (Consent(c, "Additional", 1), "3_0_True"));
                    Assert.Equal("excursiondetails.aspx", c.Page);
                }
                string mail = PortalClient.NewMail(before, m => m.Contains("Subject: Consent given:"));
                Assert.NotNull(mail);
                Assert.Contains("To: jane.citizen@example.org", mail);
                Assert.Contains("Subject: Consent given: Year 10 Camp - Canberra for Sam Citizen", mail);
                Assert.Contains("Dear Mrs Citizen,", mail);
                Assert.Contains("You have given consent for Sam to attend Year 10 Camp - Canberra from ", mail);
                Assert.Contains(" at Canberra Youth Camp.", mail);
                Assert.Contains("I give permission for my child to attend the Year 10 Camp in Canberra.", mail);

                // without the flag, the consent is stored and nothing is mailed
                PortalClient.Sql("DELETE FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001;"
                    + "UPDATE renvivik_dbo.Events SET ConfirmationEmailFlag = 0 WHERE EventsSeq = 3");
                before = PortalClient.Mails();
                using (var c = OpenConsentStep())
                {
                    c.PostBack("ButtonNextStep", (Consent(c, "Overall", 0), "1_0"), (Consent(c, "Additional", 1), "3_0_True"));
                    Assert.Equal("excursiondetails.aspx", c.Page);
                }
                // Storage is checked in the database, because the page gives no sign of whether a
                // mail was sent.
                Assert.Equal("1", PortalClient.Sql("SELECT ConsentGivenFlag FROM renvivik_dbo.EventAttendeeConsents WHERE EventConsentSeq = 1 AND AttendeeID = 2001"));
                // Pauses for a second so that a mail still on its way to the sink would be seen
                // before the test asserts that none arrived.
                Thread.Sleep(1000);
                Assert.DoesNotContain(PortalClient.Mails().Except(before).Select(File.ReadAllText), m => m.Contains("Subject: Consent given:"));
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001;"
                    + "UPDATE renvivik_dbo.Events SET ConfirmationEmailFlag = 1 WHERE EventsSeq = 3");
            }
        }

        [Fact]
        public void ConsentNotTickedOrWithoutARequiredConsentIsNotGiven()
        {
            using (var c = OpenConsentStep())
            {
                // The first post has nothing ticked and stays on step 6 with an error. The second
                // ticks only the overall consent, and the missing required consent also keeps the
                // wizard on step 6.
                c.PostBack("ButtonNextStep");
                Assert.EndsWith("step=6", c.Url.Query);
                Assert.Contains("Consent has not been given", c.Html);

                c.PostBack("ButtonNextStep", (Consent(c, "Overall", 0), "1_0"));
                Assert.EndsWith("step=6", c.Url.Query);
                Assert.Contains("This consent is required: I consent to emergency medical treatment being given to my child.", c.Html);
            }
            // Neither refused post may leave a partial answer in the table.
            Assert.Equal("0", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001"));
        }

        [Fact]
        public void PaidExcursionWithOneOnlinePaymentOptionAsksForItsPayment()
        {
            try
            {
                // the museum visit costs $20, paid online through the fees account option (level two only)
                PortalClient.Sql("UPDATE renvivik_dbo.Events SET Price = 20, OnlinePaymentOptionLevelTwoSeq = 1, ValidPaymentGatewayFlag = 1 WHERE EventsSeq = 4");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("ExcursionDetails.aspx?Event=4&Step=1&id=2001");
                    Assert.Contains("<a>Excursion payment</a>", c.Html);
                }
            }
            finally
            {
                PortalClient.Sql("UPDATE renvivik_dbo.Events SET Price = 0, OnlinePaymentOptionLevelTwoSeq = 0, ValidPaymentGatewayFlag = 0 WHERE EventsSeq = 4");
            }
        }

        [Fact]
        public void MedicalDetailsAskedByAnExcursionMustBeConfirmedBeforeItsConsent()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("ExcursionDetails.aspx?Event=4&Step=1&id=2001");
                Assert.Contains("A day at the Science Museum.", c.Html);
                Assert.Contains("<a>Confirm Medical Details</a>", c.Html);
                // the consent step cannot be skipped to: the first step not done is shown
                c.Get("ExcursionDetails.aspx?step=6");
                Assert.EndsWith("step=1", c.Url.Query);
                c.PostBack("ButtonNextStep");
                Assert.EndsWith("step=2", c.Url.Query);
                Assert.Contains("Exercise-induced asthma", c.Html);
                Assert.Contains("Anaphylaxis to peanuts", c.Html);
                Assert.Contains("I confirm the medical details of Sam Citizen are correct.", c.Html);

                // Posting without the step's check box keeps the wizard on step 2 with a prompt.
                c.PostBack("ButtonNextStep");
                Assert.EndsWith("step=2", c.Url.Query);
                Assert.Contains("Please confirm the details before you continue.", c.Html);
                // The field name is the full UniqueID of the step's check box, and on is the value
                // a browser posts for a ticked box that has no value attribute. The museum visit
                // asks for no further checks, so this post goes on to step 6.
                c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep2", "on"));
                Assert.EndsWith("step=6", c.Url.Query);
                Assert.Contains("I give permission for my child to visit the Science Museum.", c.Html);
            }
            // Walking up to the consent step stores no answer for event 4.
            Assert.Equal("0", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 4 AND AttendeeID = 2001"));
        }

        [Fact]
        public void ExcursionAskingEveryCheckGoesThroughEachStepAndNamesTheRequiredImmunisationNotGiven()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("ExcursionDetails.aspx?Event=5&Step=1&id=2001");
                Assert.Contains("Two days of skiing at Mt Buller.", c.Html);
                c.PostBack("ButtonNextStep");
                Assert.EndsWith("step=2", c.Url.Query);
                c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep2", "on"));
                // step 3: both immunisations are required, Sam has had MMR only
                Assert.EndsWith("step=3", c.Url.Query);
                // Event 5 requires two immunisations and only one is recorded, so the page names
                // the missing one. The wizard still moves to step 4 once the box is ticked, so the
                // missing immunisation does not hold the parent back.
                Assert.Contains("This excursion requires immunisations not yet recorded: Tetanus.</div>", c.Html);
                Assert.Contains("<td>Measles, mumps, rubella</td><td>True</td><td>2014-05-02</td>", c.Html);
                c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep3", "on"));
                Assert.EndsWith("step=4", c.Url.Query);
                Assert.Contains("value=\"Vegetarian\"", c.Html);
                // Stored requirements come back as form values, the diet in an input and the note
                // in a textarea.
                Assert.Contains(">Uses his inhaler before exercise.</textarea>", c.Html);
                c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep4", "on"));
                Assert.EndsWith("step=5", c.Url.Query);
                Assert.Contains("Swims 200 m", c.Html);
                c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep5", "on"));
                Assert.EndsWith("step=6", c.Url.Query);
                Assert.Contains("I give permission for my child to go on the snow trip.", c.Html);
            }
        }

        [Fact]
        public void AStudentNameWithMarkupIsShownAsTextOnTheRequirementsAndAbilitiesSteps()
        {
            try
            {
                // Puts markup into the stored name. The finally block restores the plain name that
                // the other tests expect.
                PortalClient.Sql("UPDATE renvivik_dbo.Community SET NameExternal = 'Sam <b>Citizen</b>' WHERE ID = 2001");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("ExcursionDetails.aspx?Event=5&Step=1&id=2001");
                    c.PostBack("ButtonNextStep");
                    c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep2", "on"));
                    c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep3", "on"));
                    // The encoded angle brackets show that the name is written as text, neither
                    // stripped nor rendered as bold.
                    Assert.Contains("Please check the requirements held for Sam &lt;b&gt;Citizen&lt;/b&gt;.", c.Html);
                    Assert.Contains("I confirm the requirements of Sam &lt;b&gt;Citizen&lt;/b&gt; are correct.", c.Html);
                    c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep4", "on"));
                    Assert.Contains("I confirm the abilities of Sam &lt;b&gt;Citizen&lt;/b&gt; are correct.", c.Html);
                }
            }
            finally
            {
                PortalClient.Sql("UPDATE renvivik_dbo.Community SET NameExternal = 'Sam Citizen' WHERE ID = 2001");
            }
        }

        [Fact]
        public void HealthcareStepShowsSamsStoredBloodGroupMedicareEmergencyContactAndDoctor()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("ExcursionDetails.aspx?Event=5&Step=1&id=2001");
                c.PostBack("ButtonNextStep");
                c.PostBack("ButtonNextStep", ("ctl00$masterPageContentPlaceHolder$uxStep$CheckboxStep2", "on"));
                Assert.EndsWith("step=3", c.Url.Query);
                // what 64_mydetails.sql keeps of Sam (CommunityMedical), in the sections the snow trip asks to check
                Assert.Matches("id=\"[^\"]*EventBloodType\">O\\+</span>", c.Html);
                Assert.Matches("name=\"[^\"]*TextBoxEventMedicareNumber\"[^>]*value=\"2950 12345 1\"", c.Html);
                Assert.Matches("name=\"[^\"]*TextBoxEventMedicareExpires\"[^>]*value=\"31/03/2029\"", c.Html);
                Assert.Matches("name=\"[^\"]*TextBoxEmgName\"[^>]*value=\"Mr Ben Citizen\"", c.Html);
                Assert.Matches("name=\"[^\"]*TextBoxDocName\"[^>]*value=\"Dr A Patel\"", c.Html);
                Assert.Matches("name=\"[^\"]*TextBoxDocPhone\"[^>]*value=\"03 9555 7000\"", c.Html);
                // health insurance and the dentist are not asked by this excursion
                Assert.DoesNotContain("TextBoxPrivateHealthFund", c.Html);
                Assert.DoesNotContain("TextBoxDentistName", c.Html);
            }
        }

        [Fact]
        public void ConsentAlreadyGivenIsShownTickedWhenTheExcursionIsOpenedAgain()
        {
            try
            {
                // Seeds stored answers for consents 1 and 3 of event 3, so that the consent step
                // opens with existing answers.
                PortalClient.Sql("INSERT INTO renvivik_dbo.EventAttendeeConsents (EventsSeq, EventConsentSeq, AttendeeID, ConsentGivenFlag, ConsentGivenByID, ConsentStatusCode) "
                    + "VALUES (3, 1, 2001, 1, 1001, 'GIVEN'), (3, 3, 2001, 1, 1001, 'GIVEN')");
                using (var c = OpenConsentStep())
                {
                    var seq = PortalClient.Sql("SELECT EventAttendeeConsentSeq FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001 AND EventConsentSeq = 1");
                    // A stored answer is rendered checked, with its row's sequence number in the
                    // value. Consent 2 has no stored answer, so it shows 0 and is unchecked.
                    Assert.Matches("checkboxlistExcursionOverallConsent\\$0\" value=\"1_" + seq + "\" checked=\"checked\"", c.Html);
                    Assert.Matches("checkboxlistExcursionAdditionalConsents\\$0\" value=\"2_0_False\" />", c.Html);
                    // giving it again keeps one answer per consent
                    c.PostBack("ButtonNextStep", (Consent(c, "Overall", 0), "1_" + seq), (Consent(c, "Additional", 1), "3_0_True"));
                    Assert.Equal("excursiondetails.aspx", c.Page);
                }
                Assert.Equal("3", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001"));
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.EventAttendeeConsents WHERE EventsSeq = 3 AND AttendeeID = 2001");
            }
        }

        [Fact]
        public void AnAdditionalConsentWithoutADescriptionHidesNoneOfTheOthers()
        {
            try
            {
                // Adds consent 90 to event 3 with no description and sort order 25. The two seeded
                // additional consents must still be listed, at positions 0 and 1.
                PortalClient.Sql("INSERT INTO renvivik_dbo.EventConsents (EventConsentSeq, EventsSeq, EventConsentDescription, OverallFlag, RequiredFlag, SortOrder) "
                    + "VALUES (90, 3, '', 0, 0, 25)");
                using (var c = OpenConsentStep())
                {
                    Assert.Matches("checkboxlistExcursionAdditionalConsents\\$0\" value=\"2_", c.Html);
                    Assert.Matches("checkboxlistExcursionAdditionalConsents\\$1\" value=\"3_", c.Html);
                }
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.EventConsents WHERE EventConsentSeq = 90");
            }
        }

        [Fact]
        public void StatusOfAMemberOutsideTheFamilyOrOfAnUnknownStatusIsRefused()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // Student 2003 is outside the parent's family, so the request is refused with 400.
                // An unknown status code for her own student gives 500 instead.
                c.Get("Events_ajax.ashx?action=SaveStatus&CommunityID=2003&EventsSeq=1&EventStatusSynergyMeaning=LOCKEDATTEND&OnlinePaymentOptionLevelTwoSeq=0");
                Assert.Equal(400, (int)c.Status);
                Assert.Contains("Invalid request, cannot save status.", c.Html);
                c.Get("Events_ajax.ashx?action=SaveStatus&CommunityID=2001&EventsSeq=1&EventStatusSynergyMeaning=NOSUCH&OnlinePaymentOptionLevelTwoSeq=0");
                Assert.Equal(500, (int)c.Status);
                Assert.Contains("Possible invalid request, cannot save status.", c.Html);
            }
            // Neither refused request may change the seeded pending status.
            Assert.Equal("PEND", PortalClient.Sql("SELECT EventStatus FROM renvivik_dbo.CommunityEventsCurrent WHERE ID = 2001 AND EventsSeq = 1"));
        }

        [Fact]
        public void ConfirmedAttendanceIsStoredAndShown()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    // The handler maps the status meaning to a stored code: LOCKEDATTEND is stored
                    // as CONF, and the list then shows it as Confirmed.
                    c.Get("Events_ajax.ashx?action=SaveStatus&CommunityID=2001&EventsSeq=1&EventStatusSynergyMeaning=LOCKEDATTEND&OnlinePaymentOptionLevelTwoSeq=0");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("CONF", PortalClient.Sql("SELECT EventStatus FROM renvivik_dbo.CommunityEventsCurrent WHERE ID = 2001 AND EventsSeq = 1"));
                    c.Get("events.aspx");
                    Assert.Matches("Presentation Night</td><td>Sam Citizen</td><td>Confirmed</td>", c.Html);
                    // a confirmed attendance takes no apology
                    Assert.DoesNotContain("SetApology(2001, \"1\"", c.Html);
                }
            }
            finally
            {
                // Puts back the seeded pending status that the list test expects.
                PortalClient.Sql("UPDATE renvivik_dbo.CommunityEventsCurrent SET EventStatus = 'PEND' WHERE ID = 2001 AND EventsSeq = 1");
            }
        }

        /// <summary>Signs the parent in and opens Sam's camp up to its consent step (step 6).</summary>
        static PortalClient OpenConsentStep()
        {
            // The caller owns the returned client and disposes of it, which is why every caller
            // wraps the call in using.
            var c = new PortalClient();
            c.SignIn("1001", "Parent#2026");
            c.Get("ExcursionDetails.aspx?Event=3&Step=1&id=2001");
            // The camp asks for none of steps 2 to 5, so one Next reaches the consents. The
            // assertion stops every caller early if that ever changes.
            c.PostBack("ButtonNextStep");
            Assert.EndsWith("step=6", c.Url.Query);
            return c;
        }

        /// <summary>The full name of the check box of a consent (Overall or Additional) at an index on step 6.</summary>
        static string Consent(PortalClient c, string list, int index)
        {
            // The optional s lets one pattern match both checkboxlistExcursionOverallConsent and
            // checkboxlistExcursionAdditionalConsents. The index is the position in the rendered
            // list, so Additional with index 1 is the second additional box shown (consent 3 in
            // the seed), not consent number 1.
            var m = Regex.Match(c.Html, "name=\"([^\"]*checkboxlistExcursion" + list + "Consents?\\$" + index + ")\"");
            Assert.True(m.Success, "no " + list + " consent " + index);
            return m.Groups[1].Value;
        }
    }
}
