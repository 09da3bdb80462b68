/*
 * Builds a stock table in memory by querying every brand against every bottle size. For each pair
 * it reads the stock and issue totals from selectstockentrydetail, and the issue, sale and open
 * totals from selectcounterdetail. A row is added only when any of these is nonzero. Store is
 * stock less issued, Counter is issued to the counter less sold less opened, and Total is their
 * sum.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Bottles per brand and size in the store (purchased less issued) and at the counter
    /// (issued less sold less opened), and both together.
    /// </summary>
    public partial class AvailableStockbar : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public AvailableStockbar()
        {
            InitializeComponent();
            DataTable dt = new DataTable();
            dt.Columns.Add("FullItemName");
            dt.Columns.Add("BarItemUnit");
            foreach (string c in "Purchased,Store,Counter,Total".Split(','))
                dt.Columns.Add(c, typeof(double));
            DataSet items = obj.selectBarAddItem(out error);
            DataSet units = obj.selectBarItemUnit(out error);
            if (items == null || units == null) { MessageBox.Show(error); return; }
            foreach (DataRow i in items.Tables[0].Rows)
                foreach (DataRow u in units.Tables[0].Rows)
                {
                    // Brand key in obj.id and size key in obj.RID for the store query.
                    obj.id = Convert.ToInt32(i["BAID"]);
                    obj.RID = Convert.ToInt32(u["BUID"]);
                    ds = obj.selectstockentrydetail(out error);
                    double stock = sum(ds, "Stock"), issue = sum(ds, "Issue");
                    // The counter query reads the size key from obj.BARID, so the BUID in obj.RID
                    // is copied across; obj.id still holds the brand.
                    obj.BARID = obj.RID;
                    ds = obj.selectcounterdetail(out error);
                    // For example, 10 issued, 3 sold and 2 opened leave 5 at the counter.
                    double counter = sum(ds, "Issue") - sum(ds, "Sale") - sum(ds, "Open");
                    // Pairs with no movement are left out. With stock 20, issue 10 and counter 5,
                    // the row shows Store 10 and Total 15.
                    if (stock != 0 || issue != 0 || counter != 0)
                        dt.Rows.Add(i["FullItemName"], u["BarItemUnit"], stock, stock - issue, counter, stock - issue + counter);
                }
            GRDStock.ItemsSource = dt.DefaultView;
        }

        /// <summary>
        /// Returns the first cell of the named table as a double, or 0 when the table is absent,
        /// has no rows or holds DBNull, so a pair with no records counts as zero.
        /// </summary>
        private double sum(DataSet sums, string table)
        {
            if (!sums.Tables.Contains(table) || sums.Tables[table].Rows.Count == 0 || sums.Tables[table].Rows[0][0] == DBNull.Value) return 0;
            return Convert.ToDouble(sums.Tables[table].Rows[0][0]);
        }
    }
}
