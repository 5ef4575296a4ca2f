/*
 * Runs the whole web resource against the in-memory organization, one user job per test, and
 * checks both the printed pages and the records the organization holds afterwards. Run picks a
 * free loopback port, feeds the actions to Program.Run as input lines and splits the captured
 * output into pages. Rows, Shown and Settings turn a page or a record into strings that the
 * assertions compare.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Crm;
using CRM2011UserSettings.CrmSdk;
using Xunit;

namespace CRM2011UserSettings.Tests
{
    /// <summary>
    /// Each job as a user does it: App and MainPage on the Silverlight stand-in,
    /// talking to the stand-in CRM on loopback with its data file, joined as the start joins them.
    /// </summary>
    public class JobTests
    {
        static readonly Guid alan = new Guid("a0000000-0000-0000-0000-000000000004");
        static readonly Guid chris = new Guid("a0000000-0000-0000-0000-000000000003");
        static readonly Guid nancy = new Guid("a0000000-0000-0000-0000-000000000002");

        /// <summary>
        /// A field initializer, so each test, run on its own instance as xUnit does, loads the data
        /// file afresh and may change its records without touching other tests.
        /// </summary>
        readonly Organization organization = Load();

        static Organization Load()
        {
            // The data file is read from the test's output folder, the same place that Main uses
            // when no data file is given.
            return Organization.Load(Path.Combine(AppContext.BaseDirectory, "organization.xml"));
        }

        // the pages printed at the start and after each action, each as its lines
        string[][] Run(params string[] actions)
        {
            // Binding to port 0 lets the system choose a free loopback port; the listener is
            // stopped at once so that the organization service can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            StringWriter output = new StringWriter();
            // The actions are joined into one input of lines, and Program.Run returns once the
            // reader runs out, after the last page is printed.
            Program.Run(organization, port, new StringReader(string.Join("\n", actions)), output);
            // Print ends each page with an empty line, so splitting at two line breaks in a row
            // and dropping empty pieces gives the start page first, then one page per action that
            // was carried out.
            return output.ToString().Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries).Select(page => page.Split('\n')).ToArray();
        }

        static string[] Rows(string[] page)
        {
            // Keeps the grid's row lines, which Print indents by two spaces and starts with a
            // check box, and drops the header line, which ends with the column titles; "  [x] Alan
            // Steiner | Sales" is kept.
            return page.Where(line => line.StartsWith("  [") && !line.EndsWith("Full Name | Business Unit")).ToArray();
        }

        static string Shown(string[] page, string list)
        {
            string line = page.Single(l => l.StartsWith(list + ": "));
            // For "cmbAreas: Default  (Default | Workplace)", the text starts at 8 + 2 = 10 and
            // runs up to the two spaces before the items, giving "Default".
            return line.Substring(list.Length + 2, line.IndexOf("  (") - list.Length - 2);
        }

        static string Settings(Entity settings)
        {
            // Writes a record's attributes in their stored order as key=value, with an option set
            // as its number, so a whole record can be compared as one string.
            return string.Join(", ", settings.Attributes.Select(a => a.Key + "=" + (a.Value is OptionSetValue ? ((OptionSetValue)a.Value).Value : a.Value)));
        }

        [Fact]
        public void StartOpensTheListsAtDefaultAndThePanesOfTheSiteMap()
        {
            // With no actions, only the start page is printed.
            string[] page = Run().Single();

            foreach (string list in new[] { "cmbRecordsPerPage", "cmbTimeZone", "cmbCalender", "cmbStartTime", "cmbEndTime", "cmbAllowEmail",
                                            "cmbEmailFilter", "cmbCreateContact", "cmbStartUp", "cmbAdvFind", "cmbErrorNotification" })
                Assert.StartsWith(list + ": Default  (Default | ", page.Single(l => l.StartsWith(list + ": ")));
            // The time zone list holds this zone, which the save test later picks.
            Assert.Contains("| (GMT+09:00) Osaka, Sapporo, Tokyo)", page.Single(l => l.StartsWith("cmbTimeZone: ")));
            Assert.Contains("cmbAreas: Default  (Default | Workplace | Sales | Services)", page);
            // The tab list holds only Default until a pane is chosen.
            Assert.Contains("cmbSubAreas: Default  (Default)", page);
        }

        [Fact]
        public void UsersWithSettingsAreListedByFullNameWithTheirBusinessUnit()
        {
            // settings that were never set come back without a value
            organization.Find("usersettings", chris).Attributes.SetItem("homepagearea", null);
            // Nulling two of Chris's settings checks that a user with empty values is still
            // listed.
            organization.Find("usersettings", chris).Attributes.SetItem("issendasallowed", null);

            string[] page = Run().Single();

            // Rows come in full-name order, each unticked and shown with the user's business unit.
            Assert.Equal(new[] { "  [ ] Alan Steiner | Sales", "  [ ] Chris Gray | Services", "  [ ] Nancy Anderson | Sales", "  [ ] Patrick Sands | Contoso" }, Rows(page));
            // The business unit list starts on All, which comes after the units themselves.
            Assert.Contains("cmbBU: All  (Contoso | Sales | Services | All)", page);
        }

        [Fact]
        public void ABusinessUnitListsOnlyItsUsersAndAllListsThemAll()
        {
            string[][] pages = Run("choose cmbBU Sales", "choose cmbBU All");

            Assert.Equal(new[] { "  [ ] Alan Steiner | Sales", "  [ ] Nancy Anderson | Sales" }, Rows(pages[1]));
            // Choosing All after a unit brings the first listing back.
            Assert.Equal(Rows(pages[0]), Rows(pages[2]));
        }

        [Fact]
        public void TickingSelectsAUserAndTheHeaderTicksAndUnticksEveryListedUser()
        {
            // Rows are Alan, Chris, Nancy and Patrick, so tick 2 ticks Chris. The two header ticks
            // tick and then untick every row, and tick 3 then ticks Nancy alone before Save.
            string[][] pages = Run("tick 2", "tick all", "tick all", "tick 3", "choose cmbRecordsPerPage 250", "click btnSave");

            Assert.Equal(new[] { "  [ ]", "  [x]", "  [ ]", "  [ ]" }, Rows(pages[1]).Select(r => r.Substring(0, 5)));
            Assert.All(Rows(pages[2]), row => Assert.StartsWith("  [x]", row));
            Assert.All(Rows(pages[3]), row => Assert.StartsWith("  [ ]", row));
            // Nancy gets 250, while Chris and Alan keep their loaded values of 100 and 50.
            Assert.Equal((object)250, organization.Find("usersettings", nancy)["paginglimit"]);
            Assert.Equal((object)100, organization.Find("usersettings", chris)["paginglimit"]);
            Assert.Equal((object)50, organization.Find("usersettings", alan)["paginglimit"]);
        }

        [Fact]
        public void AUserUntickedAfterTheHeaderTickedAllIsNotSaved()
        {
            // Tick 1 and then tick all leave every row ticked, and the second tick 1 unticks only
            // Alan, so Save writes to the others, Nancy among them.
            Run("tick 1", "tick all", "tick 1", "choose cmbRecordsPerPage 250", "click btnSave");

            Assert.Equal((object)50, organization.Find("usersettings", alan)["paginglimit"]);
            Assert.Equal((object)250, organization.Find("usersettings", nancy)["paginglimit"]);
        }

        [Fact]
        public void APaneListsItsTabsAndWorkplaceOnlyThoseOfItsOwnGroups()
        {
            string[][] pages = Run("choose cmbAreas Workplace", "choose cmbAreas Sales");

            // Each pane replaces the tab list, so the Sales tabs show none of Workplace's.
            Assert.Contains("cmbSubAreas: Default  (Default | dashboards | activities | calendar)", pages[1]);
            Assert.Contains("cmbSubAreas: Default  (Default | leads | accts | conts | products)", pages[2]);
        }

        [Fact]
        public void SaveWritesEveryChoiceToTheTickedUsersWithTheTypesThatCrmTakes()
        {
            // Chris stays unticked, so his record must read the same at the end.
            string chrisBefore = Settings(organization.Find("usersettings", chris));

            // Tick 1 and tick 3 select Alan and Nancy. The tab shown as calendar is saved as
            // nav_calendar, and the times 07:30 AM and 04:30 PM are saved as 07:30 and 16:30.
            string[][] pages = Run("tick 1", "tick 3", "choose cmbAreas Workplace", "choose cmbSubAreas calendar", "choose cmbRecordsPerPage 250",
                "choose cmbTimeZone (GMT+09:00) Osaka, Sapporo, Tokyo", "choose cmbCalender Month", "choose cmbStartTime 07:30 AM",
                "choose cmbEndTime 04:30 PM", "choose cmbAllowEmail No", "choose cmbEmailFilter All e-mail messages", "choose cmbCreateContact Create Lead",
                "choose cmbStartUp No", "choose cmbAdvFind Simple", "choose cmbErrorNotification Never send an error report to Microsoft about Microsoft Dynamics CRM",
                "click btnSave");

            Assert.Contains("textBlock1: User Settings for selected users have been updated.", pages.Last());
            // Both ticked users end with the same settings, with each choice saved as the code or
            // value that its attribute takes.
            foreach (Guid user in new[] { alan, nancy })
                Assert.Equal("systemuserid=" + user + ", homepagearea=Workplace, homepagesubarea=nav_calendar, paginglimit=250, timezonecode=235, "
                    + "defaultcalendarview=2, workdaystarttime=07:30, workdaystoptime=16:30, issendasallowed=False, incomingemailfilteringmethod=0, "
                    + "autocreatecontactonpromote=2, advancedfindstartupmode=1, getstartedpanecontentenabled=False, reportscripterrors=3",
                    Settings(organization.Find("usersettings", user)));
            Entity settings = organization.Find("usersettings", alan);
            // Settings prints an int and an OptionSetValue alike as a number, so the types are
            // checked here: whole numbers and booleans go as plain int and bool, the e-mail filter
            // and error report choices as option sets.
            Assert.IsType<int>(settings["paginglimit"]);
            Assert.IsType<int>(settings["timezonecode"]);
            Assert.IsType<int>(settings["defaultcalendarview"]);
            Assert.IsType<int>(settings["autocreatecontactonpromote"]);
            Assert.IsType<int>(settings["advancedfindstartupmode"]);
            Assert.IsType<bool>(settings["issendasallowed"]);
            Assert.IsType<bool>(settings["getstartedpanecontentenabled"]);
            Assert.IsType<OptionSetValue>(settings["incomingemailfilteringmethod"]);
            Assert.IsType<OptionSetValue>(settings["reportscripterrors"]);
            Assert.Equal(chrisBefore, Settings(organization.Find("usersettings", chris)));
        }

        [Fact]
        public void AnUpdateThatFailsShowsItsErrorAndNotThatTheUsersWereUpdated()
        {
            // Nancy is listed through her systemuserid, but Save finds no settings under her id
            organization.Find("usersettings", nancy).Id = Guid.NewGuid();

            // Alan and Nancy are ticked, and Nancy's settings record no longer has her id.
            string[][] pages = Run("tick 1", "tick 3", "choose cmbRecordsPerPage 250", "click btnSave");

            // The message of the KeyNotFoundException that Update throws takes the place of the
            // success text, while Alan's update still takes effect.
            Assert.Contains("textBlock1: usersettings With Id = " + nancy + " Does Not Exist", pages.Last());
            Assert.Equal((object)250, organization.Find("usersettings", alan)["paginglimit"]);
        }

        [Fact]
        public void SaveWithNoUserTickedSaysSoAndWritesNothing()
        {
            string before = Settings(organization.Find("usersettings", alan));

            string[][] pages = Run("choose cmbRecordsPerPage 250", "click btnSave");

            // With nothing ticked, Save only shows a message, and Alan's record stays as it was.
            Assert.Contains("textBlock1: None of the user is selected. Please select the user/users before saving.", pages.Last());
            Assert.Equal(before, Settings(organization.Find("usersettings", alan)));
        }

        [Fact]
        public void SaveLeavesOutEveryDefaultAndAPaneWithoutItsTab()
        {
            string before = Settings(organization.Find("usersettings", alan));

            // A pane without a tab, with every other list on Default, gives nothing to change: the
            // page still reports success and Alan's record is unchanged.
            string[][] pages = Run("tick 1", "choose cmbAreas Workplace", "click btnSave");

            Assert.Contains("textBlock1: User Settings for selected users have been updated.", pages.Last());
            Assert.Equal(before, Settings(organization.Find("usersettings", alan)));
        }

        [Fact]
        public void CancelSetsPaneTabTimeZoneCalendarAndWorkHoursToDefaultAndReadsTheUsersAgain()
        {
            // Close resets pane, tab, time zone, calendar and work hours but keeps the records per
            // page choice, and it lists the users again, which unticks Alan.
            string[][] pages = Run("tick 1", "choose cmbAreas Workplace", "choose cmbSubAreas calendar", "choose cmbTimeZone (GMT+09:00) Osaka, Sapporo, Tokyo",
                "choose cmbCalender Week", "choose cmbStartTime 08:00 AM", "choose cmbEndTime 05:00 PM", "choose cmbRecordsPerPage 25", "click btnClose");

            string[] page = pages.Last();
            foreach (string list in new[] { "cmbAreas", "cmbSubAreas", "cmbTimeZone", "cmbCalender", "cmbStartTime", "cmbEndTime" })
                Assert.Equal("Default", Shown(page, list));
            Assert.Equal("25", Shown(page, "cmbRecordsPerPage"));
            Assert.Equal("  [x] Alan Steiner | Sales", Rows(pages[1])[0]);
            Assert.Equal("  [ ] Alan Steiner | Sales", Rows(page)[0]);
        }
    }
}
