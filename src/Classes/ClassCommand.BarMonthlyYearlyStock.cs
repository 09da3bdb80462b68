/*
 * Computes the bottle counts per size for one bar item (_id) that a stock report needs, once for a
 * month (_MDate) and once for a year (_YDate). Each method runs 32 single-value SUM queries: eight
 * bottle sizes (BUID 1 to 8) times four kinds. The kinds are purchases up to and including the
 * period (OP), sales up to and including the period (OS), purchases within the period (P) and
 * sales within the period (S). Purchases come from TBLBarstockentry joined to its detail rows, and
 * sales from TBLBookTable joined to its detail rows. Every result lands in one DataSet as a table
 * named by size label plus suffix, such as 750mlP, which callers look up by name.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace BARANDRESTORENT_WPF_.Classes
{
    partial class ClassCommand
    {

        /// <summary>
        /// Fills a new DataSet, assigns it to the shared ds field and returns it. The queries
        /// depend on _MDate and _id being set beforehand, and both are concatenated into the SQL
        /// text as numbers. Fill opens and closes the connection itself when it is closed, so no
        /// explicit Open is needed here.
        /// </summary>
        public DataSet selectstockentryBarunitwiseMothly(out string err)
        {
            try
            {
                // A fresh DataSet is needed on every call because Fill into an existing table of
                // the same name appends rows. Reusing the old one would give each table a second
                // row.
                ds = new DataSet();
                // AND binds tighter than OR, so the date test inside the parentheses reads (month
                // up to M in year Y) or (any earlier year). For an _MDate in month 3, this counts
                // months 1 to 3 of that year plus every previous year, that is, all purchases
                // through the end of the chosen month. SUM without GROUP BY always returns exactly
                // one row, holding DBNull when nothing matches.
                String quaryOP1000 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) <= " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=1 and d.BAID=" + _id + "";
                // Each block builds its own adapter over the class-wide con connection, and the
                // adapter's select text is fixed at construction.
                da = new OleDbDataAdapter(quaryOP1000, con);
                // Fill with a table name creates the table 1000mlOP. BUID 1 is stored under the
                // 1000ml label, and the blocks below keep the fixed order 2=750ml, 3=375ml,
                // 4=180ml, 5=90ml, 6=60ml, 7=650ml and 8=325ml.
                da.Fill(ds, "1000mlOP");

                String quaryOP750 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP750, con);
                da.Fill(ds, "750mlOP");

                String quaryOP375 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP375, con);
                da.Fill(ds, "375mlOP");

                String quaryOP180 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP180, con);
                da.Fill(ds, "180mlOP");

                String quaryOP90 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP90, con);
                da.Fill(ds, "90mlOP");

                String quaryOP60 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP60, con);
                da.Fill(ds, "60mlOP");

                String quaryOP650 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP650, con);
                da.Fill(ds, "650mlOP");

                String quaryOP325 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP325, con);
                da.Fill(ds, "325mlOP");

                // Sales half of the cumulative totals. The same through-the-month window is
                // applied to TBLBookTable, summing QTY per size into the OS tables.
                String quaryCS1000 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.Paiddate]) <= " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " or Year([s.Paiddate]) < " + _MDate.Year + ") and d.BUID=1 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS1000, con);
                da.Fill(ds, "1000mlOS");

                String quaryCS750 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS750, con);
                da.Fill(ds, "750mlOS");

                String quaryCS375 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS375, con);
                da.Fill(ds, "375mlOS");

                String quaryCS180 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS180, con);
                da.Fill(ds, "180mlOS");

                String quaryCS90 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS90, con);
                da.Fill(ds, "90mlOS");


                String quaryCS60 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS60, con);
                da.Fill(ds, "60mlOS");

                String quaryCS650 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS650, con);
                da.Fill(ds, "650mlOS");

                String quaryCS325 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and (Month([s.PaidDate]) <= " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " or Year([s.PaidDate]) < " + _MDate.Year + ") and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS325, con);
                da.Fill(ds, "325mlOS");

                // Period purchases cover only the exact month and year of _MDate; for month 3,
                // only that month's bills count. Each P total is therefore part of the matching OP
                // total, because the OP window includes the same month.
                String quaryRP1000 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " and d.BUID=1 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP1000, con);
                da.Fill(ds, "1000mlP");

                String quaryRP750 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP750, con);
                da.Fill(ds, "750mlP");

                String quaryRP375 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP375, con);
                da.Fill(ds, "375mlP");

                String quaryRP180 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP180, con);
                da.Fill(ds, "180mlP");

                String quaryRP90 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP90, con);
                da.Fill(ds, "90mlP");


                String quaryRP60 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP60, con);
                da.Fill(ds, "60mlP");

                String quaryRP650 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP650, con);
                da.Fill(ds, "650mlP");

                String quaryRP325 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP325, con);
                da.Fill(ds, "325mlP");

                // Period sales from TBLBookTable for the exact month, one S table per size,
                // mirroring the P block above.
                String quarySC1000 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.Paiddate]) = " + _MDate.Month + " and Year([s.Paiddate]) = " + _MDate.Year + " and d.BUID=1 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC1000, con);
                da.Fill(ds, "1000mlS");

                String quarySC750 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.PaidDate]) =" + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC750, con);
                da.Fill(ds, "750mlS");

                String quarySC375 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC375, con);
                da.Fill(ds, "375mlS");

                String quarySC180 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC180, con);
                da.Fill(ds, "180mlS");

                String quarySC90 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC90, con);
                da.Fill(ds, "90mlS");


                String quarySC60 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC60, con);
                da.Fill(ds, "60mlS");

                String quarySC650 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC650, con);
                da.Fill(ds, "650mlS");

                String quarySC325 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Month([s.PaidDate]) = " + _MDate.Month + " and Year([s.PaidDate]) = " + _MDate.Year + " and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC325, con);
                da.Fill(ds, "325mlS");
            }
            catch (Exception ex)
            {
                // A failing query skips all those after it. Tables filled before the failure stay
                // in the returned DataSet and the later names are simply absent, so readers must
                // check that a table exists before indexing it.
                error = ex.Message;
            }

            // err receives the shared error field. This method writes that field only on failure,
            // so after a success it still holds whatever an earlier call on the same object left
            // there.
            err = error;

            // Returned on failure as well, so the caller never receives null from this method,
            // only a possibly incomplete set of tables.
            return ds;
        }


        /// <summary>
        /// Yearly counterpart driven by _YDate instead of _MDate. It produces the same 32 table
        /// names, so a reader written for the monthly result works unchanged. Here the cumulative
        /// windows end at the close of the selected year.
        /// </summary>
        public DataSet selectstockentryBarunitwiseYearly(out string err)
        {
            try
            {
                // Replaced on every call for the same reason as in the monthly method: filling a
                // table that already exists would append a second row.
                ds = new DataSet();
                // Year <= Y counts every purchase up to the end of the chosen year, including that
                // year. For a chosen year Y, bills dated in Y and in every earlier year all
                // contribute.
                String quaryOP1000 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.Paiddate]) <= " + _YDate.Year + " and d.BUID=1 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP1000, con);
                da.Fill(ds, "1000mlOP");

                String quaryOP750 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP750, con);
                da.Fill(ds, "750mlOP");

                String quaryOP375 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP375, con);
                da.Fill(ds, "375mlOP");

                String quaryOP180 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP180, con);
                da.Fill(ds, "180mlOP");

                String quaryOP90 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP90, con);
                da.Fill(ds, "90mlOP");

                String quaryOP60 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP60, con);
                da.Fill(ds, "60mlOP");

                String quaryOP650 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP650, con);
                da.Fill(ds, "650mlOP");

                String quaryOP325 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryOP325, con);
                da.Fill(ds, "325mlOP");

                // Cumulative sales through the end of the chosen year, summed per size into the OS
                // tables.
                String quaryCS1000 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.Paiddate]) <= " + _YDate.Year + " and d.BUID=1 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS1000, con);
                da.Fill(ds, "1000mlOS");

                String quaryCS750 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS750, con);
                da.Fill(ds, "750mlOS");

                String quaryCS375 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS375, con);
                da.Fill(ds, "375mlOS");

                String quaryCS180 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS180, con);
                da.Fill(ds, "180mlOS");

                String quaryCS90 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS90, con);
                da.Fill(ds, "90mlOS");

                String quaryCS60 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS60, con);
                da.Fill(ds, "60mlOS");

                String quaryCS650 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS650, con);
                da.Fill(ds, "650mlOS");

                String quaryCS325 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) <= " + _YDate.Year + " and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryCS325, con);
                da.Fill(ds, "325mlOS");

                // Purchases dated within the chosen year only, one P table per size. Each one is
                // contained in the matching OP total.
                String quaryRP1000 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=1 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP1000, con);
                da.Fill(ds, "1000mlP");

                String quaryRP750 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP750, con);
                da.Fill(ds, "750mlP");

                String quaryRP375 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP375, con);
                da.Fill(ds, "375mlP");

                String quaryRP180 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP180, con);
                da.Fill(ds, "180mlP");

                String quaryRP90 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP90, con);
                da.Fill(ds, "90mlP");

                String quaryRP60 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP60, con);
                da.Fill(ds, "60mlP");

                String quaryRP650 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP650, con);
                da.Fill(ds, "650mlP");

                String quaryRP325 = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quaryRP325, con);
                da.Fill(ds, "325mlP");

                // Sales dated within the chosen year only, one S table per size.
                String quarySC1000 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=1 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC1000, con);
                da.Fill(ds, "1000mlS");

                String quarySC750 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=2 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC750, con);
                da.Fill(ds, "750mlS");

                String quarySC375 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=3 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC375, con);
                da.Fill(ds, "375mlS");

                String quarySC180 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=4 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC180, con);
                da.Fill(ds, "180mlS");


                String quarySC90 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=5 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC90, con);
                da.Fill(ds, "90mlS");

                String quarySC60 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=6 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC60, con);
                da.Fill(ds, "60mlS");

                String quarySC650 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=7 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC650, con);
                da.Fill(ds, "650mlS");

                String quarySC325 = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and Year([s.PaidDate]) = " + _YDate.Year + " and d.BUID=8 and d.BAID=" + _id + "";
                da = new OleDbDataAdapter(quarySC325, con);
                da.Fill(ds, "325mlS");
            }
            catch (Exception ex)
            {
                // As in the monthly method, the tables added before a failure are kept and the
                // rest are missing.
                error = ex.Message;
            }

            err = error;

            // Never null; an empty or partial DataSet comes back when a query fails.
            return ds;
        }
       

    }

}
