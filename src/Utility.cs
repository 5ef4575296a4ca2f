/*
 * Holds the helpers and plain data types behind a screen of per-user preference values in a
 * browser-hosted page. SilverlightUtility reads the page's script context to find the server URL,
 * joins it with the organization service path and returns a service client that callers drive
 * through its BeginExecute/EndExecute pair. It also parses a sitemap XML document into Areas and
 * SubAreas, loads time zones from a TimeZone.xml file, and returns fixed option lists whose IDs
 * are the same codes the User constructor turns back into labels. The Name/ID classes and
 * ObservableCollection subclasses only carry these values, and none of the helpers keep state
 * between calls.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using CRM2011UserSettings.CrmSdk;


namespace CRM2011UserSettings
{
    /// <summary>
    /// Static class that is used to provide utilities, common
    /// operations, and constants to the entire application.
    /// </summary>
    internal static class SilverlightUtility
    {
        /// <summary>
        /// Converts an exception to a string containing all
        /// of the data in the exception that is indicated as
        /// useful.  All inner exceptions, and their stack 
        /// traces, are included as well.
        /// </summary>
        /// 
        /// <param name="exception">The exception to convert.</param>
        /// 
        /// <returns>
        /// The exception information converted into a string.
        /// </returns>
        public static string ConvertToString(Exception exception)
        {
            // Empty for the first exception so only inner exceptions get a prefix; a null argument
            // skips the loop and yields an empty string.
            string pad = "";

            StringBuilder buffer = new StringBuilder();
            // Walks the InnerException chain outward to inward, writing each exception's message
            // line followed by its stack trace line.
            while (null != exception)
            {
                buffer.Append(pad);
                buffer.AppendLine(exception.Message);
                buffer.AppendLine(exception.StackTrace);

                exception = exception.InnerException;
                // Set after the first pass, so every later entry in the chain starts with this
                // prefix.
                pad = "Innner Exception: ";
            }
            
            return buffer.ToString();
        }
        
        public static IOrganizationService GetSoapService()
        {
            // CombineUrl copes with a slash on either side, so the leading slash here never
            // doubles up with the base URL.
            Uri serviceUrl = CombineUrl(GetServerBaseUrl(), "/XRMServices/2011/Organization.svc/web");
            // HTTPS URLs get full transport security; plain HTTP URLs still send client
            // credentials, just without transport encryption.
            BasicHttpBinding binding = new BasicHttpBinding(
                Uri.UriSchemeHttps == serviceUrl.Scheme ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly);
            // Both size limits are raised to the maximum so large Execute responses are not
            // rejected by the binding's much smaller default quotas.
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.MaxBufferSize = Int32.MaxValue;
            // A call that has not finished sending within two minutes fails with a timeout.
            binding.SendTimeout = TimeSpan.FromMinutes(2);
            return new OrganizationServiceClient(binding, new EndpointAddress(serviceUrl));
        }
        public static Uri GetServerBaseUrl()
        {
            string urlStr = (string)GetContext().Invoke("getServerUrl");
            if (urlStr.EndsWith("/"))
                urlStr = urlStr.Substring(0, urlStr.Length - 1);
            return new Uri(urlStr);
        }

        /// <summary>
        /// Joins a base URI and a relative path with exactly one slash between them. A null base
        /// throws, and a null or empty path returns the base unchanged.
        /// </summary>
        public static Uri CombineUrl(Uri baseValue, string value)
        {
            if (null == baseValue)
            {
                throw new ArgumentNullException("baseValue");
            }
            if (string.IsNullOrEmpty(value))
            {
                return baseValue;
            }

            string newAbsoluteUri = baseValue.AbsoluteUri;
            if (!newAbsoluteUri.EndsWith("/", StringComparison.Ordinal))
            {
                if (!value.StartsWith("/", StringComparison.Ordinal))
                {
                    newAbsoluteUri += "/";
                }
            }
            else if (value.StartsWith("/", StringComparison.Ordinal))
            {
                value = value.Substring(1);
            }

            return new Uri(newAbsoluteUri + value);
        }

        /// <summary>
        /// Finds the script object that answers getServerUrl, trying the page-level Xrm object
        /// first and the global GetGlobalContext function second.
        /// </summary>
        private static ScriptObject GetContext()
        {
            // When the window has no Xrm property, the code does not walk Xrm.Page and falls back
            // to the global function.
            ScriptObject xrm = (ScriptObject)HtmlPage.Window.GetProperty("Xrm");
            if (null == xrm)
            {
                // HtmlPage.Window.Invoke throws InvalidOperationException when the function cannot
                // be called; that is rethrown with a message naming both missing sources.
                try
                {
                    return (ScriptObject)HtmlPage.Window.Invoke("GetGlobalContext");
                }
                catch (InvalidOperationException)
                {
                    throw new InvalidOperationException("Property \"Xrm\" is null and the Global Context is not available.");
                }
            }

            // Each step of Xrm.Page.context is checked separately, so the exception message names
            // the first link in the chain that is null.
            ScriptObject page = (ScriptObject)xrm.GetProperty("Page");
            if (null == page)
            {
                throw new InvalidOperationException("Property \"Xrm.Page\" is null");
            }

            ScriptObject context = (ScriptObject)page.GetProperty("context");
            if (null == context)
            {
                throw new InvalidOperationException("Property \"Xrm.Page.context\" is null");
            }
            return context;
        }

        /// <summary>
        /// Maps short area codes to display labels, for example "CS" gives "Services"; any other
        /// value, such as "Workplace", is returned unchanged.
        /// </summary>
        public static string getDescription(string value)
        {
            //display discription area name
            switch (value)
            {
                case "SFA":
                    return "Sales";
                case "CS":
                    return "Services";
                case "MA":
                    return "Marketing";
                default:
                    return value;
            }
        }

        /// <summary>
        /// Returns the Area elements of a sitemap as Area items, with an extra "Default" entry
        /// always first.
        /// </summary>
        public static Areas getAreas(XDocument sitemapxml)
        {
            Areas SAreas = new Areas();

            // Added before parsing, so even a sitemap with no Area elements yields a one-item
            // list.
            SAreas.Add(new Area("Default", "Default"));

            //Parse area name and subarea entity value from the sitemap xml
            try
            {
                // Descendants finds Area elements at any depth in document order. Any exception,
                // such as an Area without an Id attribute, ends the loop silently and the items
                // gathered so far are returned.
                foreach (XElement xAreas in from importNodes in sitemapxml.Descendants("Area") select importNodes)
                {
                    //Hide ResourceCenter area which is not visible in UI
                    if (xAreas.Attribute("Id").Value != "ResourceCenter")
                        SAreas.Add(new Area(xAreas.Attribute("Id").Value, getDescription(xAreas.Attribute("Id").Value)));
                }
            }
            catch (Exception)
            {
            }

            return SAreas;
        }

        /// <summary>
        /// Builds the SubArea list for one area Id, again starting with a "Default" entry. An Id
        /// that matches no Area returns just that entry, and several Areas with the same Id all
        /// contribute.
        /// </summary>
        public static SubAreas getSubAreas(XDocument sitemapxml, string areaId)
        {
            //Parse subarea description values that were passed into the function  
            var SubAreas = new SubAreas();

            //Add Default to the subarea IDs
            SubAreas.Add(new SubArea("Default", "Default"));


            // There is no try/catch here, so an Area or SubArea element without an Id attribute
            // makes the method throw.
            foreach (XElement xSubAreas in from importNodes in sitemapxml.Descendants("Area") select importNodes)
            {
                if (xSubAreas.Attribute("Id").Value == areaId)
                {
                    // Workplace SubAreas are read group by group so that whole groups can be left
                    // out; every other area takes all of its SubArea descendants.
                    if (areaId == "Workplace")
                    {                        
                        foreach (XElement workpSubAreas in from importNodes in xSubAreas.Descendants("Group") select importNodes)
                        {
                            //Remove non-Activity subarea from the Sales Hub - Activity list
                            string groupId = workpSubAreas.Attribute("Id").Value;
                            // Groups with Id SFA, SM, MA or CS are skipped, and the SubAreas of
                            // every other group are added.
                            if (groupId != "SFA" && groupId != "SM" && groupId != "MA" && groupId != "CS")
                                foreach (XElement workpSubAeras in from importNodes in workpSubAreas.Descendants("SubArea") select importNodes)
                                {
                                    string subAreaEntity = workpSubAeras.Attribute("Id").Value;
                                    // The entity label is the Id minus its first four characters,
                                    // so an Id such as "abcdWidgets" gives "Widgets"; an Id
                                    // shorter than four characters throws
                                    // ArgumentOutOfRangeException.
                                    subAreaEntity = subAreaEntity.Substring(4);
                                    SubAreas.Add(new SubArea(workpSubAeras.Attribute("Id").Value, subAreaEntity));
                                }
                        }
                    }
                    else //Marketing and Servicies
                    {
                        foreach (XElement workpSubAreas in from importNodes in xSubAreas.Descendants("SubArea") select importNodes)
                        {
                            string subAreaEntity = workpSubAreas.Attribute("Id").Value;
                            subAreaEntity = subAreaEntity.Substring(4);
                            SubAreas.Add(new SubArea(workpSubAreas.Attribute("Id").Value, subAreaEntity));
                        }
                    }
                                        
                }
            }
            return SubAreas;

        }

        /// <summary>
        /// The IDs "0", "1" and "2" are the same codes that the User constructor turns into "Day",
        /// "Week" and "Month".
        /// </summary>
        public static List<Calender> GetCalenderList()
        {
            List<Calender> CalList = new List<Calender>() {
                new Calender {Name = "Default", ID = "Default"},
                new Calender {Name = "Day", ID = "0"},
                new Calender {Name = "Week", ID = "1"},
                new Calender {Name = "Month", ID = "2"}
            };


            return CalList;
        }

        /// <summary>
        /// Returns 49 entries: "Default" followed by 48 half-hour slots. Name is the 12-hour label
        /// and ID the 24-hour "HH:mm" value, for example "01:30 PM" pairs with "13:30".
        /// </summary>
        public static List<Timeslot> GetTimeslot()
        {
            List<Timeslot> Timeslot = new List<Timeslot>() {
                new Timeslot {Name = "Default", ID = "Default"},
                new Timeslot {Name = "12:00 AM", ID = "00:00"},
                new Timeslot {Name = "12:30 AM", ID = "00:30"},
                new Timeslot {Name = "01:00 AM", ID = "01:00"},
                new Timeslot {Name = "01:30 AM", ID = "01:30"},
                new Timeslot {Name = "02:00 AM", ID = "02:00"},
                new Timeslot {Name = "02:30 AM", ID = "02:30"},
                new Timeslot {Name = "03:00 AM", ID = "03:00"},
                new Timeslot {Name = "03:30 AM", ID = "03:30"},                
                new Timeslot {Name = "04:00 AM", ID = "04:00"},
                new Timeslot {Name = "04:30 AM", ID = "04:30"},
                new Timeslot {Name = "05:00 AM", ID = "05:00"},
                new Timeslot {Name = "05:30 AM", ID = "05:30"},
                new Timeslot {Name = "06:00 AM", ID = "06:00"},
                new Timeslot {Name = "06:30 AM", ID = "06:30"},
                new Timeslot {Name = "07:00 AM", ID = "07:00"},
                new Timeslot {Name = "07:30 AM", ID = "07:30"},
                new Timeslot {Name = "08:00 AM", ID = "08:00"},
                new Timeslot {Name = "08:30 AM", ID = "08:30"},
                new Timeslot {Name = "09:00 AM", ID = "09:00"},
                new Timeslot {Name = "09:30 AM", ID = "09:30"},
                new Timeslot {Name = "10:00 AM", ID = "10:00"},
                new Timeslot {Name = "10:30 AM", ID = "10:30"},
                new Timeslot {Name = "11:00 AM", ID = "11:00"},
                new Timeslot {Name = "11:30 AM", ID = "11:30"},                
                new Timeslot {Name = "12:00 PM", ID = "12:00"},
                new Timeslot {Name = "12:30 PM", ID = "12:30"},
                new Timeslot {Name = "01:00 PM", ID = "13:00"},
                new Timeslot {Name = "01:30 PM", ID = "13:30"},
                new Timeslot {Name = "02:00 PM", ID = "14:00"},
                new Timeslot {Name = "02:30 PM", ID = "14:30"},
                new Timeslot {Name = "03:00 PM", ID = "15:00"},
                new Timeslot {Name = "03:30 PM", ID = "15:30"},                
                new Timeslot {Name = "04:00 PM", ID = "16:00"},
                new Timeslot {Name = "04:30 PM", ID = "16:30"},
                new Timeslot {Name = "05:00 PM", ID = "17:00"},
                new Timeslot {Name = "05:30 PM", ID = "17:30"},
                new Timeslot {Name = "06:00 PM", ID = "18:00"},
                new Timeslot {Name = "06:30 PM", ID = "18:30"},
                new Timeslot {Name = "07:00 PM", ID = "19:00"},
                new Timeslot {Name = "07:30 PM", ID = "19:30"},
                new Timeslot {Name = "08:00 PM", ID = "20:00"},
                new Timeslot {Name = "08:30 PM", ID = "20:30"},
                new Timeslot {Name = "09:00 PM", ID = "21:00"},
                new Timeslot {Name = "09:30 PM", ID = "21:30"},
                new Timeslot {Name = "10:00 PM", ID = "22:00"},
                new Timeslot {Name = "10:30 PM", ID = "22:30"},
                new Timeslot {Name = "11:00 PM", ID = "23:00"},
                new Timeslot {Name = "11:30 PM", ID = "23:30"}
                };

            return Timeslot;
        }

        /// <summary>
        /// Reads code/name pairs from each TimeZoneDefinitionBase element of TimeZone.xml. The load
        /// itself sits outside the try, so a missing or malformed file throws to the caller. Unlike
        /// the other lists, this one has no "Default" entry.
        /// </summary>
        public static TimeZones getTimeZones()
        {
            TimeZones STimeZones = new TimeZones();

            //Load TimeZone.xml file
            XDocument tzXmlPath = XDocument.Load("TimeZone.xml");

            //Parse time zone code and name from the TimeZone.xml
            try
            {
                // A missing TimeZoneCode or UserInterfaceName attribute ends parsing silently,
                // keeping the zones read so far.
                foreach (XElement xtz in from importNodes in tzXmlPath.Descendants("TimeZoneDefinitionBase") select importNodes)
                {
                    STimeZones.Add(new TimeZone(xtz.Attribute("TimeZoneCode").Value, xtz.Attribute("UserInterfaceName").Value));
                }
            }
            catch (Exception)
            {
            }

            return STimeZones;

        }

        /// <summary>
        /// The IDs are the strings "true" and "false" rather than numeric codes.
        /// </summary>
        public static List<StartUp> GetStartUpList()
        {
            List<StartUp> StartupList = new List<StartUp>() {
                new StartUp {Name = "Default", ID = "Default"},
                new StartUp {Name = "Yes", ID = "true"},
                new StartUp {Name = "No", ID = "false"}
            };


            return StartupList;
        }

        /// <summary>
        /// The IDs "1" and "2" are the codes the User constructor maps to "Simple" and "Detailed".
        /// </summary>
        public static List<AdvFind> GetAdvFindList()
        {
            List<AdvFind> AdvFindList = new List<AdvFind>() {
                new AdvFind {Name = "Default", ID = "Default"},
                new AdvFind {Name = "Detail", ID = "2"},
                new AdvFind {Name = "Simple", ID = "1"}
            };


            return AdvFindList;
        }

        /// <summary>
        /// The IDs "1" to "3" are stored as strings, and "Default" stands apart from these numeric
        /// codes.
        /// </summary>
        public static List<ErrorNotification> GetErrorNotificationList()
        {
            List<ErrorNotification> ErrorNotificationList = 
                new List<ErrorNotification>() {
                    new ErrorNotification {Name = "Default", ID = "Default"},
                    new ErrorNotification {Name = "Ask me for permission to send an error report to Microsoft", ID = "1"},
                    new ErrorNotification {Name = "Automatically send an error report to Microsoft without asking me for permission", ID = "2"},
                    new ErrorNotification {Name = "Never send an error report to Microsoft about Microsoft Dynamics CRM", ID = "3"}                
            };


            return ErrorNotificationList;
        }

        /// <summary>
        /// The IDs are the strings "true" and "false", as in GetStartUpList.
        /// </summary>
        public static List<AllowEmail> GetAllowEmailList()
        {
            List<AllowEmail> AllowEmailList = new List<AllowEmail>() {
                new AllowEmail {Name = "Default", ID = "Default"},
                new AllowEmail {Name = "Yes", ID = "true"},
                new AllowEmail {Name = "No", ID = "false"}
            };


            return AllowEmailList;
        }

        /// <summary>
        /// The IDs "0" to "3" are listed in ascending order after the "Default" entry.
        /// </summary>
        public static List<EmailFilter> GetEmailFilterList()
        {
            List<EmailFilter> EmailFilterList = new List<EmailFilter>() {
                new EmailFilter {Name = "Default", ID = "Default"},
                new EmailFilter {Name = "All e-mail messages", ID = "0"},
                new EmailFilter {Name = "E-mail messages in response to CRM e-mail", ID = "1"},
                new EmailFilter {Name = "E-mail messages from CRM Leads, Contacts and Accounts", ID = "2"},
                new EmailFilter {Name = "E-mail messages from CRM records that are email enabled", ID = "3"}
                
            };


            return EmailFilterList;
        }

        /// <summary>
        /// The IDs "0", "1" and "2" are the codes the User constructor maps to "No Record", "Create
        /// Contact" and "Create Lead".
        /// </summary>
        public static List<CreateContact> GetCreateContactList()
        {
            List<CreateContact> CreateContactList = new List<CreateContact>() {
                new CreateContact {Name = "Default", ID = "Default"},
                new CreateContact {Name = "No", ID = "0"},               
                new CreateContact {Name = "Create Contact", ID = "1"},
                new CreateContact {Name = "Create Lead", ID = "2"}
                
            };


            return CreateContactList;
        }

    }
    /// <summary>
    /// Pairs a sitemap area Id with the label built by getDescription.
    /// </summary>
    public class Area
    {
        private string _Id;
        private string _Description;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public Area(string sId, string sDesc)
        {
            Id = sId;
            Description = sDesc;
        }
    }
    /// <summary>
    /// Pairs a sitemap SubArea Id with the Id minus its first four characters.
    /// </summary>
    public class SubArea
    {
        private string _Id;
        private string _Entity;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Entity
        {
            get { return _Entity; }
            set { _Entity = value; }
        }

        public SubArea(string sId, string sEnt)
        {
            Id = sId;
            Entity = sEnt;
        }
    }
    /// <summary>
    /// Holds one user's settings as display strings. Only RecordsPerPage is numeric, and some codes
    /// are replaced with labels while the object is built.
    /// </summary>
    public class User
    {
        private string _Id;
        private string _Fullname;
        private string _BusinessUnit;
        private string _DefaultArea;
        private string _DefaultTab;
        /// <summary>
        /// Filled by Convert.ToInt16, so it always lies within the short range even though the
        /// field is an int.
        /// </summary>
        private int _RecordsPerPage;
        private string _TimeZone;
        private string _CalendarType;
        private string _StartTime;
        private string _EndTime;
        private string _AllowEmail;
        private string _TrackEmails;
        private string _CreateRecords;
        private string _AdvFindMode;
        private string _StartupPane;
        private string _Notification;

        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Fullname
        {
            get { return _Fullname; }
            set { _Fullname = value; }
        }
        public string BusinessUnit
        {
            get { return _BusinessUnit; }
            set { _BusinessUnit = value; }
        }
        public string DefaultArea
        {
            get { return _DefaultArea; }
            set { _DefaultArea = value; }
        }
        public string DefaultTab
        {
            get { return _DefaultTab; }
            set { _DefaultTab = value; }
        }
        public int RecordsPerPage
        {
            get { return _RecordsPerPage; }
            set { _RecordsPerPage = value; }
        }
        public string TimeZone
        {
            get { return _TimeZone; }
            set { _TimeZone = value; }
        }
        public string CalendarType
        {
            get { return _CalendarType; }
            set { _CalendarType = value; }
        }
        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        public string EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        public string AllowEmail
        {
            get { return _AllowEmail; }
            set { _AllowEmail = value; }
        }
        public string TrackEmails
        {
            get { return _TrackEmails; }
            set { _TrackEmails = value; }
        }

        public string CreateRecords
        {
            get { return _CreateRecords; }
            set { _CreateRecords = value; }
        }

        public string AdvFindMode
        {
            get { return _AdvFindMode; }
            set { _AdvFindMode = value; }
        }

        public string StartupPane
        {
            get { return _StartupPane; }
            set { _StartupPane = value; }
        }

        public string Notification
        {
            get { return _Notification; }
            set { _Notification = value; }
        }

        

        /// <summary>
        /// Every argument arrives as a string, and the arguments are taken in the same order as the
        /// properties above.
        /// </summary>
        public User(string sId, string sFullname, string sBU, string sDA, string sDT, string sRPP, string iTZ, string iCT, string iST, string iET, string bAE, string sTE, string iCR, string iAF, string bSU, string sN)
        {
            Id = sId;
            Fullname = sFullname;
            BusinessUnit = sBU;
            DefaultArea = sDA;
            DefaultTab = sDT;
            // A null string gives 0; non-numeric text throws FormatException, and values outside
            // -32768 to 32767 throw OverflowException.
            RecordsPerPage = Convert.ToInt16(sRPP);

            TimeZone = iTZ;   
           
            // Known codes become labels, for example "1" becomes "Week"; any other value, such as
            // "Default", is stored as it came.
            switch (iCT)
            {
                case "0":
                    iCT = "Day";
                    break;
                case "1":
                    iCT = "Week";
                    break;
                case "2":
                    iCT = "Month";
                    break;
            }
            CalendarType = iCT;
            StartTime = iST;
            EndTime = iET;
            AllowEmail = bAE;
            TrackEmails = sTE;
            
            // "0", "1" and "2" match the IDs of GetCreateContactList; unknown codes pass through
            // unchanged.
            switch (iCR)
            {
                case "0":
                    iCR = "No Record";
                    break;
                case "1":
                    iCR = "Create Contact";
                    break;
                case "2":
                    iCR = "Create Lead";
                    break;
            }
            CreateRecords = iCR;
            // "0" is not mapped here, so it is stored as "0" rather than as a label.
            switch (iAF)
            {
                case "1":
                    iAF = "Simple";
                    break;
                case "2":
                    iAF = "Detailed";
                    break;
            }
            AdvFindMode = iAF;
            StartupPane = bSU;
            Notification = sN;
                        
        }

    }
    public class Calender
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    public class Timeslot
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    /// <summary>
    /// Holds a time zone code and its user-interface name as read from TimeZone.xml.
    /// </summary>
    public class TimeZone
    {
        private string _Code;
        private string _Description;

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public TimeZone(string sCode, string sDesc)
        {
            Code = sCode;
            Description = sDesc;
        }
    }
    public class StartUp
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    public class AdvFind
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    public class ErrorNotification
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    public class AllowEmail
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    public class EmailFilter
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    public class CreateContact
    {
        private string _Name;
        private string _ID;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
    /// <summary>
    /// These ObservableCollection subclasses raise change notifications when items are added or
    /// removed, and they add no members of their own.
    /// </summary>
    public class Areas : ObservableCollection<Area>
    {
    }
    public class SubAreas : ObservableCollection<SubArea>
    {
    }
    public class Users : ObservableCollection<User>
    {
    }
    public class TimeZones : ObservableCollection<TimeZone>
    {
    }

}
