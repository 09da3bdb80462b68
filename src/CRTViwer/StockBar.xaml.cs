/*
 * Loads the vendor list into CMBVendor when the page is built. On Show, it fetches the chosen
 * vendor's bar stock rows and hands them to the StockBar1 Crystal report in the viewer. The
 * ClassCommand instance carries the selected id into each query, and the ds field is reused for
 * both calls.
 */
using BARANDRESTORENT_WPF_.Classes;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace BARANDRESTORENT_WPF_.CRTViwer
{
    /// <summary>
    /// Vendor Report: the bar purchase bills of one vendor.
    /// </summary>
    public partial class StockBar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        public StockBar()
        {
            InitializeComponent();
            obj.id = 0;
            // If the query returns null the combo is left without items.
            ds = obj.selectRegistrationBar(out error);
            if (ds != null)
                CMBVendor.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btnshow_Click(object sender, RoutedEventArgs e)
        {
            if (CMBVendor.SelectedValue == null)
            {
                MessageBox.Show("Please Select Vendor");
                return;
            }
            // The selected value is the vendor key. It is stored on obj because the query reads
            // its input from the object rather than from arguments.
            obj.id = Convert.ToInt32(CMBVendor.SelectedValue);
            ds = obj.selectStockBarDetail(out error);
            if (ds == null)
            {
                MessageBox.Show(error);
                return;
            }
            CRT.Dataset.DataSet1 rds = new CRT.Dataset.DataSet1();
            // A DataTable can belong to only one DataSet, so the result is copied before it is
            // added to rds. The copy is then named TBLBarstockentry.
            DataTable t = ds.Tables[0].Copy();
            t.TableName = "TBLBarstockentry";
            rds.Tables.Add(t);
            CRT.StockBar1 report = new CRT.StockBar1();
            report.SetDataSource(rds);
            crystalReportsViewer1.ViewerCore.ReportSource = report;
        }
    }
}
