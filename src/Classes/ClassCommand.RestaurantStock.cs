/*
 * Reads and writes the restaurant's purchasing and stock data in an OLE DB database: vendors,
 * purchase entries with their item lines and payments, stock issues, restaurant and bar wastage,
 * and menu categories and items. No method takes its inputs as arguments. Each reads fields of
 * ClassCommand that the caller sets beforehand, such as _id, _RID, _BARID and _Qty, and the same
 * field feeds different columns in different methods. Write methods open the shared con if it is
 * closed, run one parameterised command through the shared cmd, and close con in finally. They
 * report success with their bool result and put any message in err. Select methods build a new
 * DataSet in the shared ds through the shared da, and the adapter opens and closes the connection
 * itself. Because cmd, da, ds, error and identifer are instance fields that every call overwrites,
 * calls on one instance must run one at a time.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace BARANDRESTORENT_WPF_.Classes
{
    partial class ClassCommand
    {
        #region UpdateVendorRegRestaurant
        /// <summary>
        /// Rewrites every column of the vendor row whose VRID equals _id, taking the vendor name
        /// from _fname. The affected-row count is not read, so it returns true even when no row had
        /// that VRID.
        /// </summary>
        public bool UpdateVendorRegRestaurant(out string err)
        {
            bool isDone = false;
            try
            {
                // Opens con only when it is closed. The finally block always closes it, so each
                // write method leaves the connection closed on return, even if it was open on
                // entry.
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // A new command per call starts with an empty Parameters collection. Because cmd
                // is a shared field, reusing it would carry over parameters from an earlier call.
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLVendorRegRestaurant set vendorid=@vendorid,Vendorname=@Vendorname,regno=@regno,phoneno=@phoneno,mobileno=@mobileno,emailid=@emailid,companyname=@companyname,address=@address,website=@website,bank=@bank,branch=@branch,Accountno=@Accountno,Ifsccode=@Ifsccode,licenceno=@licenceno where VRID=@VRID";
                cmd.Connection = con;
                // OleDb binds these parameters by position, not by name. The AddWithValue calls
                // must stay in the same order as the placeholders in CommandText, and the names
                // serve only as labels.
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
                cmd.Parameters.AddWithValue("@VRID", _id);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                // The exception is swallowed here. The caller sees only a false result and the
                // message.
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            // error is a shared field that is assigned only on failure, and err copies it on both
            // paths. After a success, err still holds whatever an earlier failure left, so only
            // the bool result tells success from failure.
            err = error;
            return isDone;
        }
        #endregion


        #region DeleteVendorRegRestaurant
        /// <summary>
        /// Deletes the vendor row whose VRID equals _id with a single statement against the vendor
        /// table. Like the update, it returns true whether or not a row matched.
        /// </summary>
        public bool DeleteVendorRegRestaurant(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLVendorRegRestaurant where VRID=@VRID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@VRID", _id);

                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region getregnovendorRestaurant
        /// <summary>
        /// Proposes the next vendor number as one more than the highest VRID. ExecuteScalar reads
        /// only the first row, and the descending order makes that the highest VRID; for example, a
        /// highest VRID of 41 gives "42". An empty table makes ExecuteScalar return null, which
        /// Convert.ToInt32 turns into 0, so nextNo stays "1".
        /// </summary>
        public string getregnovendorRestaurant()
        {
            string nextNo = "1";
            string Str = "Select VRID from TBLVendorRegRestaurant order by VRID  desc";
            OleDbCommand orcmd = new OleDbCommand(Str, con);
            // Open is called before the try and without a state check, so con must be closed on
            // entry. An exception here reaches the caller instead of the empty catch below.
            con.Open();
            try
            {
                // Any failure inside the try is swallowed by the empty catch, and the default "1"
                // is returned.
                int lastNo = Convert.ToInt32(orcmd.ExecuteScalar());
                if (lastNo != 0)
                {
                    nextNo = (lastNo + 1).ToString();
                }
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
        #endregion


        #region selectVendorRegRestaurant
        /// <summary>
        /// When _id is above 0, returns the single vendor with that VRID; otherwise it returns
        /// every vendor. On failure it returns null, unlike the stock and issue selects further
        /// down, which return their DataSet either way.
        /// </summary>
        public DataSet selectVendorRegRestaurant(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                if (_id > 0)
                {
                    da = new OleDbDataAdapter("Select * from TBLVendorRegRestaurant where VRID=@VRID", con);
                    da.SelectCommand.Parameters.AddWithValue("@VRID", _id);
                    // Fill opens con itself when it is closed and closes it again afterwards,
                    // which is why this method never calls Open or Close. If con is already open,
                    // Fill leaves it open.
                    da.Fill(ds);
                }
                else
                {
                    da = new OleDbDataAdapter("Select * from TBLVendorRegRestaurant", con);
                    da.Fill(ds);

                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            err = error;
            return ds;
        }
        #endregion


        #region InsertRestaurantstockentry
        /// <summary>
        /// Adds the header of a purchase entry for vendor _RID and passes the new key back through
        /// id1. id1 stays 0 if any step fails.
        /// </summary>
        public bool InsertRestaurantstockentry(out string err, out int id1)
        {
            int newId = 0;
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                // The first placeholder is bound to _RID by position, whatever name appears in the
                // SQL or in AddWithValue.
                cmd.CommandText = "Insert Into TBLRestaurantstockentry" +
                    "(VRID,Billno,Paiddate,Tax,Discount,Subtotal,Paidamt,Balance,Total,Accountno,Bank,Branch,IFSC)" +
                    "values(@VBID,@Billno,@Paiddate,@Tax,@Discount,@Subtotal,@Paidamt,@Balance,@Total,@Accountno,@Bank,@Branch,@IFSC)";
                cmd.Connection = con;
                // Here the vendor key comes from _RID, whereas the vendor methods above take VRID
                // from _id.
                cmd.Parameters.AddWithValue("@VRID", _RID);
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


                cmd.ExecuteNonQuery();
                // @@Identity returns the last autonumber created on this connection. It must
                // therefore run on the same open con, after the insert and before finally closes
                // it, to give the key of the row just added.
                cmd.CommandText = "SELECT @@Identity";

                newId = Convert.ToInt32(cmd.ExecuteScalar());
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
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

        #endregion


        #region UpdateRestaurantstockentry
        /// <summary>
        /// Rewrites the entry whose RSID equals _BARID, with the vendor taken from _RID. It sets
        /// the same columns from the same fields as the insert, so a caller fills the fields once
        /// for either call.
        /// </summary>
        public bool UpdateRestaurantstockentry(out string err)
        {
            int newId = 0;
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLRestaurantstockentry" +
                    " set VRID=@VRID,Billno=@Billno,Paiddate=@Paiddate,Tax=@Tax,Discount=@Discount,Subtotal=@Subtotal,Paidamt=@Paidamt,Balance=@Balance,Total=@Total,Accountno=@Accountno,Bank=@Bank,Branch=@Branch,IFSC=@IFSC where RSID=@RSID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@VRID", _RID);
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
                // The key is added last because positional binding requires @RSID to follow the
                // thirteen SET values, matching its place in the WHERE clause.
                cmd.Parameters.AddWithValue("@RSID", _BARID);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                newId = Convert.ToInt32(cmd.ExecuteScalar());
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion
        

        #region InsertRestaurantPayment
        /// <summary>
        /// Records one payment to vendor _RID, using the same date, amount and bank fields as the
        /// stock entry. It changes no Paidamt or Balance value on any stock entry.
        /// </summary>
        public bool InsertRestaurantPayment(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLRestaurentPayment" +
                    "(VRID,Paiddate,Paidamt,Accountno,Bank,Branch,IFSC)" +
                    "values(@VRID,@Paiddate,@Paidamt,@Accountno,@Bank,@Branch,@IFSC)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@VRID", _RID);
                cmd.Parameters.AddWithValue("@Paiddate", _Paiddate);
                cmd.Parameters.AddWithValue("@Paidamt", _paidamt);
                cmd.Parameters.AddWithValue("@Accountno", _accountno);
                cmd.Parameters.AddWithValue("@Bank", _bank);
                cmd.Parameters.AddWithValue("@Branch", _branch);
                cmd.Parameters.AddWithValue("@IFSC", _Ifsccode);


                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }            
            err = error;
            return isDone;
        }
        #endregion
       

        #region selectRestaurentPayment
        /// <summary>
        /// Lists the payments made to vendor _id, each with the vendor's name. The comma join with
        /// p.VRID=v.VRID acts as an inner join, so payments whose VRID has no vendor row are left
        /// out. Returns null on failure.
        /// </summary>
        public DataSet selectRestaurentPayment(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select p.VRID,p.Paiddate,p.Paidamt,p.Accountno,p.Bank,p.Branch,p.IFSC,v.Vendorname from TBLRestaurentPayment as p,TBLVendorRegRestaurant as v where p.VRID=v.VRID and  p.VRID=@VRID", con);
                da.SelectCommand.Parameters.AddWithValue("@VRID", _id);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            err = error;
            return ds;
        }
        #endregion
        

        #region InsertRestaurantstockentrydetail
        /// <summary>
        /// Adds one item line to a purchase entry. _id supplies RSID and _RID the item RAID. _empid
        /// supplies the unit ID, which is matched to TBLUnit.ID when read back. _IMEL supplies the
        /// expiry date, _mfg the MFG column and _total the line amount.
        /// </summary>
        public bool InsertRestaurantstockentrydetail(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLRestaurantstockentrydetail"+
                    "(RSID,RAID,QUANTITY,Rate,ID,EXPIRYDATE,MFG,TOTALAMT)"+
                    "values(@RSID,@RAID,@QUANTITY,@Rate,@ID,@EXPIRYDATE,@MFG,@TOTALAMT)";
                cmd.Connection = con;
                // The parameter names differ from the placeholders, but positional binding still
                // puts _id into RSID and _RID into RAID.
                cmd.Parameters.AddWithValue("@BSID", _id);
                cmd.Parameters.AddWithValue("@BAID", _RID);
                cmd.Parameters.AddWithValue("@QUANTITY", _Qty);
                cmd.Parameters.AddWithValue("@Rate", _rate);
                cmd.Parameters.AddWithValue("@ID",_empid);
                cmd.Parameters.AddWithValue("@EXPIRYDATE",_IMEL);
                cmd.Parameters.AddWithValue("@MFG", _mfg);
                cmd.Parameters.AddWithValue("@TOTALAMT", _total);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region DeleteRestaurantstockentrydetail
        /// <summary>
        /// Removes every detail line whose parent RSID equals _BARID, not just one line, because
        /// the filter uses only the parent key.
        /// </summary>
        public bool DeleteRestaurantstockentrydetail(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLRestaurantstockentrydetail where RSID=@RSID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@RSID", _BARID);

                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion
        

        #region selectRestauratTotalStock
        /// <summary>
        /// When _id is above 0, lists the purchase entries of vendor _id; otherwise it lists all
        /// entries. Each row carries its vendor name, and the results go into a table named
        /// "Stock". The inner join drops entries whose vendor row is missing.
        /// </summary>
        public DataSet selectRestauratTotalStock(out string err)
        {
            ds = new DataSet();
            try
            {
                string Query;
                if (_id > 0)
                {
                   
                    Query = "Select r.RSID,r.VRID,r.Billno,v.Vendorname,r.Paiddate,r.Tax,r.Discount,r.Subtotal,r.Paidamt,r.Balance,r.Total,r.Accountno,r.Bank,r.Branch,r.IFSC from TBLRestaurantstockentry as r,TBLVendorRegRestaurant as v where r.VRID=v.VRID and r.VRID=@VRID ";
                    da = new OleDbDataAdapter(Query, con);
                    da.SelectCommand.Parameters.AddWithValue("@VRID", _id);
                    da.Fill(ds,"Stock");                 
                 
                }
                else
                {
                    Query = "Select r.RSID,r.VRID,r.Billno,v.Vendorname,r.Paiddate,r.Tax,r.Discount,r.Subtotal,r.Paidamt,r.Balance,r.Total,r.Accountno,r.Bank,r.Branch,r.IFSC from TBLRestaurantstockentry as r,TBLVendorRegRestaurant as v where r.VRID=v.VRID ";
                    da = new OleDbDataAdapter(Query, con);
                    da.Fill(ds,"Stock");
                }

            }
            catch (Exception ex)
            {
                // ds is not set to null here, so the caller gets back an empty or partly filled
                // DataSet rather than null.
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion
        

        #region selectRestaurantstockentryproductdetail
        /// <summary>
        /// Lists the item lines of the entry whose RSID equals _RID, each with its item name and
        /// unit name. The entry update and the detail delete key on _BARID instead. The inner joins
        /// drop lines whose item or unit row is missing.
        /// </summary>
        public DataSet selectRestaurantstockentryproductdetail(out string err)
        {
            ds = new DataSet();
            try
            {
                string Query = "Select r.RSID,r.RAID,r.QUANTITY,r.Rate,r.ID,r.EXPIRYDATE,r.MFG,r.TOTALAMT,i.FullItemName,u.ItemUnit  from TBLRestaurantstockentrydetail as r,TBLResAddItem as i,TBLUnit as u where u.ID=r.ID and i.RAID=r.RAID and r.RSID=@RSID";
                
                da = new OleDbDataAdapter(Query, con);
                da.SelectCommand.Parameters.AddWithValue("@RSID", _RID);
                da.Fill(ds);

            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion


        #region selectRestaurantstockentryDatewise
        /// <summary>
        /// Lists the lines of every purchase paid from _date through the whole day of Paiddate, each
        /// with its bill, vendor, item and unit.
        /// </summary>
        public DataSet selectRestaurantstockentryDatewise(out string err)
        {
            ds = new DataSet();
            try
            {
                // Each entry appears once per detail line, so header columns such as Subtotal,
                // Total, Paidamt and Balance repeat on every line of the same RSID. Summing them
                // across rows counts an entry once per line.
                string Query = "Select r.RSID,r.Billno,r.Paiddate,v.Vendorname,r.Subtotal,r.Tax,r.Discount,r.Total,r.Paidamt,r.Balance,i.FullItemName,d.QUANTITY,d.Rate,u.ItemUnit,d.TOTALAMT from TBLRestaurantstockentry as r,TBLRestaurantstockentrydetail as d,TBLResAddItem as i,TBLUnit as u,TBLVendorRegRestaurant as v where d.RSID=r.RSID and i.RAID=d.RAID and u.ID=d.ID and v.VRID=r.VRID and r.Paiddate>=@FromDate and r.Paiddate<@ToDate order by r.Paiddate,r.RSID";

                da = new OleDbDataAdapter(Query, con);
                // The range is half-open: FromDate is inclusive and ToDate is exclusive. With
                // _Paiddate at midnight on the 5th, ToDate is midnight on the 6th, so an entry at
                // 23:59 on the 5th is included. AddDays(1) keeps any time of day in _Paiddate, so
                // the upper bound moves with it.
                da.SelectCommand.Parameters.AddWithValue("@FromDate", _date);
                // The parameters are added in placeholder order, FromDate then ToDate, as
                // positional binding requires.
                da.SelectCommand.Parameters.AddWithValue("@ToDate", _Paiddate.AddDays(1));
                da.Fill(ds);

            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion
        

        #region selectRestaurantstockentrydetail
        /// <summary>
        /// Returns two one-cell tables for item _id. "Stock" holds the total quantity on all
        /// purchase lines and "Issue" the total issued. SUM over no matching rows yields DBNull
        /// rather than 0, so an item never bought or never issued gives DBNull in that cell.
        /// </summary>
        public DataSet selectRestaurantstockentrydetail(out string err)
        {
            ds = new DataSet();
            try
            {
                string Query = "Select SUM(QUANTITY) from TBLRestaurantstockentrydetail where RAID=@RAID";

                da = new OleDbDataAdapter(Query, con);
                da.SelectCommand.Parameters.AddWithValue("@RAID", _id);
                // Naming each table makes the second Fill add a separate table instead of merging
                // rows into the first. If the first query throws, the "Issue" table is never
                // created.
                da.Fill(ds,"Stock");

                Query = "Select SUM(IssueQty) from TBLStockIssueRestaurant where RAID=@RAID";

                da = new OleDbDataAdapter(Query, con);
                da.SelectCommand.Parameters.AddWithValue("@RAID", _id);
                da.Fill(ds,"Issue");

            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion
        

        #region selectKitchenAvldetail
        /// <summary>
        /// Returns three one-cell totals for item _id: "Receipy" sums Qty in TBLAddRecipy, "Issue"
        /// sums the issued quantity and "Wastage" sums the wasted quantity. Each cell is DBNull
        /// when no row matches.
        /// </summary>
        public DataSet selectKitchenAvldetail(out string err)
        {
            ds = new DataSet();
            try
            {
                string Query = "Select SUM(Qty) from TBLAddRecipy where RAID=@RAID";

                da = new OleDbDataAdapter(Query, con);
                da.SelectCommand.Parameters.AddWithValue("@RAID", _id);
                da.Fill(ds,"Receipy");

                Query = "Select SUM(IssueQty) from TBLStockIssueRestaurant where RAID=@RAID";

                da = new OleDbDataAdapter(Query, con);
                da.SelectCommand.Parameters.AddWithValue("@RAID", _id);
                da.Fill(ds,"Issue");

                Query = "Select SUM(WastageQty) from TBLWastageRestaurant where RAID=@RAID";

                da = new OleDbDataAdapter(Query, con);
                da.SelectCommand.Parameters.AddWithValue("@RAID", _id);
                // The three queries run in order, and an exception stops the rest. A failure in an
                // earlier query leaves the later tables absent, so looking up "Wastage" by name
                // can find nothing.
                da.Fill(ds,"Wastage");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion


        #region InsertStockIssueRestaurant
        /// <summary>
        /// Records that employee _empid was issued _Qty of item _id on _date. Unlike the purchase
        /// insert, it does not read back the new key.
        /// </summary>
        public bool InsertStockIssueRestaurant(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLStockIssueRestaurant" +
                    "(EID,RAID,IssueQty,IssueDate)" +
                    "values(@EID,@RAID,@IssueQty,@IssueDate)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@RAID", _id);
                cmd.Parameters.AddWithValue("@IssueQty", _Qty);
                cmd.Parameters.AddWithValue("@IssueDate", _date);


                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region UpdateStockIssueRestaurant
        /// <summary>
        /// Rewrites the issue row whose SRID equals _BARID; _id is the item (RAID), as in the insert.
        /// It returns true even when no row matched.
        /// </summary>
        public bool UpdateStockIssueRestaurant(out string err)
        {

            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLStockIssueRestaurant" +
                    " set EID=@EID,RAID=@RAID,IssueQty=@IssueQty,IssueDate=@IssueDate where SRID=@SRID ";
                cmd.Connection = con;
                 
                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@RAID", _id);
                cmd.Parameters.AddWithValue("@IssueQty", _Qty);
                cmd.Parameters.AddWithValue("@IssueDate", _date);
                // SRID comes from _BARID here but from _id in DeleteStockIssueRestaurant, so a
                // caller must set a different field for each.
                cmd.Parameters.AddWithValue("@SRID", _BARID);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region DeleteStockIssueRestaurant
        /// <summary>
        /// Deletes the issue row whose SRID equals _id. It returns true even when nothing matched.
        /// </summary>
        public bool DeleteStockIssueRestaurant(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLStockIssueRestaurant where SRID=@SRID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@SRID", _id);

                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region selectStockIssueRestaurant
        /// <summary>
        /// Lists every issue with its item and employee names, with no filter or ordering. The
        /// inner joins drop issues whose item or employee row is missing.
        /// </summary>
        public DataSet selectStockIssueRestaurant(out string err)
        {
            ds = new DataSet();
            try
            {
                string Query = "Select s.SRID,b.FullItemName,e.FullName,s.IssueQty,s.IssueDate from TBLStockIssueRestaurant as s,TBLResAddItem as b,TBLEMployee as e where e.EID=s.EID and b.RAID=s.RAID ";
                da = new OleDbDataAdapter(Query, con);
                // As with the other selects, Fill opens and closes con itself.
                da.Fill(ds);

            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion


        #region InsertWastageRestaurant
        /// <summary>
        /// Records wastage of _Qty of item _id by employee _empid on _date in the restaurant
        /// wastage table, which selectKitchenAvldetail sums.
        /// </summary>
        public bool InsertWastageRestaurant(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLWastageRestaurant" +
                    "(EID,RAID,WastageQty,WastageDate)" +
                    "values(@EID,@RAID,@WastageQty,@WastageDate)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@RAID", _id);
                cmd.Parameters.AddWithValue("@WastageQty", _Qty);
                cmd.Parameters.AddWithValue("@WastageDate", _date);


                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region UpdateWastageRestaurant
        /// <summary>
        /// Rewrites the restaurant wastage row whose WRID equals _BARID. DeleteWastageRestaurant
        /// keys on the same field.
        /// </summary>
        public bool UpdateWastageRestaurant(out string err)
        {

            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLWastageRestaurant" +
                    " set EID=@EID,RAID=@RAID,WastageQty=@WastageQty,WastageDate=@WastageDate where WRID=@WRID";
                cmd.Connection = con;
               
                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@RAID", _id);
                cmd.Parameters.AddWithValue("@WastageQty", _Qty);
                cmd.Parameters.AddWithValue("@WastageDate", _date);
                cmd.Parameters.AddWithValue("@WRID", _BARID);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region DeleteWastageRestaurant
        /// <summary>
        /// Deletes the restaurant wastage row whose WRID equals _BARID.
        /// </summary>
        public bool DeleteWastageRestaurant(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLWastageRestaurant where WRID=@WRID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@WRID", _BARID);

                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region selectWastageRestaurant
        /// <summary>
        /// Lists every restaurant wastage row with its item and employee names. Rows whose item or
        /// employee is missing are dropped by the inner joins.
        /// </summary>
        public DataSet selectWastageRestaurant(out string err)
        {
            ds = new DataSet();
            try
            {
                string Query = "Select s.WRID,b.FullItemName,e.FullName,s.WastageQty,s.WastageDate from TBLWastageRestaurant as s,TBLResAddItem as b,TBLEMployee as e where e.EID=s.EID and b.RAID=s.RAID ";
                da = new OleDbDataAdapter(Query, con);
                da.Fill(ds);

            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion


        #region InsertWastageBar
        /// <summary>
        /// Records bar wastage. _id is the bar item (BAID) and _BARID is the unit (BUID), so here
        /// _BARID is not a row key as it is in the restaurant wastage methods.
        /// </summary>
        public bool InsertWastageBar(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLWastageBar " +
                    "(EID,BAID,WastageQty,WastageDate,BUID)" +
                    "values(@EID,@BAID,@WastageQty,@WastageDate,@BUID)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@BAID", _id);
                cmd.Parameters.AddWithValue("@WastageQty", _Qty);
                cmd.Parameters.AddWithValue("@WastageDate", _date);
                cmd.Parameters.AddWithValue("@BUID", _BARID);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region UpdateWastageBar
        /// <summary>
        /// Rewrites the bar wastage row whose WBID equals _RID, again with _BARID as the unit. Bar
        /// wastage rows are keyed on _RID in both this update and the delete below.
        /// </summary>
        public bool UpdateWastageBar(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLWastageBar" +
                    " set EID=@EID,BAID=@BAID,WastageQty=@WastageQty,WastageDate=@WastageDate,BUID=@BUID where WBID=@WBID";
                cmd.Connection = con;

                cmd.Parameters.AddWithValue("@EID", _empid);
                cmd.Parameters.AddWithValue("@BAID", _id);
                cmd.Parameters.AddWithValue("@WastageQty", _Qty);
                cmd.Parameters.AddWithValue("@WastageDate", _date);
                cmd.Parameters.AddWithValue("@BUID", _BARID);
                // The key is added last, after the five SET values, to match its position in the
                // WHERE clause.
                cmd.Parameters.AddWithValue("@WBID", _RID);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region DeleteWastageBar
        /// <summary>
        /// Deletes the bar wastage row whose WBID equals _RID.
        /// </summary>
        public bool DeleteWastageBar(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLWastageBar where WBID=@WBID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@WBID", _RID);

                cmd.ExecuteNonQuery();
                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region selectWastagBar
        /// <summary>
        /// Lists every bar wastage row with its item, employee and unit names. A row is dropped
        /// when any one of those three lookups finds no match.
        /// </summary>
        public DataSet selectWastagBar(out string err)
        {
            ds = new DataSet();
            try
            {
                string Query = "Select s.WBID,b.FullItemName,e.FullName,s.WastageQty,s.WastageDate,u.BarItemUnit from TBLWastageBar as s,TBLBarAddItem as b,TBLEMployee as e,TBLBarItemUnit as u where e.EID=s.EID and b.BAID=s.BAID and s.BUID=u.BUID ";
                da = new OleDbDataAdapter(Query, con);
                da.Fill(ds);

            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion


        #region InsertMenuResCategory
        /// <summary>
        /// Adds a restaurant menu category named _category.
        /// </summary>
        public bool InsertMenuResCategory(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLResMenuCategory" +
                    "(ResMenuCategory)" +
                    "values(@ResMenuCategory)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@ResMenuCategory", _category);
              

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region UpdateResMenuCategory
        /// <summary>
        /// Renames the menu category whose MRID equals _id to _category.
        /// </summary>
        public bool UpdateResMenuCategory(out string err)
        {

            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLResMenuCategory" +
                    " set ResMenuCategory=@ResMenuCategory where MRID=@MRID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@ResMenuCategory", _category);
                cmd.Parameters.AddWithValue("@MRID", _id);
                

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region DeleteResMenuCategory
        /// <summary>
        /// Deletes the menu category whose MRID equals _id. It returns true even when no row
        /// matched.
        /// </summary>
        public bool DeleteResMenuCategory(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLResMenuCategory where MRID=@MRID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@MRID", _id);

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region selectResMenuCategory
        /// <summary>
        /// Returns every menu category, or null on failure.
        /// </summary>
        public DataSet selectResMenuCategory(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLResMenuCategory ", con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            err = error;
            return ds;
        }
        #endregion


        #region InsertResMenuAddItem
        /// <summary>
        /// Adds a menu item under category _RID. The item code comes from _empid, the full and
        /// short names from _FullItemName and _itemname, and the price from _rate.
        /// </summary>
        public bool InsertResMenuAddItem(out string err)
        {
            bool isDone = false;

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLResMenuAddItem" +
                    "(MRID,MenuItemcode,FullMenuItemName,MenuItemName,PerRate)" +
                    "values(@MRID,@MenuItemcode,@FullMenuItemName,@MenuItemName,@PerRate)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@MRID", _RID);
                cmd.Parameters.AddWithValue("@MenuItemcode", _empid);
                cmd.Parameters.AddWithValue("@FullMenuItemName", _FullItemName);
                cmd.Parameters.AddWithValue("@MenuItemName", _itemname);
                cmd.Parameters.AddWithValue("@PerRate", _rate);
               
                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion


        #region UpdateResMenuAddItem
        /// <summary>
        /// Rewrites every column of the menu item whose MRDID equals _id, including its category,
        /// which comes from _RID.
        /// </summary>
        public bool UpdateResMenuAddItem(out string err)
        {

            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLResMenuAddItem" +
                    " set MRID=@MRID,MenuItemcode=@MenuItemcode,FullMenuItemName=@FullMenuItemName,MenuItemName=@MenuItemName,PerRate=@PerRate where MRDID=@MRDID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@MRID", _RID);
                cmd.Parameters.AddWithValue("@MenuItemcode", _empid);
                cmd.Parameters.AddWithValue("@FullMenuItemName", _FullItemName);
                cmd.Parameters.AddWithValue("@MenuItemName", _itemname);
                cmd.Parameters.AddWithValue("@PerRate", _rate);
                // The key is added after the five SET values so that positional binding matches it
                // to the WHERE placeholder.
                cmd.Parameters.AddWithValue("@MRDID", _id);
                

                cmd.ExecuteNonQuery();
                cmd.CommandText = "SELECT @@Identity";

                identifer = null;
                isDone = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return isDone;
        }
        #endregion

    }
}
