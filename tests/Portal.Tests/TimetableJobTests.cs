using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: a student's timetable (tmtbl.aspx) from the menu and the side menu, with the seed
    /// of Renvivik.Database/sql/51_timetable.sql (student 2001 in a five-day cycle from Monday 2 February 2026).
    /// </summary>
    public class TimetableJobTests
    {
        [Fact]
        public void ParentSeesHerStudentsDayAndCycle()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"tmtbl.aspx\">Timetable<", c.Html);
                c.Get("tmtbl.aspx");
                Assert.Contains("href=\"tmtbl.aspx?id=2001\"", c.Html);

                // Tuesday 15 December 2026 is day 2 of the cycle
                c.Get("tmtbl.aspx?id=2001&dt=2026-12-15");
                Assert.Equal("tmtbl.aspx", c.Page);
                Assert.Contains("for&nbsp;Sam&nbsp;Citizen", c.Html);
                Assert.Contains("Current Day 2", c.Html);
                Assert.Contains("Year 7 Visual Art", c.Html);
                // the whole cycle below: day 1's first period
                Assert.Contains("Year 7 English<br /><span>B12 / Ms Rivers</span>", c.Html);
                Assert.DoesNotContain("<b>08:50 - 09:50</b>", c.Html);

                // a day whose rolls were marked (53_attendances.sql): those periods are bold
                c.Get("tmtbl.aspx?id=2001&dt=2026-03-09");
                Assert.Contains("<td class=\"time_t_cell\"><b>08:50 - 09:50</b></td>", c.Html);
                Assert.Contains("<span class='tt_recess_lunch_class'>10:50 - 11:10</span>", c.Html);

                // a Saturday is no day of the cycle
                c.Get("tmtbl.aspx?id=2001&dt=2026-12-19");
                Assert.Contains("There is no timetable for the selected day.", c.Html);
                Assert.DoesNotContain("Year 7 Visual Art", c.Html);
            }
        }

        [Fact]
        public void YearLevelFilterOfTheTimetableLeavesOutAStudentOfAnotherYear()
        {
            // the school shows the timetable's side menu to year 10 only; Sam is in year 1 (S_1, a part of S_10)
            const string Option = "('CommunityPortal', 'Styles', 'SideMenu', 'EnableYearLevel', '', 'Bool', 'True')";
            PortalClient.Sql("INSERT INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value) VALUES " + Option + ";" +
                             "UPDATE renvivik_dbo.Students SET YearLevel = '1' WHERE ID = 2001;");
            using (var admin = new PortalClient())
            {
                admin.SignIn("admin", "Admin#2026", admin: true);
                try
                {
                    admin.Post("admin.ashx", ("action", "UpdateYearLevel"), ("PageName", "tmtbl.aspx"), ("CSValue", "S_10"), ("enabled", "true"));
                    using (var c = new PortalClient())
                    {
                        c.SignIn("1001", "Parent#2026");
                        c.Get("tmtbl.aspx");
                        Assert.Contains("name=\"Alex Citizen-2002\"", c.Html);
                        Assert.DoesNotContain("name=\"Sam Citizen-2001\"", c.Html);
                    }
                }
                finally
                {
                    PortalClient.Sql("DELETE FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'SideMenu' AND Key4 = 'EnableYearLevel';" +
                                     "DELETE FROM renvivik_dbo.WebItemAttribute WHERE WebItemSeq = 4 AND AttributeType = 'SideMenuYearFilter';" +
                                     "UPDATE renvivik_dbo.Students SET YearLevel = '7' WHERE ID = 2001;");
                    admin.Post("admin.ashx", ("action", "reloadConfig"));
                }
            }
        }
    }
}
