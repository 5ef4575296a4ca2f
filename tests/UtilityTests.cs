/*
 * Checks how SilverlightUtility turns a SiteMap XML document into area and subarea lists, joins a
 * base URI with a service path, and finds the server base URL from script objects on the browser
 * window. One parsed SiteMap is shared, read-only, by the area and subarea tests. The server-URL
 * test sets properties on HtmlPage.Window, which is global state.
 */
using System;
using System.Linq;
using System.Windows.Browser;
using System.Xml.Linq;
using CRM2011UserSettings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRM2011UserSettings.Tests
{
    public class UtilityTests
    {
        /// <summary>
        /// The Workplace area has six groups, and four of those group Ids match other areas' Ids.
        /// ResourceCenter appears here so that its omission can be checked.
        /// </summary>
        static readonly XDocument siteMap = XDocument.Parse(
            @"<SiteMap>
                <Area Id='Workplace'>
                  <Group Id='MyWork'><SubArea Id='nav_dashboards' /><SubArea Id='nav_calendar' /></Group>
                  <Group Id='SFA'><SubArea Id='nav_leads' /></Group>
                  <Group Id='SM'><SubArea Id='nav_goals' /></Group>
                  <Group Id='MA'><SubArea Id='nav_lists' /></Group>
                  <Group Id='CS'><SubArea Id='nav_cases' /></Group>
                  <Group Id='Extensions'><SubArea Id='nav_reports' /></Group>
                </Area>
                <Area Id='SFA'>
                  <Group Id='SFA'><SubArea Id='nav_accts' /></Group>
                  <Group Id='Collateral'><SubArea Id='nav_products' /></Group>
                </Area>
                <Area Id='CS'><Group Id='CS'><SubArea Id='nav_subjects' /></Group></Area>
                <Area Id='MA'><Group Id='MA'><SubArea Id='nav_campaigns' /></Group></Area>
                <Area Id='ResourceCenter'><Group Id='Highlights'><SubArea Id='nav_rc_highlights' /></Group></Area>
                <Area Id='Settings'><Group Id='System'><SubArea Id='nav_administration' /></Group></Area>
              </SiteMap>");

        [Fact]
        public void AreasStartWithDefaultLeaveOutResourceCenterAndNameSalesServicesAndMarketing()
        {
            Areas areas = SilverlightUtility.getAreas(siteMap);

            // "Default" comes first, and ResourceCenter is dropped. The other areas keep their
            // SiteMap order.
            Assert.Equal(new[] { "Default", "Workplace", "SFA", "CS", "MA", "Settings" }, areas.Select(a => a.Id));
            // Only SFA, CS and MA get new descriptions. The other areas keep their Id as the
            // description.
            Assert.Equal(new[] { "Default", "Workplace", "Sales", "Services", "Marketing", "Settings" }, areas.Select(a => a.Description));
        }

        [Fact]
        public void WorkplaceTakesTheSubAreasOfItsOwnGroupsOnly()
        {
            SubAreas subAreas = SilverlightUtility.getSubAreas(siteMap, "Workplace");

            // Of Workplace's six groups, only MyWork and Extensions contribute. That gives three
            // subareas after Default.
            Assert.Equal(new[] { "Default", "nav_dashboards", "nav_calendar", "nav_reports" }, subAreas.Select(s => s.Id));
            // Entity is the subarea Id without its "nav_" prefix. For example, "nav_calendar"
            // becomes "calendar".
            Assert.Equal(new[] { "Default", "dashboards", "calendar", "reports" }, subAreas.Select(s => s.Entity));
        }

        [Fact]
        public void AnotherAreaTakesAllOfItsSubAreas()
        {
            SubAreas subAreas = SilverlightUtility.getSubAreas(siteMap, "SFA");

            // For a non-Workplace area, every group is kept. SFA's two groups give nav_accts and
            // nav_products.
            Assert.Equal(new[] { "Default", "nav_accts", "nav_products" }, subAreas.Select(s => s.Id));
            Assert.Equal(new[] { "Default", "accts", "products" }, subAreas.Select(s => s.Entity));
        }

        [Fact]
        public void CombineUrlJoinsWithOneSlash()
        {
            string service = "/XRMServices/2011/Organization.svc/web";

            // Each case has a base with or without a trailing slash and a path with or without a
            // leading slash. All four cases give exactly one slash at the join.
            Assert.Equal("http://crm/org/XRMServices/2011/Organization.svc/web", SilverlightUtility.CombineUrl(new Uri("http://crm/org"), service).AbsoluteUri);
            Assert.Equal("http://crm/org/XRMServices/2011/Organization.svc/web", SilverlightUtility.CombineUrl(new Uri("http://crm/org/"), service).AbsoluteUri);
            Assert.Equal("http://crm/org/XRMServices/2011/Organization.svc/web", SilverlightUtility.CombineUrl(new Uri("http://crm/org/"), service.Substring(1)).AbsoluteUri);
            Assert.Equal("http://crm/org/XRMServices/2011/Organization.svc/web", SilverlightUtility.CombineUrl(new Uri("http://crm/org"), service.Substring(1)).AbsoluteUri);
            // An empty path gives back the base unchanged, with no slash added.
            Assert.Equal("http://crm/org", SilverlightUtility.CombineUrl(new Uri("http://crm/org"), "").OriginalString);
        }

        [Fact]
        public void ServerBaseUrlFallsBackToTheGlobalContextAndDropsATrailingSlash()
        {
            ScriptObject context = new ScriptObject();
            context.SetProperty("getServerUrl", new Func<string>(() => "http://crm/org/"));
            // Setting Xrm to null makes GetServerBaseUrl use GetGlobalContext instead.
            HtmlPage.Window.SetProperty("Xrm", null);
            HtmlPage.Window.SetProperty("GetGlobalContext", new Func<ScriptObject>(() => context));

            Assert.Equal("http://crm/org", SilverlightUtility.GetServerBaseUrl().OriginalString);

            // With neither Xrm nor GetGlobalContext set, the method throws instead of returning a
            // URL.
            HtmlPage.Window.SetProperty("GetGlobalContext", null);
            Assert.Equal("Property \"Xrm\" is null and the Global Context is not available.",
                Assert.Throws<InvalidOperationException>(() => SilverlightUtility.GetServerBaseUrl()).Message);
        }
    }
}
