using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: the Action Centre (actioncentre.aspx with UserControlsActionCentre, ActionCentre_Ajax.ashx),
    /// opened from the frame's action centre tile, with the seed of Renvivik.Database/sql/67_actioncentre.sql (parent 1001:
    /// an unread info and alert, a read info, a task, a workflow task whose enrolment workflow has a deposit waiting for it, and
    /// a task to check the contact details the school received for her; student 2001: an info of his own). The list and a message's details are the page's callback panels, as its script asks them.
    /// </summary>
    public class ActionCentreJobTests
    {
        const string Ajax = "ActionCentre_Ajax.ashx";

        static string ListPanel(PortalClient c) { return Regex.Match(c.Html, "class=\"ActionCentre\" data-callback=\"([^\"]+)\"").Groups[1].Value; }
        static string DetailsPanel(PortalClient c) { return Regex.Match(c.Html, "class=\"ActionCentreDetails\" data-callback=\"([^\"]+)\"").Groups[1].Value; }

        /// <summary>The message list as the page's script asks it (the "New" box ticked, as the page first shows it).</summary>
        static string NewMessages(PortalClient c) { return c.Callback(ListPanel(c), "", ("checkboxDisplayNew", "on")); }

        static void RunProc(PortalClient c, string code, string paramsJson, bool getData = false)
        {
            c.Post(Ajax, ("action", "runproc"), ("procname", code), ("getdataflag", getData ? "true" : "false"), ("params", paramsJson));
        }

        static void Restore()
        {
            PortalClient.Sql("UPDATE renvivik_dbo.ActionMessageSubscribers SET ActionedDateTime = NULL WHERE ActionMessageSubscriberSeq IN (1, 2, 6);"
                + " UPDATE renvivik_dbo.Tasks SET Status = 'N', StartDate = NULL, ClosedDate = NULL, PercentComplete = 0 WHERE TasksSeq IN (11, 12);"
                + " UPDATE renvivik_dbo.Tasks SET Description = 'Return the signed Year 7 camp consent form', Status = 'N', StartDate = NULL, DueDate = '2026-12-18',"
                + "   ClosedDate = NULL, TimeUnits = 'D', OriginalEstimate = 1,"
                + "   PercentComplete = 0, CurrentEstimate = NULL, Elapsed = NULL, UseReminderInterval = 0, ReminderDate = '2026-12-16', ReminderInterval = NULL,"
                + "   ReminderUnits = NULL, ReminderFrom = NULL WHERE TasksSeq = 1;"
                + " UPDATE renvivik_dbo.Tasks SET Status = 'N', ClosedDate = NULL, PercentComplete = 0 WHERE TasksSeq = 2;"
                + " UPDATE renvivik_dbo.xfriCommunityXref SET AcceptedFlag = NULL, TransferredDate = NULL WHERE ActionMessageSeq = 7;"
                + " UPDATE renvivik_dbo.CommunityPhones SET HomePhone = '03 9555 1234', BusinessPhone = NULL WHERE ID = 1001;"
                + " UPDATE renvivik_dbo.ActionMessages SET ActionedDateTime = NULL, ActionedByID = NULL WHERE ActionMessageSeq IN (4, 5, 7);"
                + " CALL renvivik_dbo.spuActionCentreMemberCounts(1001); CALL renvivik_dbo.spuActionCentreMemberCounts(2001);");
        }

        [Fact]
        public void ParentOpensTheActionCentreFromTheTileSeesHerMessagesAndWorkflowAndMarksOneRead()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    // the frame's tile links to the action centre and asks the handler for her counts
                    Assert.Contains("_Syn.ActionCentre.Init(1001,", c.Html);
                    Assert.Contains("<a class=\"ActionCentreLink\" href=\"actioncentre.aspx\">", c.Html);
                    RunProc(c, "C#654D", "{}", getData: true);
                    Assert.Equal(200, (int)c.Status);
                    Assert.Contains("\\u0022UnreadCount\\u0022:2,\\u0022TaskCount\\u0022:3", c.Html);

                    c.Get("actioncentre.aspx");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("actioncentre.aspx", c.Page);
                    Assert.Contains("_Syn.ActionCentreMaint.Init();", c.Html);

                    // her new messages: the unread info and alert, the tasks and the workflow task, newest first; not the read
                    // one, not her son's
                    string list = NewMessages(c);
                    Assert.StartsWith("0|", list);
                    Assert.Equal(new[] { "2", "1", "4", "5", "7" }, Regex.Matches(list, "keyValue=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray());
                    Assert.Contains("Library book overdue", list);
                    Assert.Contains("Images/ActionCentre/alert16.bmp", list);
                    Assert.DoesNotContain("Term dates", list);
                    Assert.DoesNotContain("Music recital", list);

                    // the workflow task's details: its tabs and the enrolment workflow tree from its root
                    string details = c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"5\"}");
                    Assert.Contains("<span class='actionHeader'>Enrolment 2027</span>", details);
                    Assert.Contains("Not Started (Due: 20/12/2026)", details);
                    Assert.Contains(">Workflow</a>", details);
                    Assert.Contains("Related Tasks (1)", details);
                    Assert.Contains("Enrolment 2027: Alex Citizen, Year 11", details);
                    Assert.Contains("Pay the enrolment deposit", details);
                    // ticking the tree's "Status" and "Allocated to" shows those columns only
                    string workflow = Regex.Match(c.Html, "data-workflow=\"([^\"]+)\"").Groups[1].Value;
                    string tree = c.Callback(workflow, "CUSTOMCALLBACK|{\"TaskSeq\":\"11\",\"Status\":\"true\",\"AllocatedTo\":\"true\","
                        + "\"LinkedRecord\":\"false\",\"EstimatedDuration\":\"false\",\"PercentComplete\":\"false\"}");
                    Assert.Contains("Jane Citizen", tree);
                    Assert.Contains("In Progress", tree);
                    Assert.DoesNotContain("Subject selection", tree);

                    // the info's details offer "Mark as read"; the handler marks it for her
                    details = c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"1\"}");
                    Assert.Contains("School photos", details);
                    Assert.Contains("buttonMarkThisInfoRead", details);
                    RunProc(c, "A#987B", "{\"ActionMessageSubscriberSeq\":1}");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("1", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.ActionMessageSubscribers WHERE ActionMessageSubscriberSeq = 1 AND ActionedDateTime IS NOT NULL"));

                    c.Get("actioncentre.aspx");
                    Assert.DoesNotContain("keyValue=\"1\"", NewMessages(c));
                    details = c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"1\"}");
                    Assert.Contains(">Read</span>", details);
                    Assert.DoesNotContain("buttonMarkThisInfoRead", details);
                    RunProc(c, "C#654D", "{}", getData: true);
                    Assert.Contains("\\u0022UnreadCount\\u0022:1,", c.Html);
                }
            }
            finally { Restore(); }
        }

        [Fact]
        public void FieldsChangedItemIsListedAcceptedAndApplied()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("actioncentre.aspx");
                    Assert.Contains("keyValue=\"7\"", NewMessages(c));
                    // the task's Fields Changed tab: the values received beside hers, not the one she already has (her title),
                    // and whom they apply to
                    string details = c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"7\"}");
                    Assert.Contains("Fields Changed (2)", details);
                    Assert.Matches("<td>HomePhone</td><td>03 9555 1234</td><td>03 9555 9876</td><td><span id=\"CheckBoxAccept_1\"", details);
                    Assert.Matches("<td>BusinessPhone</td><td></td><td>03 9666 0000</td>", details);
                    Assert.DoesNotContain("<td>Title</td>", details);
                    Assert.Contains("Mrs Jane Citizen ( ID 1001)", details);
                    // "Show matched values" (the grid's callback, with the details' hidden state) lists her title as well
                    var state = Regex.Match(details, "name=\"([^\"]*\\$hdnActionMessageTaskSeq)\" value=\"([^\"]*)\"");
                    string grid = Regex.Match(details, "\"([^\"]*\\$gridviewFieldsChanged)\",\"grid\"").Groups[1].Value;
                    string matched = c.Callback(grid, "CUSTOM|{\"TaskSeq\":\"2\",\"ShowMatchedValues\":\"true\"}",
                        (state.Groups[1].Value, WebUtility.HtmlDecode(state.Groups[2].Value)));
                    Assert.Contains("<td>HomePhone</td>", matched);
                    Assert.Contains("<td>Title</td>", matched);

                    // she accepts the home phone and applies it (the tab's Apply): the business phone she left undecided keeps
                    // the task open
                    RunProc(c, "C#456D", "{\"xfriCommunityXrefSeq\":1,\"AcceptedFlag\":true}");
                    Assert.Equal(200, (int)c.Status);
                    RunProc(c, "E#789F", "{\"TasksSeq\":2}");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("03 9555 9876\tNULL", PortalClient.Sql("SELECT HomePhone, BusinessPhone FROM renvivik_dbo.CommunityPhones WHERE ID = 1001"));
                    Assert.Equal("N", PortalClient.Sql("SELECT Status FROM renvivik_dbo.Tasks WHERE TasksSeq = 2"));
                    c.Get("actioncentre.aspx");
                    details = c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"7\"}");
                    Assert.Contains("Fields Changed (1)", details);
                    Assert.DoesNotContain("<td>HomePhone</td>", details);

                    // she rejects the business phone: nothing is left to decide but her title, which she has, so the task is done
                    RunProc(c, "C#456D", "{\"xfriCommunityXrefSeq\":2,\"AcceptedFlag\":false}");
                    RunProc(c, "E#789F", "{\"TasksSeq\":2}");
                    Assert.Equal("03 9555 9876\tNULL", PortalClient.Sql("SELECT HomePhone, BusinessPhone FROM renvivik_dbo.CommunityPhones WHERE ID = 1001"));
                    Assert.Equal("C", PortalClient.Sql("SELECT Status FROM renvivik_dbo.Tasks WHERE TasksSeq = 2"));
                    c.Get("actioncentre.aspx");
                    Assert.DoesNotContain("keyValue=\"7\"", NewMessages(c));
                }
            }
            finally { Restore(); }
        }

        [Fact]
        public void OpenedForOneMessageTypeTheListShowsOnlyThatType_UntilAColumnHeaderIsClicked()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("actioncentre.aspx?MessageTypeCode=USER_Task_T");
                string list = NewMessages(c);
                Assert.Equal(new[] { "4" }, Regex.Matches(list, "keyValue=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray());
                // sorting by a column header is a full postback: the list then shows every type again
                c.PostBackEvent(Regex.Match(list, "__doPostBack\\(&#39;([^&]*gridActionMessages)&#39;,&#39;SORT\\|2&#39;\\)").Groups[1].Value, "SORT|2");
                Assert.Equal(200, (int)c.Status);
                Assert.Equal(new[] { "1", "2", "4", "5", "7" }, Regex.Matches(NewMessages(c), "keyValue=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(k => k).ToArray());
            }
        }

        [Fact]
        public void ACourtOrderRowOfTwoCellsIsMaskedInTheDetails()
        {
            try
            {
                PortalClient.Sql("UPDATE renvivik_dbo.ActionMessages SET MessageText = '<table><tr><td>CourtOrderDetails</td><td>Seen by the court only</td></tr></table>' WHERE ActionMessageSeq = 1;");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("actioncentre.aspx");
                    string details = c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"1\"}");
                    Assert.Contains("School photos", details);
                    Assert.Contains("* Information obfuscated due to privacy *", details);
                    Assert.DoesNotContain("Seen by the court only", details);
                }
            }
            finally { PortalClient.Sql("UPDATE renvivik_dbo.ActionMessages SET MessageText = 'Students wear their full winter uniform for the school photos.' WHERE ActionMessageSeq = 1;"); }
        }

        [Fact]
        public void SavingATaskKeepsItsAdvancedTabFields()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("actioncentre.aspx");
                    // the task's Save (scripts/actioncentre.js) with its Advanced tab as the editors show it: status, dates, time unit,
                    // estimates and a reminder two days before it is due; an empty editor sends null
                    RunProc(c, "A#123B", "{\"TasksSeq\":1,\"Status\":\"I\",\"StartDate\":\"14/12/2026\",\"DueDate\":\"23/12/2026\",\"ClosedDate\":null,"
                        + "\"TimeUnits\":\"H\",\"OriginalEstimate\":\"3\",\"PercentComplete\":\"40\",\"CurrentEstimate\":\"4\",\"Elapsed\":\"1\","
                        + "\"UseReminderInterval\":true,\"ReminderDate\":null,\"ReminderInterval\":\"2\",\"ReminderUnits\":\"D\",\"ReminderFrom\":\"D\"}");
                    Assert.Equal(200, (int)c.Status);
                    c.Get("actioncentre.aspx");
                    string details = c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"4\"}");
                    Assert.Contains("In Progress (Due: 23/12/2026)", details);
                    Assert.Matches("dtAdvancedStartDate\" value=\"14/12/2026\"", details);
                    Assert.Matches("dtAdvancedDueDate\" value=\"23/12/2026\"", details);
                    Assert.Matches("<option value=\"I\" selected=\"selected\">In Progress</option>", details);
                    Assert.Matches("<option value=\"H\" selected=\"selected\">Hours</option>", details);
                    Assert.Matches("txtAdvancedEstimatedDuration\" value=\"3\"", details);
                    Assert.Matches("txtAdvancedSetReminderInterval\" value=\"2\"", details);
                    Assert.Matches("<option value=\"D\" selected=\"selected\">before the due date</option>", details);
                    Assert.Matches("spnAdvancedTabPercentComplete\" value=\"40\"", details);
                    Assert.Matches("spnAdvancedTabCurrentEstimate\" value=\"4\"", details);
                    Assert.Matches("spnAdvancedTabElapsed\" value=\"1\"", details);
                }
            }
            finally { Restore(); }
        }

        [Fact]
        public void MarkingReadOnlyTouchesTheSignedInMembersOwnMessages()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    // subscriber row 6 is her son's: the handler puts her own ID to the call, so nothing changes
                    RunProc(c, "A#987B", "{\"ActionMessageSubscriberSeq\":6}");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("0", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.ActionMessageSubscribers WHERE ActionMessageSubscriberSeq = 6 AND ActionedDateTime IS NOT NULL"));
                    // nor can she see its details
                    c.Get("actioncentre.aspx");
                    Assert.DoesNotContain("Music recital", c.Callback(DetailsPanel(c), "{\"ActionMessageSubscriberSeq\":\"6\"}"));
                }
            }
            finally { Restore(); }
        }

        [Fact]
        public void TaskWaitingForAnotherCannotStartUntilThatOneIsCompleted()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    // the deposit waits for the subject selection
                    RunProc(c, "A#123B", "{\"TasksSeq\":12,\"Status\":\"I\",\"StartDate\":\"2026-12-14T09:00:00\"}");
                    Assert.Equal(500, (int)c.Status);
                    Assert.Contains("The task depends on tasks that are not completed.", c.Html);
                    Assert.Equal("N", PortalClient.Sql("SELECT Status FROM renvivik_dbo.Tasks WHERE TasksSeq = 12"));

                    // completing the selection (the workflow message's Complete) closes its message and frees the deposit
                    RunProc(c, "A#123B", "{\"TasksSeq\":11,\"Status\":\"C\",\"ClosedDate\":\"2026-12-14T09:00:00\",\"PercentComplete\":100}");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("1001", PortalClient.Sql("SELECT ActionedByID FROM renvivik_dbo.ActionMessages WHERE ActionMessageSeq = 5"));
                    c.Get("actioncentre.aspx");
                    Assert.DoesNotContain("keyValue=\"5\"", NewMessages(c));
                    RunProc(c, "A#123B", "{\"TasksSeq\":12,\"Status\":\"I\",\"StartDate\":\"2026-12-14T09:00:00\"}");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("I", PortalClient.Sql("SELECT Status FROM renvivik_dbo.Tasks WHERE TasksSeq = 12"));
                }
            }
            finally { Restore(); }
        }

        [Fact]
        public void HandlerRefusesAnUnknownProcedureCodeAMemberIdSentByTheCallerAndAStrangerWhoIsNotSignedIn()
        {
            using (var c = new PortalClient())
            {
                RunProc(c, "C#654D", "{}", getData: true);
                Assert.NotEqual(200, (int)c.Status);
                Assert.DoesNotContain("UnreadCount", c.Html);

                c.SignIn("1001", "Parent#2026");
                RunProc(c, "X#000Y", "{}");
                Assert.Equal(400, (int)c.Status);
                Assert.Contains("Stored Proc X#000Y not found", c.Html);

                // a member's id is the handler's own to set: one sent with a task's values is refused
                RunProc(c, "A#123B", "{\"TasksSeq\":12,\"Status\":\"I\",\"ID\":2001}");
                Assert.Equal(500, (int)c.Status);
                Assert.Contains("Bad Data passed", c.Html);
                Assert.Equal("N", PortalClient.Sql("SELECT Status FROM renvivik_dbo.Tasks WHERE TasksSeq = 12"));
            }
        }
    }
}
