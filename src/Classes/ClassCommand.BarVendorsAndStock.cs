/*
 * Reads and writes the bar's item lookups, vendor registrations, stock-entry headers with their
 * detail lines, and quantity totals for counter and issue figures, all over one OleDb connection
 * held in the shared con field. Methods take their inputs from class-level fields such as _id,
 * _RID, _BARID and the vendor and billing fields, so callers set those fields before each call.
 * Insert, update and delete methods open con if it is closed and close it in finally. The select
 * methods leave opening and closing to OleDbDataAdapter.Fill. Most failures come back through the
 * shared ds and error fields and the out parameters rather than as exceptions.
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
        /// Lists the items of one category: rows of TBLBarAddItem whose BID equals _id, joined to
        /// TBLBarCategory on BID to pick up the category name. On any failure ds is set to null, so
        /// callers must check for null before reading Tables[0].
        /// </summary>
        public DataSet selectBarAddItemid(out string err)
        {

            ds = new DataSet();
            try
            {
                ds = new DataSet();

                // The join is written as a comma list with the match in WHERE, so an item whose
                // BID has no category row is left out. Fill opens con itself when it is closed and
                // closes it again afterwards, which is why no Open call appears here.
                da = new OleDbDataAdapter("Select a.BAID,a.BID,a.ItemName,a.location,c.BarCategory,a.FullItemName from TBLBarAddItem as a,TBLBarCategory as c where a.BID=c.BID and a.BID=" + _id + " ", con);
                da.Fill(ds);

            }
            catch (Exception e)
            {
                error = e.Message;
                ds = null;
            }
            // These methods assign error only inside catch blocks, so on success err receives
            // whatever error already held from an earlier call. Here a non-null ds, not err, is
            // what marks success.
            err = error;
            return ds;

        }
        /// <summary>
        /// Narrows the same item query to a single row: the category must equal _id and the item
        /// key BAID must equal _RID.
        /// </summary>
        public DataSet selectBarAddItemcategoryid(out string err)
        {

            ds = new DataSet();
            try
            {
                ds = new DataSet();

                da = new OleDbDataAdapter("Select a.BAID,a.BID,a.ItemName,a.location,c.BarCategory,a.FullItemName from TBLBarAddItem as a,TBLBarCategory as c where a.BID=c.BID and a.BID=" + _id + " and a.BAID=" + _RID + " ", con);
                da.Fill(ds);

            }
            catch (Exception e)
            {
                error = e.Message;
                ds = null;
            }
            err = error;
            return ds;

        }
        /// <summary>
        /// Same columns, but the roles of the two fields are swapped: here _id is the item key BAID
        /// and _RID is the category BID. Callers of this method and the previous one therefore set
        /// the fields in opposite order.
        /// </summary>
        public DataSet selectBarAddItemcategoryBrandid(out string err)
        {

            ds = new DataSet();
            try
            {
                ds = new DataSet();

                da = new OleDbDataAdapter("Select a.BAID,a.BID,a.ItemName,a.location,c.BarCategory,a.FullItemName from TBLBarAddItem as a,TBLBarCategory as c where a.BID=c.BID and a.BAID=" + _id + " and a.BID=" + _RID + " ", con);
                da.Fill(ds);

            }
            catch (Exception e)
            {
                error = e.Message;
                ds = null;
            }
            err = error;
            return ds;

        }

        /// <summary>
        /// Adds one vendor row to TBLVendorRegistrationBar from the vendor fields. Returns true
        /// only if the insert ran without an exception, and the failure message goes to err.
        /// </summary>
        public bool InsertRegistration(out string err)
        {
            bool isDone = false;
            try
            {
                // The state check lets the method run on a connection that is already open. The
                // finally block closes it either way.
                if (con.State == ConnectionState.Closed)
                    con.Open();


                // A fresh command is built on each call, so parameters from an earlier command are
                // not carried over.
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLVendorRegistrationBar(vendorid,Vendorname,regno,phoneno,mobileno,emailid,companyname,address,website,bank,branch,Accountno,Ifsccode,licenceno)values(@vendorid,@Vendorname,@regno,@phoneno,@mobileno,@emailid,@companyname,@address,@website,@bank,@branch,@Accountno,@Ifsccode,@licenceno)";

                cmd.Connection = con;


                // OleDb binds parameters by position, not by name, so these AddWithValue calls
                // must stay in the same order as the placeholders in the VALUES list; the names
                // only aid reading. The vendor name column takes _fname.
                cmd.Parameters.AddWithValue("@vendorid", _vendorid);
                cmd.Parameters.AddWithValue("@Vendorname", _fname);
                cmd.Parameters.AddWithValue("@regno", _regno);
                cmd.Parameters.AddWithValue("@phoneno", _phoneno);
                cmd.Parameters.AddWithValue("@mobileno", _mobileno);
                cmd.Parameters.AddWithValue("@emailid", _emailid);
                cmd.Parameters.AddWithValue("@companyname", _companyname);
                cmd.Parameters.AddWithValue("@address", _address);
                cmd.Parameters.AddWithValue("@website", _website);
                cmd.Parameters.AddWithValue("@bank", _bank);
                cmd.Parameters.AddWithValue("@branch", _branch);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Ifsccode", _Ifsccode);
                cmd.Parameters.AddWithValue("@licenceno", _licenceno);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";


                identifer = null;
                isDone = true;
            }
            catch (Exception e)
            {
                error = e.Message;
                identifer = null;
            }
            finally
            {
                // The connection is closed whether or not the insert failed, so each write starts
                // from a closed connection and reopens it above.
                con.Close();
            }
            err = error;
            return isDone;

        }


        /// <summary>
        /// Overwrites every vendor column of the row whose VBID equals _id with the current vendor
        /// field values. _id is written into the SQL text, while the other values go in as
        /// parameters.
        /// </summary>
        public bool UpdateVendorRegistrationBar(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();

                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLVendorRegistrationBar set vendorid=@vendorid,Vendorname=@Vendorname,regno=@regno,phoneno=@phoneno,mobileno=@mobileno,emailid=@emailid,companyname=@companyname,address=@address,website=@website,bank=@bank,branch=@branch,Accountno=@Accountno,Ifsccode=@Ifsccode,licenceno=@licenceno where VBID=" + _id + "";

                cmd.Connection = con;

                // Positional binding applies here too, so the SET list order and these calls must
                // match. The WHERE value is not a parameter, so nothing follows @licenceno.
                cmd.Parameters.AddWithValue("@vendorid", _vendorid);
                cmd.Parameters.AddWithValue("@Vendorname", _fname);
                cmd.Parameters.AddWithValue("@regno", _regno);
                cmd.Parameters.AddWithValue("@phoneno", _phoneno);
                cmd.Parameters.AddWithValue("@mobileno", _mobileno);
                cmd.Parameters.AddWithValue("@emailid", _emailid);
                cmd.Parameters.AddWithValue("@companyname", _companyname);
                cmd.Parameters.AddWithValue("@address", _address);
                cmd.Parameters.AddWithValue("@website", _website);
                cmd.Parameters.AddWithValue("@bank", _bank);
                cmd.Parameters.AddWithValue("@branch", _branch);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Ifsccode", _Ifsccode);
                cmd.Parameters.AddWithValue("@licenceno", _licenceno);
                // If no row has VBID equal to _id, ExecuteNonQuery affects zero rows without
                // raising an error, and the method still returns true.
                cmd.ExecuteNonQuery();

                cmd.CommandText = "SELECT @@Identity";
                identifer = null;
                isDone = true;
            }
            catch (Exception e)
            {
                error = e.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;

            return isDone;
        }

        /// <summary>
        /// Removes the vendor row whose VBID equals _id. Like the update, it returns true even when
        /// no row matched, and this statement does not touch stock entries that point at that VBID.
        /// </summary>
        public bool DeleteVendorRegistrationBar(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();

                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLVendorRegistrationBar where VBID=" + _id + "";

                cmd.Connection = con;

                cmd.ExecuteNonQuery();

                identifer = null;
                isDone = true;

            }
            catch (Exception e)
            {
                error = e.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        /// <summary>
        /// Proposes the next vendor number as text. The first row of VBID in descending order is
        /// the highest VBID, so a highest value of 41 returns "42". An empty table makes
        /// ExecuteScalar return null, which Convert.ToInt32 turns into 0, leaving the default "1".
        /// </summary>
        public string getregnovendorbar()
        {
            string nextNo = "1";
            string SQL = "Select VBID from TBLVendorRegistrationBar order by VBID  desc";
            OleDbCommand cmd = new OleDbCommand(SQL, con);
            // Open runs outside the try and without the state check used elsewhere, so con must be
            // closed on entry or the exception reaches the caller.
            con.Open();
            try
            {
                // Any error while reading is swallowed by the empty catch, and the method then
                // returns "1".
                int lastNo = Convert.ToInt32(cmd.ExecuteScalar());
                if (lastNo != 0)
                    nextNo = (lastNo + 1).ToString();

            }
            catch
            {
            }
            finally
            {
                con.Close();
            }
            return nextNo;
        }


        /// <summary>
        /// Returns one vendor when _id is positive and every vendor otherwise, so a zero or
        /// negative _id means all rows, not none. A failure yields null, with the message in err.
        /// </summary>
        public DataSet selectRegistrationBar(out string err)
        {

            ds = new DataSet();
            try
            {
                ds = new DataSet();
                if (_id > 0)
                {

                    da = new OleDbDataAdapter("Select * from TBLVendorRegistrationBar where VBID=" + _id + "", con);
                    da.Fill(ds);
                }
                else
                {
                    da = new OleDbDataAdapter("Select * from TBLVendorRegistrationBar", con);
                    da.Fill(ds);
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                ds = null;
            }
            err = error;
            return ds;

        }
        /// <summary>
        /// Saves a stock-entry header for vendor _RID and reports the new row's key through id1,
        /// which stays 0 if anything fails.
        /// </summary>
        public bool InsertBarstockentry(out string err, out int id1)
        {

            int newId = 0;


            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();


                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLBarstockentry(VBID,Billno,Paiddate,Tax,Discount,Subtotal,Paidamt,Balance,Total,Accountno,Bank,Branch,IFSC)values(@VBID,@Billno,@Paiddate,@Tax,@Discount,@Subtotal,@Paidamt,@Balance,@Total,@Accountno,@Bank,@Branch,@IFSC)";

                cmd.Connection = con;


                cmd.Parameters.AddWithValue("@VBID", _RID);
                cmd.Parameters.AddWithValue("@Billno", _billno);
                cmd.Parameters.AddWithValue("@Paiddate", _Paiddate);
                cmd.Parameters.AddWithValue("@Tax", _tax);
                cmd.Parameters.AddWithValue("@Discount", _discount);
                cmd.Parameters.AddWithValue("@Subtotal", _Subtotal);
                cmd.Parameters.AddWithValue("@Paidamt", _paidamt);
                cmd.Parameters.AddWithValue("@Balance", _balance);
                cmd.Parameters.AddWithValue("@Total", _total);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Bank", _bank);
                cmd.Parameters.AddWithValue("@Branch", _branch);
                cmd.Parameters.AddWithValue("@IFSC", _Ifsccode);


                // The identity query must run on the same open connection right after the insert,
                // because @@Identity reports the last key generated on the current connection.
                // Closing con before it, as finally later does, would lose that value.
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                // If the insert succeeds but this read throws, the row stays saved while isDone is
                // false and id1 is 0.
                newId = Convert.ToInt32(cmd.ExecuteScalar());


                identifer = null;
                isDone = true;
            }
            catch (Exception e)
            {
                error = e.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            id1 = newId;
            err = error;
            return isDone;

        }




        /// <summary>
        /// Rewrites the header whose BSID equals _RID. The vendor key comes from _vendorid here,
        /// whereas the insert takes it from _RID, so the fields carry different meanings in the two
        /// calls.
        /// </summary>
        public bool UpdateBarstockentry(out string err)
        {
            int newId = 0;


            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();

                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLBarstockentry set VBID=@VBID,Billno=@Billno,Paiddate=@Paiddate,Tax=@Tax,Discount=@Discount,Subtotal=@Subtotal,Paidamt=@Paidamt,Balance=@Balance,Total=@Total,Accountno=@Accountno,Bank=@Bank,Branch=@Branch,IFSC=@IFSC where BSID=" + _RID + "";

                cmd.Connection = con;


                cmd.Parameters.AddWithValue("@VBID", _vendorid);
                cmd.Parameters.AddWithValue("@Billno", _billno);
                cmd.Parameters.AddWithValue("@Paiddate", _Paiddate);
                cmd.Parameters.AddWithValue("@Tax", _tax);
                cmd.Parameters.AddWithValue("@Discount", _discount);
                cmd.Parameters.AddWithValue("@Subtotal", _Subtotal);
                cmd.Parameters.AddWithValue("@Paidamt", _paidamt);
                cmd.Parameters.AddWithValue("@Balance", _balance);
                cmd.Parameters.AddWithValue("@Total", _total);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Bank", _bank);
                cmd.Parameters.AddWithValue("@Branch", _branch);
                cmd.Parameters.AddWithValue("@IFSC", _Ifsccode);


                // An update that matches no row still counts as success.
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";
                newId = Convert.ToInt32(cmd.ExecuteScalar());
                identifer = null;
                isDone = true;
            }
            catch (Exception e)
            {
                error = e.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }

            err = error;

            return isDone;
        }

        //#################################### Stock Entry Product Detail ########################################################

        public bool InsertBarstockentrydetail(out string err)
        {

            // Adds one product line to stock entry _id for item _RID. The unit key column BUID is
            // filled from _size, and EXPIRYDATE from _lname.
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();


                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLBarstockentrydetail(BSID,BAID,QUANTITY,Rate,BUID,Strength,TotalIMEL,EXPIRYDATE,BATCHNO,MFG,TOTALAMT)values(@BSID,@BAID,@QUANTITY,@Rate,@SizeofBtl,@Strength,@TotalIMEL,@EXPIRYDATE,@BATCHNO,@MFG,@TOTALAMT)";

                cmd.Connection = con;


                // Values bind by position, so the placeholder named @SizeofBtl lands in BUID
                // because it is fifth in both lists. Reordering these calls would shift values
                // into the wrong columns.
                cmd.Parameters.AddWithValue("@BSID", _id);
                cmd.Parameters.AddWithValue("@BAID", _RID);
                cmd.Parameters.AddWithValue("@QUANTITY", _Qty);
                cmd.Parameters.AddWithValue("@Rate", _rate);
                cmd.Parameters.AddWithValue("@SizeofBtl", _size);
                cmd.Parameters.AddWithValue("@Strength", _Strength);
                cmd.Parameters.AddWithValue("@TotalIMEL", _IMEL);
                cmd.Parameters.AddWithValue("@EXPIRYDATE", _lname);
                cmd.Parameters.AddWithValue("@BATCHNO", _batchno);
                cmd.Parameters.AddWithValue("@MFG", _mfg);
                cmd.Parameters.AddWithValue("@TOTALAMT", _total);


                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";


                identifer = null;
                isDone = true;
            }
            catch (Exception e)
            {
                error = e.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;

        }

        /// <summary>
        /// Removes every detail line of the stock entry whose BSID equals _RID in one statement,
        /// not a single line, and leaves the header row in TBLBarstockentry in place. The detail
        /// insert takes BSID from _id, while this delete takes it from _RID.
        /// </summary>
        public bool DeleteBarstockentrydetail(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();

                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLBarstockentrydetail where BSID=" + _RID + "";

                cmd.Connection = con;

                cmd.ExecuteNonQuery();

                identifer = null;
                isDone = true;
            }
            catch (Exception e)
            {
                error = e.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }

        //####################################Select Bar Total Stock Entry and Paid #####################################################
        public DataSet selectBarTotalStock(out string err)
        {

            // Lists stock-entry headers with the vendor name, for vendor _id when it is positive
            // and for all vendors otherwise, in a DataSet table named "Stock". Unlike the earlier
            // selects, a failure returns ds as an empty non-null DataSet, so callers must check
            // err or the table count.
            ds = new DataSet();
            try
            {
                string sqlstr;
                if (_id > 0)
                {
                    // Headers whose VBID has no vendor row drop out of the join.
                    sqlstr = "Select r.BSID,r.VBID,r.Billno,v.Vendorname,r.Paiddate,r.Tax,r.Discount,r.Subtotal,r.Paidamt,r.Balance,r.Total,r.Accountno,r.Bank,r.Branch,r.IFSC from TBLBarstockentry as r,TBLVendorRegistrationBar as v where r.VBID=v.VBID and r.VBID=" + _id + " ";
                    da = new OleDbDataAdapter(sqlstr, con);
                    da.Fill(ds, "Stock");
                }
                else
                {
                    sqlstr = "Select r.BSID,r.VBID,r.Billno,v.Vendorname,r.Paiddate,r.Tax,r.Discount,r.Subtotal,r.Paidamt,r.Balance,r.Total,r.Accountno,r.Bank,r.Branch,r.IFSC from TBLBarstockentry as r,TBLVendorRegistrationBar as v where r.VBID=v.VBID ";
                    da = new OleDbDataAdapter(sqlstr, con);
                    da.Fill(ds, "Stock");
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Lists the product lines of stock entry _RID with the full item name and unit name. A
        /// line whose BAID or BUID has no matching item or unit row is left out.
        /// </summary>
        public DataSet selectBarstockentryproductdetail(out string err)
        {

            ds = new DataSet();
            try
            {
                string sqlstr = "Select r.BSID,r.BAID,r.QUANTITY,r.Rate,r.BUID,r.Strength,r.TotalIMEL,r.EXPIRYDATE,r.BATCHNO,r.MFG,r.TOTALAMT,i.FullItemName,u.BarItemUnit  from TBLBarstockentrydetail as r,TBLBarAddItem as i,TBLBarItemUnit as u where u.BUID=r.BUID and i.BAID=r.BAID and r.BSID=" + _RID + "";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns two one-row totals for item _id in unit _RID: quantity received into stock in
        /// table "Stock", and quantity issued in table "Issue". For example, receipts of 12 and 12
        /// give 24 in the first cell of Stock. With no matching rows, SUM yields a null cell that
        /// reads as DBNull, so callers must test for it before converting.
        /// </summary>
        public DataSet selectstockentrydetail(out string err)
        {

            ds = new DataSet();
            try
            {
                string sqlstr;
                sqlstr = "Select SUM(QUANTITY) from TBLBarstockentrydetail where BAID=" + _id + " and BUID=" + _RID + "";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Stock");

                sqlstr = "Select SUM(IssueQty) from TBLStockIssueBar where BAID=" + _id + " and BUID=" + _RID + "";
                da = new OleDbDataAdapter(sqlstr, con);
                // Each Fill adds its own named table to the same ds. If this second query fails,
                // ds is still returned holding only "Stock".
                da.Fill(ds, "Issue");


            }
            catch (Exception e)
            {
                error = e.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Gathers three totals for item _id in the unit held in _BARID: booked quantities with
        /// Status false as "Sale", rows from TBLAddopenbottle as "Open", and issues as "Issue".
        /// </summary>
        public DataSet selectcounterdetail(out string err)
        {

            ds = new DataSet();
            try
            {
                string sqlstr;
                sqlstr = "Select SUM(QTY) from TBLBookTableDetail where BAID=" + _id + " and BUID=" + _BARID + " and Status=false";
                da = new OleDbDataAdapter(sqlstr, con);
                // Each table holds a single cell, and callers reach it through ds.Tables by these
                // names, so renaming a table changes what they find.
                da.Fill(ds, "Sale");

                sqlstr = "Select SUM(Qty) from TBLAddopenbottle where BAID=" + _id + " and BUID=" + _BARID + " ";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Open");

                sqlstr = "Select SUM(IssueQty) from TBLStockIssueBar where BAID=" + _id + " and BUID=" + _BARID + " ";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Issue");

            }
            catch (Exception e)
            {
                error = e.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Like the previous method, but the sale figure sums ML instead of QTY over rows with
        /// Status true. No issue total is read, so ds holds only "Sale" and "Open".
        /// </summary>
        public DataSet selectcounterdetailopen(out string err)
        {

            ds = new DataSet();
            try
            {
                string sqlstr;
                sqlstr = "Select SUM(ML) from TBLBookTableDetail where BAID=" + _id + " and BUID=" + _BARID + " and Status=true";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Sale");

                sqlstr = "Select SUM(Qty) from TBLAddopenbottle where BAID=" + _id + " and BUID=" + _BARID + " ";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Open");

            }
            catch (Exception e)
            {
                error = e.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Same sale and issue totals as selectcounterdetail, but the unit filter comes from _RID
        /// instead of _BARID, and the open-bottle total is omitted.
        /// </summary>
        public DataSet selectcounterdetailtable(out string err)
        {

            ds = new DataSet();
            try
            {
                string sqlstr;
                sqlstr = "Select SUM(QTY) from TBLBookTableDetail where BAID=" + _id + " and BUID=" + _RID + " and Status=false";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Sale");


                sqlstr = "Select SUM(IssueQty) from TBLStockIssueBar where BAID=" + _id + " and BUID=" + _RID + "";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Issue");


            }
            catch (Exception e)
            {
                error = e.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Drops the unit filter entirely: sales and issues for item _id are summed across all
        /// units, so quantities in different units are added together.
        /// </summary>
        public DataSet selectcounterdetailtableBrand(out string err)
        {

            ds = new DataSet();
            try
            {
                string sqlstr;
                sqlstr = "Select SUM(QTY) from TBLBookTableDetail where BAID=" + _id + " and Status=false";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Sale");


                sqlstr = "Select SUM(IssueQty) from TBLStockIssueBar where BAID=" + _id + " ";
                da = new OleDbDataAdapter(sqlstr, con);
                da.Fill(ds, "Issue");


            }
            catch (Exception e)
            {
                error = e.Message;
            }
            err = error;
            return ds;
        }


    }
}
