/*
 * Reads bar stock and sales totals from an OLE DB database into DataSets, one single-row,
 * single-column table per total. Both methods follow the same pattern. Each builds a SQL string
 * with the date and the BAID value written into it, fills a new table through the shared adapter
 * and connection, and names that table after a bottle size and a period suffix. The caller must
 * set _id and _date before calling either method, and Paiddate before calling the stock method,
 * because the queries read these members directly. Purchase totals come from
 * TBLBarstockentrydetail joined to its TBLBarstockentry header. Sales totals come from
 * TBLBookTableDetail rows whose Status is false.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using BARANDRESTORENT_WPF_;


namespace BARANDRESTORENT_WPF_.Classes
{
    partial class ClassCommand
    {
       
        /// <summary>
        /// Builds one DataSet of 32 single-value tables for the brand in _id. OP and OS hold bought
        /// and sold totals before _date. P and S hold bought and sold totals from _date to Paiddate.
        /// Each total is split by BUID 1 to 8.
        /// </summary>
        public DataSet selectstockentryBarunitwise(out string err)
        {
            // Every query below runs inside one try, so the first failing query stops the rest.
            // The tables filled before it stay in ds and are still returned.
            try
            {

                //For 1x1000ML
                ds = new DataSet();
                
                // Purchases join each detail row to its header on BSID, because the date sits on
                // the header as Paiddate while QUANTITY, BUID and BAID sit on the detail row. The
                // # delimiters make the formatted _date an Access-style date literal. The strict <
                // limits this opening total to entries paid before _date. SUM over no matching
                // rows yields one row holding DBNull rather than zero, so readers of these tables
                // must handle DBNull.
                string query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.Paiddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=1" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                // The table name encodes size and period: BUID 1 becomes 1000ml, and OP marks
                // purchases before _date. For example, two BUID 1 detail rows with QUANTITY 12 and
                // 6, both paid before _date, leave 18 in the single cell of 1000mlOP. Fill opens
                // con itself when it is closed and closes it again afterwards, so no explicit Open
                // is needed.
                da.Fill(ds, "1000mlOP");
                // Each following pair repeats the query with the next BUID, mapping 2 to 750ml, 3
                // to 375ml, 4 to 180ml, 5 to 90ml, 6 to 60ml, 7 to 650ml and 8 to 325ml. A new
                // size therefore needs both a query and a matching table name.
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=2" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "750mlOP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=3" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "375mlOP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=4" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "180mlOP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=5" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "90mlOP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=6" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "60mlOP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=7" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "650mlOP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=8" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "325mlOP");
                // Opening sales come from TBLBookTableDetail alone. They are filtered on its own
                // Adddate instead of a header date and sum QTY instead of QUANTITY. Only rows with
                // Status false are counted, so rows with Status true never enter any sale total
                // here.
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=1" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "1000mlOS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=2" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "750mlOS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=3" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "375mlOS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=4" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "180mlOS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=5" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "90mlOS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=6" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "60mlOS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=7" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "650mlOS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate < #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=8" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                // This is the last of the 16 opening tables, an OP and an OS table for each of the
                // eight sizes.
                da.Fill(ds, "325mlOS");


                // This range is inclusive at both ends, from _date through Paiddate. Stock dated
                // exactly on _date falls here and not in the OP totals above. If Paiddate is
                // before _date, every P and S value comes back DBNull.
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.Paiddate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" +Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=1" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "1000mlP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" +Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=2" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "750mlP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" +Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=3" +  " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "375mlP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" +Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=4" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "180mlP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" +Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=5" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "90mlP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=6" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "60mlP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=7" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "650mlP");
                query = "Select SUM(d.QUANTITY) from TBLBarstockentry as s,TBLBarstockentrydetail as d where s.BSID=d.BSID and s.PaidDate >= #" + _date.ToString("yyyy/MM/dd") + "# and s.PaidDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=8" +     " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "325mlP");
                // Period sales use the same Adddate range from _date through Paiddate, inclusive
                // at both ends. This splits sales between the OS and S tables at _date in the same
                // way that purchases are split between OP and P.
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=1" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "1000mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=2" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "750mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=3" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "375mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=4" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "180mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=5" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "90mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=6" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "60mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=7" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                da.Fill(ds, "650mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate >= #" + _date.ToString("yyyy/MM/dd") + "# and d.AddDate <= #" + Paiddate.ToString("yyyy/MM/dd") + "# and d.BUID=8" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);

                // Fill with a name that already exists in ds would append rows to that table.
                // Every table name in this method is therefore distinct, which keeps exactly one
                // value in each table.
                da.Fill(ds, "325mlS");

            }
            catch (Exception ex)
            {

                // Only the message is kept. The exception object is dropped, and ds keeps the
                // tables filled before the failure.
                error = ex.Message;
            }
            // error is assigned only in the catch, so on success err carries whatever value error
            // held before this call.
            err = error;
            // The returned object is the one held in ds, so it stays shared with this instance
            // until the next call to either method replaces ds with a new DataSet.
            return ds;
        }
        /// <summary>
        /// Builds a DataSet of sales for the brand in _id on the single day _date. It holds eight
        /// per-size QTY totals named 1000mlS through 325mlS, plus Amount and Allqty. The S names
        /// match the period-sale tables of selectstockentryBarunitwise but live in a fresh DataSet,
        /// so the two never mix. It reads neither Paiddate nor the purchase tables.
        /// </summary>
        public DataSet selectBarDailysale(out string err)
        {
            try
            {
                ds = new DataSet();
               //For 1x1000ML
                string query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=1" + " and d.BAID=" + _id;
                // The = comparison against the date literal for _date makes this a one-day form of
                // the S range query, with both ends at _date. Each size uses the same BUID-to-name
                // mapping as the stock method.
                da = new OleDbDataAdapter(query, con);
                // With no sale of this size on the day, the table still gets one row, but its cell
                // is DBNull.
                da.Fill(ds, "1000mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=2 and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "750mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=3" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "375mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=4" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "180mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=5" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "90mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=6" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "60mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where  d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=7" +  " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "650mlS");
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where  d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BUID=8" + " and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "325mlS");

                // Amount sums Price over every matching row for the brand, whatever its BUID. The
                // size tables hold QTY sums only, so Amount is the one value in this DataSet that
                // is not a quantity.
                query = "Select SUM(d.Price) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "Amount");

                // Allqty is also summed across all BUIDs. It can differ from the sum of the eight
                // size tables: it includes BUIDs outside 1 to 8.
                query = "Select SUM(d.QTY) from TBLBookTableDetail as d where d.Status=false and d.Adddate = #" + _date.ToString("yyyy/MM/dd") + "# and d.BAID=" + _id;
                da = new OleDbDataAdapter(query, con);
                da.Fill(ds, "Allqty");

            }
            catch (Exception ex)
            {

                // As in the stock method, a failing query leaves every later table, including
                // Amount and Allqty, out of the returned DataSet. Callers should check err before
                // reading those tables.
                error = ex.Message;
            }
            err = error;
            // ds is assigned before any query runs, so a DataSet is returned even when a query
            // fails.
            return ds;
        }
       
    }


}
