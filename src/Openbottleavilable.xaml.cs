/*
 * Builds, once on load, an in-memory table of open stock for every pair of brand and bottle unit.
 * For each pair it fetches the opened-bottle and sold-ml totals with selectcounterdetailopen. A
 * row is added only when either total is non-zero.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Ml left in opened bottles per brand and size: bottles opened times the bottle's ml, less
    /// the ml of billed pegs.
    /// </summary>
    public partial class Openbottleavilable : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Ml per bottle, indexed by BUID; index 0 is unused, and units whose BUID falls past the
        /// end are skipped.
        /// </summary>
        static int[] Ml = { 0, 1000, 750, 375, 180, 90, 60, 650, 325 };

        public Openbottleavilable()
        {
            InitializeComponent();
            DataTable dt = new DataTable();
            dt.Columns.Add("FullItemName");
            dt.Columns.Add("BarItemUnit");
            foreach (string c in "Opened,SoldML,AvailableML,AvailableBottles".Split(','))
                dt.Columns.Add(c, typeof(double));
            DataSet items = obj.selectBarAddItem(out error);
            DataSet units = obj.selectBarItemUnit(out error);
            if (items == null || units == null) { MessageBox.Show(error); return; }
            foreach (DataRow i in items.Tables[0].Rows)
                foreach (DataRow u in units.Tables[0].Rows)
                {
                    int buid = Convert.ToInt32(u["BUID"]);
                    if (buid >= Ml.Length) continue;
                    obj.id = Convert.ToInt32(i["BAID"]);
                    obj.BARID = buid;
                    ds = obj.selectcounterdetailopen(out error);
                    // E.g. BUID 2 with 3 bottles opened and 900 ml sold gives 3 × 750 - 900 = 1350
                    // ml, shown as 1.8 bottles.
                    double open = sum(ds, "Open"), sold = sum(ds, "Sale"), ml = open * Ml[buid] - sold;
                    if (open != 0 || sold != 0)
                        dt.Rows.Add(i["FullItemName"], u["BarItemUnit"], open, sold, ml, Math.Round(ml / Ml[buid], 2));
                }
            GRDStock.ItemsSource = dt.DefaultView;
        }

        private double sum(DataSet sums, string table)
        {
            // A missing table, no rows or a DBNull sum all count as 0.
            if (!sums.Tables.Contains(table) || sums.Tables[table].Rows.Count == 0 || sums.Tables[table].Rows[0][0] == DBNull.Value) return 0;
            return Convert.ToDouble(sums.Tables[table].Rows[0][0]);
        }
    }
}
