/*
 * Builds a counter stock table in memory by querying selectcounterdetail for every pair of brand
 * and bottle size, with the brand key in obj.id and the size key in obj.BARID. A pair's issued,
 * sold and opened totals become a row only when one of them is nonzero, and Available is issued
 * less sold less opened.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Bottles at the bar counter per brand and size: issued less sold (billed sealed bottles)
    /// less opened for pegs.
    /// </summary>
    public partial class BarcounterAvl : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;

        public BarcounterAvl()
        {
            InitializeComponent();
            DataTable dt = new DataTable();
            dt.Columns.Add("FullItemName");
            dt.Columns.Add("BarItemUnit");
            foreach (string c in "Issued,Sold,Opened,Available".Split(','))
                dt.Columns.Add(c, typeof(double));
            DataSet items = obj.selectBarAddItem(out error);
            DataSet units = obj.selectBarItemUnit(out error);
            if (items == null || units == null) { MessageBox.Show(error); return; }
            foreach (DataRow i in items.Tables[0].Rows)
                foreach (DataRow u in units.Tables[0].Rows)
                {
                    obj.id = Convert.ToInt32(i["BAID"]);
                    obj.BARID = Convert.ToInt32(u["BUID"]);
                    ds = obj.selectcounterdetail(out error);
                    // For example, 12 issued, 4 sold and 1 opened give Available 7.
                    double issue = sum(ds, "Issue"), sale = sum(ds, "Sale"), open = sum(ds, "Open");
                    if (issue != 0 || sale != 0 || open != 0)
                        dt.Rows.Add(i["FullItemName"], u["BarItemUnit"], issue, sale, open, issue - sale - open);
                }
            GRDStock.ItemsSource = dt.DefaultView;
        }

        /// <summary>
        /// Reads the first cell of the named result table as a double; a missing table, no rows or
        /// DBNull count as 0.
        /// </summary>
        private double sum(DataSet sums, string table)
        {
            if (!sums.Tables.Contains(table) || sums.Tables[table].Rows.Count == 0 || sums.Tables[table].Rows[0][0] == DBNull.Value) return 0;
            return Convert.ToDouble(sums.Tables[table].Rows[0][0]);
        }
    }
}
