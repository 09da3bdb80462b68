/*
 * Builds the monthly bar stock report. On Show it queries the month's opening balances and turns
 * them into eight per-size rows, then queries the chosen brand's month and does the same. Both
 * tables go to the report, with the month and brand as parameters. Each query overwrites the
 * shared ds field, and sum and Stock read whatever ds currently holds, so each Stock call must
 * come right after its own query.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Monthly Stock Report: table Opening holds all brands' stock per bottle size before the month
    /// (selectOpeningbalanceMonthly); table BarStock holds the chosen brand's month
    /// (selectstockentryBarunitwiseMothly).
    /// </summary>
    public partial class BarStockReportMothly : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Bottle sizes in report row order. Each size s is looked up in ds as the tables s+"OP",
        /// s+"OS", s+"P" and s+"S".
        /// </summary>
        string[] sizes = { "1000ml", "750ml", "375ml", "180ml", "90ml", "60ml", "650ml", "325ml" };
        public BarStockReportMothly()
        {
            InitializeComponent();
            ds = obj.selectBarAddItem(out error);
            if (ds != null)
                CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
        }

        /// <summary>
        /// Returns the first cell of the named table, or 0 when ds has no such table or the cell is
        /// DBNull.
        /// </summary>
        double sum(string name)
        {
            return ds.Tables.Contains(name) && ds.Tables[name].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[name].Rows[0][0]) : 0;
        }

        DataTable Stock(string name)
        {
            DataTable t = new DataTable(name);
            t.Columns.Add("Size");
            foreach (string c in new[] { "Opening", "Receipts", "Sales", "Closing" })
                t.Columns.Add(c, typeof(double));
            foreach (string s in sizes)
            {
                // Backs the period's movement out of OP − OS. With OP 100, OS 60, P 30 and S 10,
                // the opening is 40 − 20 = 20 and the closing is 20 + 30 − 10 = 40, so the closing
                // always equals OP − OS.
                double opening = sum(s + "OP") - sum(s + "OS") - (sum(s + "P") - sum(s + "S"));
                t.Rows.Add(s, opening, sum(s + "P"), sum(s + "S"), opening + sum(s + "P") - sum(s + "S"));
            }
            return t;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            if (DTPMonth.SelectedDate == null || CMBBrand.SelectedValue == null)
            {
                MessageBox.Show("Please Select Month and Brand");
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            obj.MDate = DTPMonth.SelectedDate.Value.Date;
            ds = obj.selectOpeningbalanceMonthly(out error);
            rds.Tables.Add(Stock("Opening"));
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            ds = obj.selectstockentryBarunitwiseMothly(out error);
            rds.Tables.Add(Stock("BarStock"));
            CRT.BarStockReportMothly1 report = new CRT.BarStockReportMothly1();
            report.SetDataSource(rds);
            report.SetParameterValue("Month", obj.MDate);
            report.SetParameterValue("Brand", CMBBrand.Text);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
