using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// What the kitchen holds of each stock item: issued less used in recipes less wasted.
    /// </summary>
    public partial class KitchenAvlstock : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public KitchenAvlstock()
        {
            InitializeComponent();
            ds = obj.selectResAddItem(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            DataTable stock = new DataTable();
            stock.Columns.Add("Category");
            stock.Columns.Add("Item");
            foreach (string c in new[] { "Issued", "Used", "Wasted", "Available" }) stock.Columns.Add(c, typeof(double));
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                obj.id = Convert.ToInt32(r["RAID"]);
                DataSet sums = obj.selectKitchenAvldetail(out error);
                // A failed sum leaves out its table and the ones after it.
                if (!sums.Tables.Contains("Wastage")) { MessageBox.Show(error); return; }
                double issued = sum(sums, "Issue"), used = sum(sums, "Receipy"), wasted = sum(sums, "Wastage");
                stock.Rows.Add(r["ResCategory"], r["FullItemName"], issued, used, wasted, issued - used - wasted);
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
