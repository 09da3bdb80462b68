/*
 * Shows one brand's sales for a day as a single report row. The query fills ds with one small
 * table per figure, and each table's first cell becomes a column of that row.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Daily Report: one day's sales of a brand, bottles per size, all bottles and the amount.
    /// </summary>
    public partial class DailyReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Table names looked up in ds, which are also the report's column names, in column order:
        /// eight per-size sales, then Allqty and Amount.
        /// </summary>
        string[] names = { "1000mlS", "750mlS", "375mlS", "180mlS", "90mlS", "60mlS", "650mlS", "325mlS", "Allqty", "Amount" };
        public DailyReport()
        {
            InitializeComponent();
            ds = obj.selectBarAddItem(out error);
            if (ds != null)
                CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
        }

        /// <summary>
        /// Returns the first cell of the named table, or 0 when the table is absent or the cell is
        /// DBNull.
        /// </summary>
        double sum(string name)
        {
            return ds.Tables.Contains(name) && ds.Tables[name].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[name].Rows[0][0]) : 0;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            if (DTPDate.SelectedDate == null || CMBBrand.SelectedValue == null)
            {
                MessageBox.Show("Please Select Date and Brand");
                return;
            }
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            obj.date = DTPDate.SelectedDate.Value.Date;
            ds = obj.selectBarDailysale(out error);
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            DataTable t = rds.Tables.Add("BarDailySale");
            t.Columns.Add("ItemName");
            // One slot more than names, for the brand name in column 0, so 10 names give 11
            // values.
            object[] row = new object[names.Length + 1];
            row[0] = CMBBrand.Text;
            for (int i = 0; i < names.Length; i++)
            {
                // Column i+1 is added in the same pass that fills row[i + 1], which keeps names
                // and values aligned. A missing table gives 0.
                t.Columns.Add(names[i], typeof(double));
                row[i + 1] = sum(names[i]);
            }
            t.Rows.Add(row);
            CRT.DailyReport1 report = new CRT.DailyReport1();
            report.SetDataSource(rds);
            report.SetParameterValue("Date", obj.date);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
