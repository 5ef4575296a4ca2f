/*
 * Lets an operator choose CRM user-settings values in a set of combo boxes and write them to the
 * usersettings record of every user ticked in a grid. The constructor fills the combo boxes from
 * SilverlightUtility lists. It then starts two asynchronous RetrieveMultiple calls: one fetches
 * the sitemap XML that feeds the area and sub-area combos, the other fetches users joined to their
 * settings to feed the grid. Each service callback returns to the UI thread through
 * Dispatcher.BeginInvoke before it touches controls or shared fields. Checkbox clicks keep
 * UserList as the selection. Save sends one asynchronous Update per selected user, and
 * Update_Callback counts the replies in iCounter, then clears the selection and reloads users once
 * the count matches.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using CRM2011UserSettings;
using System.Windows.Markup;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace CRM2011UserSettings
{
    using CRM2011UserSettings.CrmSdk;

    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Number of Update calls that have returned successfully in the current save;
        /// btnSave_Click resets it to 0 and Update_Callback compares it with UserList.Count.
        /// </summary>
        int iCounter = 0;
        /// <summary>
        /// Users currently ticked for saving. Duplicates are kept out by Contains checks, because
        /// the completion count in Update_Callback is measured against its Count.
        /// </summary>
        ObservableCollection<User> UserList = new ObservableCollection<User>();

        /// <summary>
        /// Parsed sitemap, kept so cmbAreas_SelectionChanged can look up sub-areas without another
        /// service call; it is null until SiteMap_ClickCallback has run.
        /// </summary>
        XDocument sitemapxml;
        /// <summary>
        /// Every user returned by the last LoadUsers call, unfiltered; FilterUserGrid and
        /// DistinctBU both read from it.
        /// </summary>
        Users OriginalUserList;
        /// <summary>
        /// The subset of OriginalUserList shown in the grid for the current business-unit choice;
        /// chkAll_Click works only on these users.
        /// </summary>
        List<User> FilteredUserList = new List<User>(); 
        /// <summary>
        /// Time-zone list loaded once in LoadTimeZones; getTimeZone searches it to turn a stored
        /// code into its description.
        /// </summary>
        TimeZones timezones;

        public MainPage()
        {
            InitializeComponent();
            // Hooked before any rows exist, so every row the grid creates or reuses passes through
            // dataGrid1_LoadingRow and gets its checkbox wired and synced.
            this.dataGrid1.LoadingRow += new EventHandler<DataGridRowEventArgs>(dataGrid1_LoadingRow);
            // Time zones load first and synchronously, so they are in place before the
            // asynchronous LoadUsers callback calls getTimeZone on each user.
            LoadTimeZones();
            LoadTimeslot();
            LoadCalender();
            LoadUsers();
            LoadStartUp();
            LoadAdvFind();
            LoadErrorNotification();
            LoadAllowEmail();
            LoadEmailFilter();
            LoadCreateContact();
            // Gives the records-per-page combo a selection up front, because btnSave_Click calls
            // ToString on every combo's SelectedValue.
            cmbRecordsPerPage.SelectedIndex = 0;
            try
            {
                // Asks for only the sitemapxml column of the sitemap entity; SiteMap_ClickCallback
                // reads the first record returned.
                QueryExpression query = new QueryExpression { EntityName = "sitemap"} ;
                query.ColumnSet = new ColumnSet {Columns = new ObservableCollection<string>() {"sitemapxml"}};
                var request = new OrganizationRequest { RequestName = "RetrieveMultiple" };
                request["Query"] = query;
                var soapService = SilverlightUtility.GetSoapService();
                // The service instance travels as AsyncState so the callback can call EndExecute
                // on the same object that began the call.
                soapService.BeginExecute(request, new AsyncCallback(SiteMap_ClickCallback), soapService);
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Runs on a service thread; all of its work is queued to the UI thread, since controls and
        /// sitemapxml may only be touched there.
        /// </summary>
        void SiteMap_ClickCallback(IAsyncResult result)
        {
            Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    var response = (result.AsyncState as IOrganizationService).EndExecute(result);
                    var businessEntityCollection = (EntityCollection)response["EntityCollection"];
                    Entity entity = null;
                    if (businessEntityCollection != null && businessEntityCollection.Entities.Count > 0)
                        entity = businessEntityCollection.Entities[0];
                    var results = entity["sitemapxml"].ToString();
                    // sitemapxml is assigned before the area combo is bound, because setting
                    // SelectedIndex below raises cmbAreas_SelectionChanged, which reads this
                    // field.
                    sitemapxml = XDocument.Parse(results);
                    Areas areas = SilverlightUtility.getAreas(sitemapxml);
                    cmbAreas.ItemsSource = areas;
                    cmbAreas.DisplayMemberPath = "Description";
                    cmbAreas.SelectedValuePath = "Id";
                    // Selecting the first area at once fills the sub-area combo through
                    // cmbAreas_SelectionChanged.
                    cmbAreas.SelectedIndex = 0;

                }
                catch (Exception ex)
                {
                    // Any failure in reading or parsing the sitemap shows only as the exception
                    // message in the status text; the area combos stay as they were.
                    textBlock1.Text = ex.Message;
                }

            });
        }

        /// <summary>
        /// Rebuilds the sub-area list each time the area changes, using the area's Id as the key
        /// into the stored sitemap, and preselects the first sub-area so Save always has a value.
        /// </summary>
        private void cmbAreas_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string sSelectedArea = cmbAreas.SelectedValue.ToString();
            SubAreas subareas = SilverlightUtility.getSubAreas(sitemapxml, sSelectedArea);
            cmbSubAreas.ItemsSource = subareas;
            cmbSubAreas.DisplayMemberPath = "Entity";
            cmbSubAreas.SelectedValuePath = "Id";
            cmbSubAreas.SelectedIndex = 0;
        }


        private void LoadUsers()
        {
            try
            {
                // Users are inner-joined to usersettings on systemuserid, so only users that have
                // a settings row come back. The linked columns arrive as AliasedValue attributes
                // under keys prefixed with the "settings" alias.
                QueryExpression query = new QueryExpression
                {
                    EntityName = "systemuser",
                    ColumnSet =
                        new ColumnSet {Columns = new ObservableCollection<string>() {"systemuserid", "fullname", "businessunitid"}},
                 
                    LinkEntities =
                    {
                        new LinkEntity
                            {
                                LinkFromEntityName = "systemuser",
                                LinkToEntityName = "usersettings",
                                LinkFromAttributeName = "systemuserid",
                                LinkToAttributeName = "systemuserid",
                                JoinOperator = JoinOperator.Inner,
                                Columns = new ColumnSet {
                                   Columns = new ObservableCollection<string>() { "homepagearea","homepagesubarea" ,
                                   "paginglimit","timezonecode","defaultcalendarview","workdaystarttime","workdaystoptime","issendasallowed","incomingemailfilteringmethod","autocreatecontactonpromote","advancedfindstartupmode","getstartedpanecontentenabled","reportscripterrors"},
                               } ,
                               EntityAlias ="settings"
                                
                            }
                    }
                };

                var request = new OrganizationRequest { RequestName = "RetrieveMultiple" };
                request["Query"] = query;
                var soapService = SilverlightUtility.GetSoapService();
                // The reply is handled in LoadUsers_ClickCallback, which rebuilds OriginalUserList
                // and refreshes the grid.
                soapService.BeginExecute(request, new AsyncCallback(LoadUsers_ClickCallback), soapService);
            }
            catch (Exception ex)
            {
            }
        }

        void LoadUsers_ClickCallback(IAsyncResult result)
        {
            // A fresh list replaces the old one on every load, so a reload after a save or a close
            // shows current data with no leftover entries.
            OriginalUserList = new Users();
            Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    var response = (result.AsyncState as IOrganizationService).EndExecute(result);
                    var businessEntityCollection = (EntityCollection)response["EntityCollection"];
                   
                    string sTZN;

                    foreach (Entity userdata in businessEntityCollection.Entities)
                    {
                       // The null-conditional chain gives null when the aliased time-zone value is
                       // absent. getTimeZone then finds no match and returns an empty string, so
                       // the grid shows a blank rather than a raw code.
                       sTZN = getTimeZone(userdata.GetAttributeValue<AliasedValue>("settings.timezonecode")?.Value.ToString());
                        // Numeric and text settings are taken as raw values, while the yes/no and
                        // option fields are read from FormattedValues, so the grid shows their
                        // display labels rather than stored codes.
                        OriginalUserList.Add(new User(userdata.GetAttributeValue<Guid>("systemuserid").ToString(),
                                                    userdata.GetAttributeValue<string>("fullname"),
                                                    userdata.GetAttributeValue<EntityReference>("businessunitid").Name,
                                                    userdata.GetAttributeValue<AliasedValue>("settings.homepagearea")?.Value.ToString(),
                                                    userdata.GetAttributeValue<AliasedValue>("settings.homepagesubarea")?.Value.ToString(),
                                                    userdata.GetAttributeValue<AliasedValue>("settings.paginglimit")?.Value.ToString(),
                                                    sTZN,
                                                    userdata.GetAttributeValue<AliasedValue>("settings.defaultcalendarview")?.Value.ToString(),
                                                    userdata.GetAttributeValue<AliasedValue>("settings.workdaystarttime")?.Value.ToString(),
                                                    userdata.GetAttributeValue<AliasedValue>("settings.workdaystoptime")?.Value.ToString(),
                                                    userdata.FormattedValues.GetItem("settings.issendasallowed"),
                                                    userdata.FormattedValues.GetItem("settings.incomingemailfilteringmethod"),
                                                    userdata.FormattedValues.GetItem("settings.autocreatecontactonpromote"),
                                                    userdata.FormattedValues.GetItem("settings.advancedfindstartupmode"),
                                                    userdata.FormattedValues.GetItem("settings.getstartedpanecontentenabled"),
                                                    userdata.FormattedValues.GetItem("settings.reportscripterrors")
                            ));
                    }
                    // The grid is refreshed only after the whole list is built. This keeps the
                    // current business-unit filter and fills the business-unit combo on the first
                    // load.
                    FilterUserGrid();
                }
                catch (Exception ex)
                {
                    textBlock1.Text = ex.Message;
                }

            });
        }

        /// <summary>
        /// Row selection in the grid plays no part in saving; only the checkbox column changes
        /// UserList.
        /// </summary>
        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }


        private void cmbRecordsPerPage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Each Load* method below binds a SilverlightUtility list by Name for display and ID for
        /// value, and preselects the first entry. A failure leaves that combo empty.
        /// </summary>
        private void LoadCalender()
        {
            try
            {
                List<Calender> calenderlist = SilverlightUtility.GetCalenderList();
                cmbCalender.ItemsSource = calenderlist;
                cmbCalender.DisplayMemberPath = "Name";
                cmbCalender.SelectedValuePath = "ID";
                cmbCalender.SelectedIndex = 0;
            }
            catch
            {

            }
        }

        private void LoadStartUp()
        {
            try
            {
                List<StartUp> startuplist = SilverlightUtility.GetStartUpList();
                cmbStartUp.ItemsSource = startuplist;
                cmbStartUp.DisplayMemberPath = "Name";
                cmbStartUp.SelectedValuePath = "ID";
                cmbStartUp.SelectedIndex = 0;
              
            }
            catch
            {

            }
        }

        private void LoadAdvFind()
        {
            try
            {
                List<AdvFind> advfindlist = SilverlightUtility.GetAdvFindList();
                cmbAdvFind.ItemsSource = advfindlist;
                cmbAdvFind.DisplayMemberPath = "Name";
                cmbAdvFind.SelectedValuePath = "ID";
                cmbAdvFind.SelectedIndex = 0;
                
            }
            catch
            {

            }
        }


        private void LoadErrorNotification()
        {
            try
            {
                List<ErrorNotification> errornotificationtlist = SilverlightUtility.GetErrorNotificationList();
                cmbErrorNotification.ItemsSource = errornotificationtlist;
                cmbErrorNotification.DisplayMemberPath = "Name";
                cmbErrorNotification.SelectedValuePath = "ID";
                cmbErrorNotification.SelectedIndex = 0;
            }
            catch
            {

            }
        }


        private void LoadAllowEmail()
        {
            try
            {
                List<AllowEmail> allowemaillist = SilverlightUtility.GetAllowEmailList();
                cmbAllowEmail.ItemsSource = allowemaillist;
                cmbAllowEmail.DisplayMemberPath = "Name";
                cmbAllowEmail.SelectedValuePath = "ID";
                cmbAllowEmail.SelectedIndex = 0;
            }
            catch
            {

            }
        }


        private void LoadEmailFilter()
        {
            try
            {
                List<EmailFilter> emailfilterlist = SilverlightUtility.GetEmailFilterList();
                cmbEmailFilter.ItemsSource = emailfilterlist;
                cmbEmailFilter.DisplayMemberPath = "Name";
                cmbEmailFilter.SelectedValuePath = "ID";
                cmbEmailFilter.SelectedIndex = 0;
            }
            catch
            {

            }
        }

        private void LoadCreateContact()
        {
            try
            {
                List<CreateContact> createcontactlist = SilverlightUtility.GetCreateContactList();
                cmbCreateContact.ItemsSource = createcontactlist;
                cmbCreateContact.DisplayMemberPath = "Name";
                cmbCreateContact.SelectedValuePath = "ID";
                cmbCreateContact.SelectedIndex = 0;
            }
            catch
            {

            }
        }

        private void LoadTimeslot()
        {
            try
            {
                // The same time-slot list backs both the start and end combos, so both offer
                // identical choices.
                List<Timeslot> timeslotlist = SilverlightUtility.GetTimeslot();
                cmbStartTime.ItemsSource = timeslotlist;
                cmbStartTime.DisplayMemberPath = "Name";
                cmbStartTime.SelectedValuePath = "ID";
                cmbStartTime.SelectedIndex = 0;
                cmbEndTime.ItemsSource = timeslotlist;
                cmbEndTime.DisplayMemberPath = "Name";
                cmbEndTime.SelectedValuePath = "ID";
                cmbEndTime.SelectedIndex = 0;
            }
            catch
            {

            }
        }

        private void LoadTimeZones()
        {
            try
            {
                // Kept in the timezones field as well as bound, because getTimeZone needs the list
                // after the combo is set up.
                timezones = SilverlightUtility.getTimeZones();
                cmbTimeZone.ItemsSource = timezones;
                cmbTimeZone.DisplayMemberPath = "Description";
                cmbTimeZone.SelectedValuePath = "Code";
                cmbTimeZone.SelectedIndex = 0;
            }
            catch
            {

            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// The DataGrid reuses row containers while scrolling, so the handler is removed before it
        /// is added to avoid stacking duplicate Click handlers. The checkbox state is then reset
        /// from UserList so a reused row does not keep the tick of whatever user it showed before.
        /// </summary>
        private void dataGrid1_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            CheckBox chkBox = dataGrid1.Columns[0].GetCellContent(e.Row) as CheckBox;
            chkBox.Click -= new RoutedEventHandler(chkUser_Click);
            chkBox.Click += new RoutedEventHandler(chkUser_Click);
            User row = chkBox.DataContext as User;
            chkBox.IsChecked = UserList.Contains(row);
        }

        /// <summary>
        /// Ticking the header box adds every user in the current filter. Unticking clears the whole
        /// selection, including users ticked under a different business-unit filter.
        /// </summary>
        private void chkAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chkBox = sender as CheckBox;
            bool isChecked = (bool)chkBox.IsChecked;
            if (isChecked)
            {
                foreach (User row in FilteredUserList)
                {
                    if (!(UserList.Contains(row)))
                        UserList.Add(row);
                    // GetCellContent returns null for rows that are not currently realized; those
                    // rows pick up the right state from UserList when dataGrid1_LoadingRow runs
                    // for them.
                    chkBox = dataGrid1.Columns[0].GetCellContent(row) as CheckBox;
                    if (chkBox != null)
                        chkBox.IsChecked = true;
                }
            }
            else
            {
                foreach (User row in FilteredUserList)
                {
                    chkBox = dataGrid1.Columns[0].GetCellContent(row) as CheckBox;
                    if (chkBox != null)
                        chkBox.IsChecked = false;
                }
                UserList.Clear();
            }
            textBlock1.Text = "";
        }

        /// <summary>
        /// The row's User comes from the checkbox's DataContext, so the selection follows the data
        /// item rather than the row position.
        /// </summary>
        private void chkUser_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chkBox = sender as CheckBox;
            bool isChecked = (bool)chkBox.IsChecked;
            User row = chkBox.DataContext as User;
            if (isChecked)
            {
                if (!(UserList.Contains(row)))
                    UserList.Add(row);
            }
            else
            {
                UserList.Remove(row);
            }
            textBlock1.Text = "";
        }


        /// <summary>
        /// With nothing selected the warning is set, but execution continues; the loop then has no
        /// users, so no request is sent and the warning stays visible.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (UserList.Count < 1)
            {
                textBlock1.Text = "None of the user is selected. Please select the user/users before saving.";
            }

            try
            {
                // Reset before sending so Update_Callback counts only this batch's replies toward
                // UserList.Count.
                iCounter = 0;
                foreach (User u in UserList)
                {
                    // Every selected user gets the same values read from the combos. A combo with
                    // no selection, or a value UpdateSettings cannot parse, throws into the catch
                    // below; requests already started for earlier users still go through.
                    UpdateSettings(u.Id,
                        cmbAreas.SelectedValue.ToString(),
                        cmbSubAreas.SelectedValue.ToString(),
                        cmbRecordsPerPage.SelectedValue.ToString(),
                        cmbTimeZone.SelectedValue.ToString(),
                        cmbCalender.SelectedValue.ToString(),
                        cmbStartTime.SelectedValue.ToString(),
                        cmbEndTime.SelectedValue.ToString(),
                        cmbAdvFind.SelectedValue.ToString(),
                        cmbStartUp.SelectedValue.ToString(),
                        cmbErrorNotification.SelectedValue.ToString(),
                        cmbAllowEmail.SelectedValue.ToString(),
                        cmbEmailFilter.SelectedValue.ToString(),
                        cmbCreateContact.SelectedValue.ToString()
                        );
                }
            }
            catch(Exception ex)
            {
                textBlock1.Text = ex.Message;
            }
        }

        /// <summary>
        /// Returns the description of the first time zone whose Code equals sTZ, or an empty string
        /// when nothing matches or the lookup throws, for example when timezones was never loaded.
        /// </summary>
        private string  getTimeZone(string sTZ)
        {
            try
            {
                string rt="";
                var matches = from tzs in timezones
                              where tzs.Code == sTZ
                              select tzs;
                foreach (var result in matches)
                {
                     rt = result.Description;
                     break;
                }
                return rt;
            }
            catch(Exception ex)
            {
                return "";
            }
        }
        private void cmbCalender_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void cmbStartTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void cmbEndTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Intialise();
        }

        /// <summary>
        /// Resets the area, sub-area, time-zone, calendar and work-time combos to their first
        /// entries and reloads users; the other combos keep their current choices.
        /// </summary>
        private void Intialise()
        {
            cmbAreas.SelectedIndex = 0;
            cmbSubAreas.SelectedIndex = 0;
            cmbTimeZone.SelectedIndex = 0;
            cmbCalender.SelectedIndex = 0;
            cmbStartTime.SelectedIndex = 0;
            cmbEndTime.SelectedIndex = 0;
            LoadUsers();
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Builds one usersettings entity whose Id is the user's systemuserid and sends it as an
        /// asynchronous Update. The string "Default" in any argument means that attribute is left
        /// out, so the server keeps its current value. For example, a records-per-page value of
        /// "Default" leaves paginglimit untouched, while "25" is sent as the integer 25. A bad Guid
        /// or a value that does not parse as the expected number or bool throws before the request
        /// is sent.
        /// </summary>
        public  void UpdateSettings(string sId,
                                     string sDA,
                                     string sDT,
                                     string sRPP,
                                     string sTZ,
                                     string sCT,
                                     string sST,
                                     string sET,
                                     string sAF,
                                     string sSU,
                                     string sEN,
                                     string sAE,
                                     string sEF,
                                     string sCC
                                    )
        {

            // The collection starts empty; only attributes whose combo is not "Default" are added,
            // so an all-Default save sends an update with no attributes.
            Entity entity = new Entity
            {
                LogicalName = "usersettings",
                Id = new Guid(sId),
                Attributes =
                    new AttributeCollection
                                        {
                                            }
            };

           

            // Area and sub-area are written together or not at all, so a user's home page never
            // pairs a new area with an old sub-area.
            if(sDA !="Default" && sDT !="Default")
            {
                KeyValuePair<string, object> attrHomepagearea = new KeyValuePair<string, object>
                {
                    Key = "homepagearea",
                    Value = sDA
                };
                entity.Attributes.Add(attrHomepagearea);

                KeyValuePair<string, object> attrHomepagesubarea = new KeyValuePair<string, object>
                {
                    Key = "homepagesubarea",
                    Value = sDT
                };
                entity.Attributes.Add(attrHomepagesubarea);
            }

            if(sRPP !="Default")
            {
                KeyValuePair<string, object> attrPaginglimit = new KeyValuePair<string, object>
                {
                    Key = "paginglimit",
                    Value = int.Parse(sRPP)
                };
                entity.Attributes.Add(attrPaginglimit);
            }
            if(sTZ !="Default")
            {
                KeyValuePair<string, object> attrTimeZoneCode = new KeyValuePair<string, object>
                {
                    Key = "timezonecode",
                    Value = int.Parse(sTZ)
                };
                entity.Attributes.Add(attrTimeZoneCode);
            }

            if (sCT != "Default")
            {
                KeyValuePair<string, object> attrDefaultCalendarView = new KeyValuePair<string, object>
                {
                    Key = "defaultcalendarview",
                    Value = int.Parse(sCT)
                };
                entity.Attributes.Add(attrDefaultCalendarView);
            }

            if (sST != "Default")
            {
                // Work-day start and stop times are sent as the combo's value string, not parsed
                // to a number.
                KeyValuePair<string, object> attrWorkDayStartTime = new KeyValuePair<string, object>
                {
                    Key = "workdaystarttime",
                    Value = sST
                };
                entity.Attributes.Add(attrWorkDayStartTime);
            }

            if (sET != "Default")
            {
                KeyValuePair<string, object> attrWorkDayStopTime = new KeyValuePair<string, object>
                {
                    Key = "workdaystoptime",
                    Value = sET
                };
                entity.Attributes.Add(attrWorkDayStopTime);
            }

            if (sAF != "Default")
            {
                KeyValuePair<string, object> attrAdvancedFindStartUpMode = new KeyValuePair<string, object>
                {
                    Key = "advancedfindstartupmode",
                    Value = int.Parse(sAF)
                };
                entity.Attributes.Add(attrAdvancedFindStartUpMode);
            }

            // The start-up combo's value is parsed as a bool and written to
            // getstartedpanecontentenabled, so its values must read "True" or "False".
            if (sSU != "Default")
            {
                KeyValuePair<string, object> attrGetStartedPaneContentEnabled = new KeyValuePair<string, object>
                {
                    Key = "getstartedpanecontentenabled",
                    Value = bool.Parse(sSU)
                };
                entity.Attributes.Add(attrGetStartedPaneContentEnabled);
            }

            if (sEN != "Default")
            {
                // The script-error and e-mail filtering choices are option sets, so their integers
                // are wrapped in OptionSetValue. Auto-create-contact is sent as a plain int.
                OptionSetValue op = new OptionSetValue();
                op.Value = int.Parse(sEN);
                KeyValuePair<string, object> attrReportScriptErrors = new KeyValuePair<string, object>
                {
                    Key = "reportscripterrors",
                    Value = op
                };
                entity.Attributes.Add(attrReportScriptErrors);
            }

            if (sAE != "Default")
            {
                KeyValuePair<string, object> attrsendasallowed = new KeyValuePair<string, object>
                {
                    Key = "issendasallowed",
                    Value = bool.Parse(sAE)
                };
                entity.Attributes.Add(attrsendasallowed);
            }

            if (sEF != "Default")
            {
                OptionSetValue op = new OptionSetValue();
                op.Value = int.Parse(sEF);
                KeyValuePair<string, object> attrincomingemailfilteringmethod = new KeyValuePair<string, object>
                {
                    Key = "incomingemailfilteringmethod",
                    Value = op
                };
                entity.Attributes.Add(attrincomingemailfilteringmethod);
            }

            if (sCC != "Default")
            {
                KeyValuePair<string, object> attrautocreatecontactonpromote = new KeyValuePair<string, object>
                {
                    Key = "autocreatecontactonpromote",
                    Value = int.Parse(sCC)
                };
                entity.Attributes.Add(attrautocreatecontactonpromote);
            }


            var request = new OrganizationRequest { RequestName = "Update" };
            request["Target"] = entity;
            var soapService = SilverlightUtility.GetSoapService();
            // Each call runs on its own, so for several users the replies may arrive in any order;
            // Update_Callback only counts them.
            soapService.BeginExecute(request, new AsyncCallback(Update_Callback), soapService);

        }

        /// <summary>
        /// Callbacks are all run through the dispatcher, so the increments of iCounter happen one
        /// at a time on the UI thread. A failed update shows its message and is not counted, so the
        /// total never reaches UserList.Count and the selection is kept. The count is checked
        /// against UserList as it stands when each reply arrives, so the selection must not change
        /// while updates are pending.
        /// </summary>
        void Update_Callback(IAsyncResult result)
        {
            Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    (result.AsyncState as IOrganizationService).EndExecute(result);
                    iCounter += 1;
                    if (iCounter == UserList.Count)
                    {
                        // For three selected users, the third successful reply makes iCounter 3,
                        // which equals the count; the selection is then cleared and the form reset
                        // and reloaded.
                        textBlock1.Text = "User Settings for selected users have been updated.";
                        UserList.Clear();
                        Intialise();
                    }

                }
                catch (Exception ex)
                {
                    textBlock1.Text = ex.Message;
                }

            });
        }

        /// <summary>
        /// Shows all users, or those whose business-unit name contains the chosen text, ignoring
        /// case, sorted by full name. Because the test is Contains, choosing "Sales" also shows
        /// users of "Sales East".
        /// </summary>
        private void FilterUserGrid()
        {
            string sSearch = "All";
            if (cmbBU.SelectedValue != null)
            {
                sSearch = cmbBU.SelectedValue.ToString();
            }

            if (sSearch =="All")
            {
                var users = from f in OriginalUserList
                            orderby f.Fullname ascending
                            select f;
                FilteredUserList = users.ToList();
            }
            else
            {
                var users = from f in OriginalUserList
                            where f.BusinessUnit.ToUpper().Contains(sSearch.ToUpper())
                            orderby f.Fullname ascending
                            select f;
                FilteredUserList = users.ToList();
            }
            dataGrid1.ItemsSource = FilteredUserList;
            // The business-unit combo is filled only on the first load, while it has no items;
            // later reloads keep the existing list and selection.
            if ( cmbBU.Items.Count() <1)
            {
                DistinctBU();
            }
        }

        /// <summary>
        /// Lists each business-unit name once, in alphabetical order, with "All" appended last
        /// rather than sorted in.
        /// </summary>
        private void DistinctBU()
        {
            var businessunits = from f in OriginalUserList
                                orderby f.BusinessUnit ascending
                                select f.BusinessUnit;
            List<string> bulist = businessunits.Distinct().ToList();
            bulist.Add("All");
            cmbBU.ItemsSource = bulist;
            // Selecting "All" raises cmbBU_SelectionChanged, which runs FilterUserGrid again. By
            // then the combo has items, so DistinctBU is not called a second time.
            cmbBU.SelectedValue = "All";
        }

        /// <summary>
        /// Every change of business unit rebuilds FilteredUserList and rebinds the grid; ticks
        /// survive because dataGrid1_LoadingRow restores them from UserList.
        /// </summary>
        private void cmbBU_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FilterUserGrid();
        }


    }
}
