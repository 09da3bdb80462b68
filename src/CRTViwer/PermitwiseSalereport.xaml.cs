/*
 * Builds the permit distribution report without any input. It makes one PermitSale row holding the
 * bottles sold per size, then widens the permit holder table with eight size columns. Each
 * holder's limits are filled by a separate query keyed on its HID. Every query replaces the shared
 * ds field, so each sum call reads the result of the query just before it.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Permit Distribution: the bottles sold per size (table PermitSale) beside the permit holders
    /// and their limit per size (table TBLPermitHolder).
    /// </summary>
    public partial class PermitwiseSalereport : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        string[] sizes = { "1000ml", "750ml", "375ml", "180ml", "90ml", "60ml", "650ml", "325ml" };
        public PermitwiseSalereport()
        {
            InitializeComponent();
        }

        // A size with no limit row counts as 0.
        double sum(string name)
        {
            return ds.Tables.Contains(name) && ds.Tables[name].Rows.Count > 0 && ds.Tables[name].Rows[0][0] != DBNull.Value ? Convert.ToDouble(ds.Tables[name].Rows[0][0]) : 0;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            ds = obj.selectPermitSale(out error);
            DataTable sale = rds.Tables.Add("PermitSale");
            foreach (string s in sizes)
                sale.Columns.Add(s, typeof(double));
            // ConvertAll turns the eight size names into the eight boxed totals that Rows.Add
            // expects, in column order.
            sale.Rows.Add(Array.ConvertAll(sizes, s => (object)sum(s)));
            ds = obj.selectPermitHolderdetail(out error);
            // The PermitSale table is already in rds at this point, but returning here leaves the
            // viewer unchanged.
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show(error);
                return;
            }
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLPermitHolder";
            rds.Tables.Add(t);
            foreach (string s in sizes)
                t.Columns.Add(s, typeof(double));
            // Only cell values change inside the loop, so iterating t.Rows stays valid.
            foreach (DataRow r in t.Rows)
            {
                obj.id = Convert.ToInt32(r["HID"]);
                ds = obj.selectPermitHolderLimit(out error);
                foreach (string s in sizes)
                    r[s] = sum(s);
            }
            CRT.PermitwiseSalereport1 report = new CRT.PermitwiseSalereport1();
            report.SetDataSource(rds);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
