using System;
using System.Windows;
using System.Data;
using BARANDRESTORENT_WPF_.Classes;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Replaces ds with the result of selectProjectform. The error field receives that call's
        /// error text, so read it after each call.
        /// </summary>
        DataSet ds;
        internal int a = 0;
        String error;
        ClassCommand obj = new ClassCommand();
        public MainWindow()
        {
            InitializeComponent();
           

        }
        public void bind()
        {

            ds = new DataSet();

            ds = obj.selectProjectform(out error);

        }
        
        /// <summary>
        /// MenuItem Click is a bubbling routed event, so this also runs after every Restaurant
        /// submenu handler. Any navigation added here would replace the page those handlers just
        /// set.
        /// </summary>
        private void Restaurant_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Startup order is the licence check first, then the login dialog. A failed check shows
        /// the licence form, and unless that form shuts the application down, the login still
        /// follows.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            GPSSecurityLib.SecurityManager objsc = new GPSSecurityLib.SecurityManager();

            // A missing HKEY_CURRENT_USER\CIMS key counts as unlicensed and goes straight to the
            // licence form.
            var registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("CIMS");

            if (registryKey != null)
            {

                // GetValue returns null for a missing value, and the string cast then yields null.
                // A value that is not a string, such as a DWORD, makes the cast throw
                // InvalidCastException.
                string Code = (string)registryKey.GetValue("Code");
                string Pass = (string)registryKey.GetValue("Password");

                // The date held in Password is checked only after Code passes CheckValidPassword.
                if (!objsc.CheckValidPassword(Code))
                {
                    showlicenseform();

                }
                else if (!validatepassword(Pass))
                {
                    // Reached only when Code passed but the term stored in Password has run out.
                    MessageBox.Show("Your license has been expired. Please contact our support to get new license.");
                    showlicenseform();
                }
            }
            else
            {
                showlicenseform();
            }

            // The login dialog is modal and owned by this window, so it stays above it. Close runs
            // for a false or null result, which includes dismissing the dialog without a result.
            Loginp rn = new Loginp();

            rn.Owner = this;
            rn.ShowDialog();

            if (rn.DialogResult.HasValue && rn.DialogResult.Value)
            {
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// When ShowDialog's result converts to true, the whole application shuts down.
        /// Convert.ToBoolean maps a null result to false, and then control returns to the caller,
        /// which goes on to the login.
        /// </summary>
        private void showlicenseform()
        {



            GPSSecurityLib.frmLicense rf = new GPSSecurityLib.frmLicense();


            bool check = Convert.ToBoolean(rf.ShowDialog());
            if (check)
            { Application.Current.Shutdown(); }
        }

        /// <summary>
        /// Characters 6 to 11 of the password are the start date as YYDDMM, and character 12 is the
        /// term. The string needs at least 13 characters: a null or shorter value throws, and
        /// non-digits make Convert.ToInt32 throw FormatException.
        /// </summary>
        private bool validatepassword(string pass)
        {
            bool passvalid = false;
            string expirydate = pass.Substring(6, 6);
            string validmonth = pass.Substring(12, 1);


            DateTime dfrom = new DateTime();
            // The fields are year, day, month in that order, e.g. "241105" gives year 2024, day
            // 11, month 5. A day or month out of range makes the DateTime constructor throw.
            Int32 ayear = Convert.ToInt32("20" + expirydate.Substring(0, 2));
            Int32 aday = Convert.ToInt32(expirydate.Substring(2, 2));
            Int32 admonth = Convert.ToInt32(expirydate.Substring(4, 2));

            dfrom = new DateTime(ayear, admonth, aday);


            // Term "0" allows 7 days after the start date. Any term other than "0" or "1" leaves
            // the result false.
            if (validmonth == "0")
            {
                // Comparing whole dates makes the last day inclusive, e.g. a start of day 11,
                // month 5 stays valid through day 18 of that month.
                if (DateTime.Now.Date <= dfrom.AddDays(7))
                {
                    passvalid = true;
                }
            }
            if (validmonth == "1")
            {

                // Term "1" allows one year, inclusive of the anniversary. AddYears moves a 29
                // February start to 28 February.
                if (DateTime.Now.Date <= dfrom.AddYears(1))
                {
                    passvalid = true;
                }

            }
            return passvalid;
        }

        private void Home_click(object sender, RoutedEventArgs e)
        {
            // Clearing the frame leaves a blank area below the menu.
            this.Main.Content = null;
        }

        
        
        /// <summary>
        /// Logout clears the current page first, so it is not left showing behind the login dialog
        /// for the next user. The same close rule as at startup then applies.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = null;
            Loginp rn = new Loginp();

            rn.Owner = this;
            rn.ShowDialog();

            if (rn.DialogResult.HasValue && rn.DialogResult.Value)
            {
            }
            else
            {
                this.Close();
            }

        }

        private void Main_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {

        }


        private void Product_click(object sender, RoutedEventArgs e)
        {
            
        }

        private void RestaurantSale_click(object sender, RoutedEventArgs e)
        {
        }
        
        private void Add_click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Each menu entry builds a new page instance, so nothing entered on a page survives
        /// leaving and reopening it.
        /// </summary>
        private void Vandor_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new VendorRegistration();
        }

        private void AddItems_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new AddItemMasterRestro();
        }

        private void Purches_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new StockEntry();
        }

        private void Issue_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new StockIssueRestro();
        }

        private void Available_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new AvailableStockRestro();
        }

        private void Addbar_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new AddItemMasterBar();
        }

        private void Vandorbar_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new VendorRegistrationBar();
        }

        private void AddItemsbar_click(object sender, RoutedEventArgs e)
        {
            
        }

        private void Purchesbar_click(object sender, RoutedEventArgs e)
        {
            
            Main.Content = new StockEntryBar();
        }

        private void Issuebar_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new StockIssueBar();

        }

        private void Availablebar_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new AvailableStockbar();
        }

        private void eRegistration_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new EmployeeRegistration();
        }

        private void eAttaindance_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new EmployeeAttaindance();
        }

        private void eSalary_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new EmployeeSalary();
        }

        /// <summary>
        /// The same Click bubbling applies to every Settings submenu entry.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
           

        }

        private void Table_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new TableMaster();
        }

        private void Unit_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new Addunit();
        }

        private void AVLTable_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new TableBooking();
        }

        private void Allbill_click(object sender, RoutedEventArgs e)
        {

        }

        private void Printbill_click(object sender, RoutedEventArgs e)
        {
           

        }

        private void Restaurantdatewise_click(object sender, RoutedEventArgs e)
        {
            

        }

        private void Bardatewise_click(object sender, RoutedEventArgs e)
        {
            

        }

        /// <summary>
        /// Like Restaurant_Click, this runs after each Bar submenu handler through routed Click
        /// bubbling.
        /// </summary>
        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            
        }

        private void Designation_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new Designation();
        }

        private void kitchenAvailable_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new KitchenAvlstock();
        }

        private void CounterAvailablebar_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new BarcounterAvl();
        }

        private void TotalAvailablebar_click(object sender, RoutedEventArgs e)
        {
            // Opens the same page as Availablebar_click.
            Main.Content = new AvailableStockbar();
        }

        private void Wastage_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new WestageManagement();
        }

        private void WastageBar_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new WastageMngBar();
        }

        private void AddMenu_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new AddmenuItemResturant();
           
           
        }

        private void Tax_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new TaxSetting();
        }

        private void DatbaseBackup_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new DatabaseBackup();
        
        }

        private void BarPrice_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new BarPriceMaster();
        }

        private void TableAllocation_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new TableWaiterallocation();
        }

        private void Receipy_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new AddReceipy();
        }

        private void StockEntry_click(object sender, RoutedEventArgs e)
        {
            
        }

        private void Stockdetail_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new StockUpdate();
        }

        private void EmpSearch_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new EmployeeSearch();
        }

        private void BarUnit_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new BarItemUnit();
        }

        /// <summary>
        /// The Vendor Report menu entry maps to CRTViwer.StockBar.
        /// </summary>
        private void Vendorreport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.StockBar();
        }

        private void StockDatewise_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.Datewisebarstock();
        }

        private void StockReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.StockBarReport();
        }

        private void Companydetail_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CompanyDetail();
        }

        private void KitchenReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.RestroKitchenReport();
        }

        private void MonthlyStockReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.BarStockReportMothly();
        }

        private void YearlyStockReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.BarStockReportYearly();
        }

        private void PermitHolder_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new PermitholderMaster();
        }

        private void PermitWiseReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.PermitDatewiseReport();
        }

        private void RestaurentDatewiseReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.RestaurentDatewisepurchesReport();
        }

        private void RestaurentSaleReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.RestaurentSaleReport();
        }

        private void CancelBillReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.CancelBillReport();
        }

        private void PermitDistribution_click(object sender, RoutedEventArgs e)
        {
            // The Permit Distribution entry opens a report viewer, not an entry page.
            Main.Content = new CRTViwer.PermitwiseSalereport();
        }

        private void BarOpen_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new Addsealedbottle();
        }

        private void BarPriceOpen_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new PriceMasterOpenBottle();
        }

        private void BarOpenAvilable_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new Openbottleavilable();
        }

        private void Dailyreport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.DailyReport();
        }

        private void Manualadding_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new ManualAddsale();
        }

        private void UserManagement_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new UserManagement();
        }

        private void WestageReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.WestageReportBar();
        }

        private void WestageRestroReport_Click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.WestageReportRestaurent();
        }

        private void VendorPayment_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new PaidRemainingBalanceBar();
        }

        private void VandorBar_click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Bound to Vendor Payment under the Restaurant menu. VendorPayment_click serves the Bar
        /// menu.
        /// </summary>
        private void VandorPaymentBar_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new PaidRemainingBalanceRestaurent();
        }

        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {
            Main.Content = new CRTViwer.CustomerBillReport();
        }

        private void CustomerPayemt_click(object sender, RoutedEventArgs e)
        {
            Main.Content = new CustomerRemainingPayment();
        }
    }
}
