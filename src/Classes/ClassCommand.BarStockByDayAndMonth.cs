/*
 * Builds two report DataSets of per-BUID quantity totals by running one SUM query per table
 * against the shared OleDb connection con. Each method fills up to 32 single-value tables into a
 * fresh DataSet held in the field ds. For BUID 1 to 8, the tables ending OP and P sum d.QUANTITY
 * from TBLBarstockentry joined to TBLBarstockentrydetail. The tables ending OS and S sum d.QTY
 * from TBLBookTableDetail rows whose Status is false. The OP and OS totals cover a period before
 * the chosen date, and the P and S totals cover the chosen period itself. The day-based method
 * reads the field _MDate and the month-based one reads _YDate, so that field has to hold the
 * wanted date before the call; both methods report failure through the out string instead of
 * throwing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;

namespace BARANDRESTORENT_WPF_.Classes
{
    partial class ClassCommand
    {
        /// <summary>
        /// Returns ds filled with tables named by a prefix plus a suffix, where the prefix is
        /// paired with the BUID in the WHERE clause: 1000ml with 1, 750ml with 2, 375ml with 3,
        /// 180ml with 4, 90ml with 5, 60ml with 6, 650ml with 7 and 325ml with 8. Callers look
        /// totals up by these names, so a new BUID needs both a query and a matching, unused table
        /// name. Every window here is computed from _MDate.
        /// </summary>
        public DataSet selectstockentryBarunitwiseMothlyDay(out string err)
        {
            // Everything that touches the database sits in this try, so a failing query ends the
            // run early and the tables already filled stay in ds.
            try
            {

                // A new DataSet per call keeps the 32 table names unique; Fill with a table name
                // that already exists would add rows to that table instead of creating a new one.
                ds = new DataSet();

                // Both bounds are strict, and the formatting drops any time part of _MDate, so
                // with D as the day of _MDate the window holds values after midnight of D-2 and
                // before midnight of D. With date-only values that means only day D-1: for D as
                // the 10th, the 9th matches while the 8th and the 10th do not. A value with a time
                // of day on D-2, such as the 8th at noon, still passes the lower bound.
                string sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.Paiddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                   "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "#  and d.BUID=1 ";
                // Each query gets a new OleDbDataAdapter over the shared connection con; Fill
                // opens con if it is closed and closes it again afterwards, and leaves an already
                // open connection open.
                da = new OleDbDataAdapter(sqlOP, con);
                // An aggregate without GROUP BY returns exactly one row, so this table has one row
                // and one column. When no detail row matches, that cell is DBNull rather than 0,
                // and readers must handle that before converting.
                da.Fill(ds, "1000mlOP");

                // The remaining OP queries repeat the same window and differ only in BUID and the
                // target table name, so a change to the window has to be made in all eight.
                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                    "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "#  and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "750mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                    "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "375mlOP");


                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                    "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "180mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                    "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "90mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                    "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "60mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                    "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "650mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                 "and s.PaidDate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "325mlOP");

                // The OS totals use the same two-day window on d.Adddate but read only
                // TBLBookTableDetail, with no join, and count only rows whose Status is false;
                // rows with Status true are left out of every OS and S total.
                string sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                    "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=1 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "1000mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                        "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "750mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                        "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "375mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                        "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "180mlOS");


                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                        "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "90mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                        "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "60mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                        "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "650mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _MDate.ToString("yyyy/MM/dd") + "# " +
                        "and d.Adddate > #" + _MDate.AddDays(-2).ToString("yyyy/MM/dd") + "# and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "325mlOS");

                //*************************************Present

                string sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.Paiddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=1 ";
                // The P queries just above compare s.PaidDate by equality with midnight of _MDate,
                // so only entries stored without a time part on that day are summed. An entry with
                // a time of day on the same date falls in neither this test nor the strict window
                // of day D-1.
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "1000mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "750mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "375mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "180mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "90mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "60mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "650mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "325mlP");

                //**************

                string sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=1 ";
                // The S queries apply the same equality on d.Adddate, again limited to Status
                // false, giving one total per BUID for the day of _MDate itself.
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "1000mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "750mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "375mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "180mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "90mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "60mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "650mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _MDate.ToString("yyyy/MM/dd") + "# and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "325mlS");


            }
            catch (Exception ex)
            {
                // On any exception only the message is kept, in the shared field error, and the
                // partially filled ds is still returned.
                error = ex.Message;
            }
            // err takes whatever error holds, and this method assigns that field only in the
            // catch, so after a successful run err shows the value the field had before the call.
            err = error;
            // ds is a field, so the returned DataSet is the object the next call on this instance
            // replaces in the field with a new one; the caller's reference is unaffected.
            return ds;
        }



        /// <summary>
        /// Returns the same 32 table names as the day-based method, with the same BUID pairing, but
        /// its periods come from the month and year of _YDate: OP and OS cover everything before
        /// that month, and P and S cover the month itself. The day and time of _YDate are ignored,
        /// because only its Month and Year are concatenated into the SQL.
        /// </summary>
        public DataSet selectstockentryBarunitwiseYearlyDay(out string err)
        {
            try
            {

                // As in the day-based method, a fresh DataSet keeps the table names from clashing.
                ds = new DataSet();

                // AND binds tighter than OR, so the condition reads (month before _YDate's month
                // in the same year) or (any earlier year). For _YDate in March of year Y, this
                // takes January and February of Y and all of every earlier year, which is
                // everything before the first day of March. For January the first part matches
                // nothing and only earlier years count. The values are concatenated as plain
                // integers, so no date literal or format is involved.
                string sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=1 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "1000mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "750mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "375mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "180mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "90mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "60mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "650mlOP");

                sqlOP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and (Month([s.Paiddate]) < " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " or Year([s.Paiddate]) < " + _YDate.Year + ") and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlOP, con);
                da.Fill(ds, "325mlOP");

                // The OS queries use the same before-this-month test on d.Adddate, limited to
                // TBLBookTableDetail rows with Status false.
                string sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=1 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "1000mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "750mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "375mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "180mlOS");


                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "90mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "60mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "650mlOS");

                sqlOS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and (Month([d.Adddate]) < " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " or Year([d.Adddate]) < " + _YDate.Year + ") and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlOS, con);
                da.Fill(ds, "325mlOS");

                // Month and Year equal to those of _YDate select the whole calendar month,
                // whatever the day and time of each entry. Together with the OP test, every dated
                // entry up to the end of that month falls in exactly one of the two totals.
                string sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=1 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "1000mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "750mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "375mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "180mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "90mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "60mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "650mlP");

                sqlP = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and Month([s.Paiddate]) = " + _YDate.Month + " and Year([s.Paiddate]) = " + _YDate.Year + " and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlP, con);
                da.Fill(ds, "325mlP");

                // The S totals count the same whole month for TBLBookTableDetail rows with Status
                // false, one table per BUID.
                string sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=1 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "1000mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=2 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "750mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=3 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "375mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=4 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "180mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=5 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "90mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=6 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "60mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=7 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "650mlS");

                sqlS = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and Month([d.Adddate]) = " + _YDate.Month + " and Year([d.Adddate]) = " + _YDate.Year + " and d.BUID=8 ";
                da = new OleDbDataAdapter(sqlS, con);
                da.Fill(ds, "325mlS");


            }
            catch (Exception ex)
            {
                // As above, only the message survives, stored in the shared field error, and ds
                // keeps whichever tables were filled before the failure.
                error = ex.Message;
            }
            // err carries the field's current value, which this method does not reset on success.
            err = error;
            // A failed run returns fewer than 32 tables, and looking up a missing name in
            // ds.Tables yields null, so err is the signal to check before reading totals.
            return ds;
        }



    }
}
