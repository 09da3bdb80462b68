/*
 * Shows every size's stock movement for one day. It queries the day into ds, builds one BarStock
 * row per bottle size from the OP, OS, P and S tables, and passes the day as the Date parameter.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Datewise Stock Report: all brands' opening, receipts, sales and closing per bottle size on
    /// one day.
    /// </summary>
    public partial class Datewisebarstock : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        string[] sizes = { "1000ml", "750ml", "375ml", "180ml", "90ml", "60ml", "650ml", "325ml" };
        public Datewisebarstock()
        {
            InitializeComponent();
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
            if (DTPDate.SelectedDate == null)
            {
                MessageBox.Show("Please Select Date");
                return;
            }
            obj.MDate = DTPDate.SelectedDate.Value.Date;
            ds = obj.selectstockentryBarunitwiseMothlyDay(out error);
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            DataTable t = rds.Tables.Add("BarStock");
            t.Columns.Add("Size");
            foreach (string c in new[] { "Opening", "Receipts", "Sales", "Closing" })
                t.Columns.Add(c, typeof(double));
            foreach (string s in sizes)
            {
                // Unlike the monthly page, OP − OS is taken as the opening itself. With OP 100, OS
                // 60, P 30 and S 10, the row reads 40, 30, 10 and a closing of 60.
                double opening = sum(s + "OP") - sum(s + "OS");
                t.Rows.Add(s, opening, sum(s + "P"), sum(s + "S"), opening + sum(s + "P") - sum(s + "S"));
            }
            CRT.Datewisebarstock1 report = new CRT.Datewisebarstock1();
            report.SetDataSource(rds);
            report.SetParameterValue("Date", obj.MDate);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
