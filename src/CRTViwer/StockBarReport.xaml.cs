/*
 * Builds a per-size stock table for one brand between two dates and shows it in the
 * StockBarReport1 Crystal report. The Show handler stores the brand id and the date range on the
 * shared ClassCommand object and runs the unit-wise stock query. It then reads one summed value
 * per size and suffix through sum(), adding rows in the order of the sizes array.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Stock Report: one brand's opening, receipts, sales and closing per bottle size between two
    /// dates. Opening = bought − sold before From; closing = opening + receipts − sales.
    /// </summary>
    public partial class StockBarReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Each entry is both the row label and the prefix of the result table names. For example,
        /// 750ml reads the tables 750mlOP, 750mlOS, 750mlP and 750mlS.
        /// </summary>
        string[] sizes = { "1000ml", "750ml", "375ml", "180ml", "90ml", "60ml", "650ml", "325ml" };
        public StockBarReport()
        {
            InitializeComponent();
            ds = obj.selectBarAddItem(out error);
            if (ds != null)
                CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
        }

        /// <summary>
        /// Returns 0 when the named table is absent, for example after a query stopped early, or
        /// when SUM matched nothing and yielded DBNull. It reads the ds field, so it only means
        /// something after the stock query has refilled that field.
        /// </summary>
        double sum(string name)
        {
            return ds.Tables.Contains(name) && ds.Tables[name].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[name].Rows[0][0]) : 0;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            if (DTPFrom.SelectedDate == null || DTPTo.SelectedDate == null || CMBBrand.SelectedValue == null)
            {
                MessageBox.Show("Please Select Dates and Brand");
                return;
            }
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            // Dates are cut to midnight, so the report parameters below carry whole days.
            obj.date = DTPFrom.SelectedDate.Value.Date;
            obj.Paiddate = DTPTo.SelectedDate.Value.Date;
            ds = obj.selectstockentryBarunitwise(out error);
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            DataTable t = rds.Tables.Add("BarStock");
            t.Columns.Add("Size");
            foreach (string c in new[] { "Opening", "Receipts", "Sales", "Closing" })
                t.Columns.Add(c, typeof(double));
            for (int i = 0; i < sizes.Length; i++)
            {
                string s = sizes[i];
                // Example: 750mlOP = 40 and 750mlOS = 25 give open 15. With P = 10 and S = 6 the
                // closing is 15 + 10 − 6 = 19.
                double open = sum(s + "OP") - sum(s + "OS");
                t.Rows.Add(s, open, sum(s + "P"), sum(s + "S"), open + sum(s + "P") - sum(s + "S"));
            }
            CRT.StockBarReport1 report = new CRT.StockBarReport1();
            report.SetDataSource(rds);
            report.SetParameterValue("Fromdate", obj.date);
            report.SetParameterValue("Todate", obj.Paiddate);
            // Brand receives the combo's displayed text, not the id used for the query.
            report.SetParameterValue("Brand", CMBBrand.Text);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
