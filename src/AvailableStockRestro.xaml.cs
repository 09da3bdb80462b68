using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Store stock of each stock item: purchased less issued to the kitchen.
    /// </summary>
    public partial class AvailableStockRestro : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public AvailableStockRestro()
        {
            InitializeComponent();
            ds = obj.selectResAddItem(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            DataTable stock = new DataTable();
            stock.Columns.Add("Category");
            stock.Columns.Add("Item");
            foreach (string c in new[] { "Purchased", "Issued", "Available" }) stock.Columns.Add(c, typeof(double));
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                obj.id = Convert.ToInt32(r["RAID"]);
                DataSet sums = obj.selectRestaurantstockentrydetail(out error);
                // A failed sum leaves out its table and the one after it.
                if (!sums.Tables.Contains("Issue")) { MessageBox.Show(error); return; }
                double purchased = sum(sums, "Stock"), issued = sum(sums, "Issue");
                stock.Rows.Add(r["ResCategory"], r["FullItemName"], purchased, issued, purchased - issued);
            }
            GRDstock.ItemsSource = stock.DefaultView;
        }

        // Each table holds one sum, DBNull when no rows matched.
        private double sum(DataSet sums, string table)
        {
            object v = sums.Tables[table].Rows[0][0];
            return v == DBNull.Value ? 0 : Convert.ToDouble(v);
        }
    }
}
