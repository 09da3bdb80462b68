/*
 * Builds the yearly bar stock report for one brand and year. It makes one set of per-size rows for
 * the brand across the year, then twelve sets, one per month, each from its own query. Stock only
 * lays out the empty columns, and AddRows fills rows from whatever the shared ds field holds, so
 * every AddRows call follows the query it reads. Both tables join the report DataSet before they
 * are filled; this works because rows added later still belong to the same DataTable objects.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Yearly Stock Report: table BarStock holds the chosen brand's year
    /// (selectstockentryBarunitwiseYearly); table Monthwise holds all brands' figures per bottle
    /// size for each month of the year (selectstockentryBarunitwiseYearlyDay).
    /// </summary>
    public partial class BarStockReportYearly : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        string[] sizes = { "1000ml", "750ml", "375ml", "180ml", "90ml", "60ml", "650ml", "325ml" };
        public BarStockReportYearly()
        {
            InitializeComponent();
            ds = obj.selectBarAddItem(out error);
            if (ds != null)
                CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
        }

        double sum(string name)
        {
            return ds.Tables.Contains(name) && ds.Tables[name].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[name].Rows[0][0]) : 0;
        }

        DataTable Stock(string name)
        {
            DataTable t = new DataTable(name);
            t.Columns.Add("Period");
            t.Columns.Add("Size");
            foreach (string c in new[] { "Opening", "Receipts", "Sales", "Closing" })
                t.Columns.Add(c, typeof(double));
            return t;
        }

        void AddRows(DataTable t, string period, bool upToPeriod)
        {
            foreach (string s in sizes)
            {
                // With upToPeriod, the period's movement is backed out as on the monthly page, so
                // the closing equals OP − OS. Without it, OP − OS is the opening and the closing
                // adds P − S, for example 40 + 30 − 10 = 60.
                double opening = sum(s + "OP") - sum(s + "OS");
                if (upToPeriod) opening -= sum(s + "P") - sum(s + "S");
                t.Rows.Add(period, s, opening, sum(s + "P"), sum(s + "S"), opening + sum(s + "P") - sum(s + "S"));
            }
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            if (DTPYear.SelectedDate == null || CMBBrand.SelectedValue == null)
            {
                MessageBox.Show("Please Select Year and Brand");
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            DataTable brand = Stock("BarStock"), months = Stock("Monthwise");
            rds.Tables.Add(brand);
            rds.Tables.Add(months);
            int y = DTPYear.SelectedDate.Value.Year;
            obj.YDate = DTPYear.SelectedDate.Value.Date;
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            ds = obj.selectstockentryBarunitwiseYearly(out error);
            // The brand rows' Period cell holds the brand name, not a period.
            AddRows(brand, CMBBrand.Text, true);
            for (int m = 1; m <= 12; m++)
            {
                // Each month is queried through its first day. After the loop, YDate is left on
                // December 1, so the Year parameter uses y instead.
                obj.YDate = new DateTime(y, m, 1);
                ds = obj.selectstockentryBarunitwiseYearlyDay(out error);
                // MMMM gives the full month name in the current culture.
                AddRows(months, obj.YDate.ToString("MMMM"), false);
            }
            CRT.BarStockReportYearly1 report = new CRT.BarStockReportYearly1();
            report.SetDataSource(rds);
            report.SetParameterValue("Year", y);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
