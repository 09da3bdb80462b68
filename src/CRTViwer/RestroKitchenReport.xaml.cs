/*
 * Builds the kitchen stock report for every restaurant item. The item list is read once. Then, for
 * each item, a per-item query fills ds with Issue, Receipy and Wastage totals, which become one
 * KitchenStock row.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Kitchen Report: per restaurant stock item, the quantity issued to the kitchen, used by
    /// recipes and wasted, and the balance issued − used − wasted.
    /// </summary>
    public partial class RestroKitchenReport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public RestroKitchenReport()
        {
            InitializeComponent();
        }

        double sum(string name)
        {
            return ds.Tables.Contains(name) && ds.Tables[name].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[name].Rows[0][0]) : 0;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            // Runs without any date or item input. A null result shows the error text.
            ds = obj.selectResAddItem(out error);
            if (ds == null)
            {
                MessageBox.Show(error);
                return;
            }
            // The item list is held in its own variable because each per-item query inside the
            // loop overwrites ds.
            DataTable items = ds.Tables[0];
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            DataTable t = rds.Tables.Add("KitchenStock");
            t.Columns.Add("Category");
            t.Columns.Add("ItemName");
            foreach (string c in new[] { "Issued", "Used", "Wasted", "Balance" })
                t.Columns.Add(c, typeof(double));
            foreach (DataRow r in items.Rows)
            {
                obj.id = Convert.ToInt32(r["RAID"]);
                ds = obj.selectKitchenAvldetail(out error);
                // A missing table or a DBNull cell counts as 0.
                double issued = sum("Issue"), used = sum("Receipy"), wasted = sum("Wastage");
                // Balance is issued − used − wasted, for example 10 − 6 − 1 = 3, and it can go
                // negative.
                t.Rows.Add(r["ResCategory"], r["FullItemName"], issued, used, wasted, issued - used - wasted);
            }
            CRT.RestroKitchenReport1 report = new CRT.RestroKitchenReport1();
            report.SetDataSource(rds);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
