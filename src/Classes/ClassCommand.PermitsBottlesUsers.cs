/*
 * Data access for recipes, company details, permit holders and their bottle limits, opened bottles
 * sold by the millilitre and their prices, open bottle sales, user accounts with form permissions,
 * and moving orders between tables. Every method reads its inputs from fields of the shared
 * ClassCommand object, which callers must set first. Each reports through an out error string
 * copied from the shared error field, plus either a bool or the shared ds field. Write methods
 * open con when it is closed and close it in finally, while select methods leave opening to the
 * adapter's Fill. OleDb parameters bind by position, not by name, so the order of AddWithValue
 * calls must follow the order of the placeholders in the SQL.
 */
using System;
using System.Linq;
using BARANDRESTORENT_WPF_.Classes;
using System.Data;
using System.Data.OleDb;
using System.Windows;
namespace BARANDRESTORENT_WPF_.Classes
{
    partial class ClassCommand
    {
        /// <summary>
        /// Static, so shared by every ClassCommand instance; the methods in this file only ever set
        /// it to null.
        /// </summary>
        private static string identifer = null;

        /// <summary>
        /// Deletes the recipe whose RecipyID equals _id. It returns true whenever the statement ran
        /// without an exception, even if no row matched.
        /// </summary>
        public bool DeleteAddRecipy(out string err)
        {
            bool isDone = false;
            try
            {
                // Opened only when closed, since opening an OleDbConnection that is already open
                // throws. The finally block closes it on both success and failure.
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLAddRecipy where RecipyID=@RecipyID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@RecipyID", _id);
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
        /// <summary>
        /// Lists recipes joined to their unit and their item. The joins are written as WHERE
        /// conditions, so a recipe whose ID or RAID has no matching row is left out.
        /// </summary>
        public DataSet selectAddRecipy(out string err)
        {
            // Assigning the shared ds field means the object no longer holds the DataSet from a
            // previous select once this runs.
            ds = new DataSet();

            try
            {
                string sql = "Select r.RecipyID,a.FullItemName,r.PaidDate,r.ID,r.RAID,r.Qty,u.ItemUnit from TBLAddRecipy as r,TBLUnit as u,TBLResAddItem as a where r.ID=u.ID and r.RAID=a.RAID";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                // Only the message is kept. The DataSet is still returned, possibly without
                // tables.
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Rewrites every row of TBLCompanydetail, since the UPDATE has no WHERE clause.
        /// _Department is saved into Decleration, _location into Formno and Bytearray into
        /// picImage. Returns true whenever the statement ran without an exception.
        /// </summary>
        public bool UpdateCompanydetail(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLCompanydetail set Registrationno=@Registrationno,Companyname=@Companyname,Mobileno=@Mobileno,Address=@Address,phoneno=@phoneno,Emailid=@Emailid,Decleration=@Decleration,Licenceno=@Licenceno,Formno=@Formno,picImage=@picImage";
                cmd.Connection = con;
                // These ten values must stay in the same order as the SET list above, because
                // binding is positional.
                cmd.Parameters.AddWithValue("@Registrationno", _regno);
                cmd.Parameters.AddWithValue("@Companyname", _companyname);
                cmd.Parameters.AddWithValue("@Mobileno", _mobileno);
                cmd.Parameters.AddWithValue("@Address", _address);
                cmd.Parameters.AddWithValue("@phoneno", _phoneno);
                cmd.Parameters.AddWithValue("@Emailid", _emailid);
                cmd.Parameters.AddWithValue("@Decleration", _Department);
                cmd.Parameters.AddWithValue("@Licenceno", _licenceno);
                cmd.Parameters.AddWithValue("@Formno", _location);
                cmd.Parameters.AddWithValue("@picImage", Bytearray);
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
        /// <summary>
        /// Returns all company rows in one unnamed table. On failure the DataSet comes back empty
        /// and err carries the message.
        /// </summary>
        public DataSet selectCompanydetail(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select * from TBLCompanydetail";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Inserts a permit holder from _fname, _billno, _date and _branch and passes its new key
        /// out through id. id stays 0 when anything fails.
        /// </summary>
        public bool InsertPermitHolder(out string err,out int id)
        {
            int newId = 0;
            bool isDone = false;
            try
            {

                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLPermitHolder (NameHolder,Permitno,AddDate,kindof)values(@NameHolder,@Permitno,@AddDate,@kindof)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@NameHolder", _fname);
                cmd.Parameters.AddWithValue("@Permitno", _billno);
                cmd.Parameters.AddWithValue("@AddDate", _date);
                cmd.Parameters.AddWithValue("@kindof", _branch);
                cmd.ExecuteNonQuery();
                // @@Identity is read on the same connection straight after the insert, before
                // finally closes it, so it returns the key that this insert produced.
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
            id = newId;
            err = error;
            return isDone;
        }
        /// <summary>
        /// Adds one limit row: HID from _id, BUID from _RID and Limit from _Qty. Returns true when
        /// the insert ran without an exception.
        /// </summary>
        public bool InsertPermitLimitdetail(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLPermitLimitDetail (HID,BUID,Limit)values(@HID,@BUID,@Limit)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@HID",_id );
                cmd.Parameters.AddWithValue("@BUID",_RID);
                cmd.Parameters.AddWithValue("@Limit", _Qty);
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
        /// <summary>
        /// Returns every permit holder row in one unnamed table.
        /// </summary>
        public DataSet selectPermitHolderdetail(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select * from TBLPermitHolder";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Fetches holder _id's limit for each size into its own table, named by size label, with
        /// BUID 1 to 8 in the same order as the stock queries. A table has no rows when no limit
        /// was saved for that size, and more than one row when duplicates exist.
        /// </summary>
        public DataSet selectPermitHolderLimit(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=1";
                da = new OleDbDataAdapter(sql, con);
                // Each new adapter needs the parameter added again, because parameters belong to
                // that adapter's own SelectCommand.
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "1000ml");
                sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=2";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "750ml");
                sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=3";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "375ml");
                sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=4";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "180ml");
                sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=5";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "90ml");
                sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=6";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "60ml");
                sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=7";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "650ml");
                sql = "Select Limit from TBLPermitLimitDetail where HID=@HID and BUID=8";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@HID", _id);
                da.Fill(ds, "325ml");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Sums the quantities sold per size across all sales, with no item or date filter, into
        /// tables named by size label. Each table holds one row, which is DBNull when that size was
        /// never sold.
        /// </summary>
        public DataSet selectPermitSale(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID  and d.BUID=1 " ;
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "1000ml");
                sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and d.BUID=2 ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "750ml");
                sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID  and d.BUID=3 ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "375ml");
                sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and d.BUID=4 ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "180ml");
                sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and d.BUID=5 ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "90ml");
                sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and  d.BUID=6 ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "60ml");
                sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and d.BUID=7 ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "650ml");
                sql = "Select SUM(d.QTY) from TBLBookTable as s,TBLBookTableDetail as d where s.BookID=d.BookID and d.BUID=8 ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds, "325ml");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Saves one dated row for holder _id on _Paiddate, with a bottle count per size taken from
        /// the fields _1000ml through _325ml.
        /// </summary>
        public bool InsertPermitholderdatewise(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLPermitdatewisesavelist (HID,HolderDate,A1000ml,A750ml,A375ml,A180ml,A90ml,A60ml,A650ml,A325ml)values(@HID,@HolderDate,@1000ml,@750ml,@375ml,@180ml,@90ml,@60ml,@650ml,@325ml)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@HID", _id);
                cmd.Parameters.AddWithValue("@HolderDate", _Paiddate);
                // Names such as @1000ml have no effect on binding. The values fill placeholders by
                // position, so they must follow the column order of the INSERT.
                cmd.Parameters.AddWithValue("@1000ml", _1000ml);
                cmd.Parameters.AddWithValue("@750ml", _750ml);
                cmd.Parameters.AddWithValue("@375ml", _375ml);
                cmd.Parameters.AddWithValue("@180ml", _180ml);
                cmd.Parameters.AddWithValue("@90ml", _90ml);
                cmd.Parameters.AddWithValue("@60ml", _60ml);
                cmd.Parameters.AddWithValue("@650ml", _650ml);
                cmd.Parameters.AddWithValue("@325ml", _325ml);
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
        /// <summary>
        /// Joins the saved daily rows to their holder and orders them by holder name and then date,
        /// giving each holder's rows as one contiguous run.
        /// </summary>
        public DataSet selectPermitholderdatewise(out string err)
        {
            ds = new DataSet();

            try
            {
                // The saved bottles per holder from _date through the whole day of Paiddate.
                string sql = "Select h.NameHolder,h.Permitno,h.kindof,p.HID,p.HolderDate,p.A1000ml,p.A750ml,p.A375ml,p.A180ml,p.A90ml,p.A60ml,p.A650ml,p.A325ml from TBLPermitdatewisesavelist as p,TBLPermitHolder as h where p.HID=h.HID and p.HolderDate>=@FromDate and p.HolderDate<@ToDate order by h.NameHolder,p.HolderDate";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@FromDate", _date);
                // Example: a To day at midnight becomes the next midnight with a strict less-than,
                // so an entry stamped late on the To day is still included.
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
        /// <summary>
        /// Returns all forms from TBLProjectform. Unlike the earlier selects, it sets the ds field
        /// to null on failure, so callers must check for null.
        /// </summary>
        public DataSet selectProjectform(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLProjectform ", con);
                da.Fill(ds);


            }
            catch (Exception ce)
            {
                error = ce.Message;
                ds = null;

            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Records a count of opened bottles: BAID from _DID, BUID from _BARID, quantity from _Qty
        /// and date from _date.
        /// </summary>
        public bool InsertAddopenbottle(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLAddopenbottle (BAID,BUID,QTY,AddDate)values(@BAID,@BUID,@QTY,@AddDate)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", _DID);
                cmd.Parameters.AddWithValue("@BUID", _BARID);
                cmd.Parameters.AddWithValue("@QTY",_Qty);
                cmd.Parameters.AddWithValue("@AddDate", _date);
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
        /// <summary>
        /// Lists every open-bottle row with its item name and unit label. Rows without a matching
        /// item or unit are dropped by the joins.
        /// </summary>
        public DataSet selectAddopenbottle(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select s.BAID,s.BUID,b.FullItemName,s.Qty,s.AddDate,u.BarItemUnit from TBLAddopenbottle as s,TBLBarAddItem as b,TBLBarItemUnit as u where s.BUID=u.BUID and b.BAID=s.BAID " ;
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Totals opened bottles for one item and size into a column named QTY. BAID is compared
        /// with _BARID and BUID with _DID, and the single result row holds DBNull when nothing
        /// matches.
        /// </summary>
        public DataSet selectAddopenbottleidwisesum(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select sum(s.Qty) as QTY from TBLAddopenbottle as s,TBLBarAddItem as b,TBLBarItemUnit as u where s.BUID=u.BUID and b.BAID=s.BAID and s.BAID=@BAID and s.BUID=@BUID ";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@BAID", _BARID);
                da.SelectCommand.Parameters.AddWithValue("@BUID", _DID);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Open-bottle rows for the single item _id, across all sizes and dates.
        /// </summary>
        public DataSet selectAddopenbottlebaid(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select s.BAID,s.BUID,b.FullItemName,s.Qty,s.AddDate,u.BarItemUnit from TBLAddopenbottle as s,TBLBarAddItem as b,TBLBarItemUnit as u where s.BUID=u.BUID and b.BAID=s.BAID and s.BAID=@BAID ";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@BAID", _id);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Adds an open-millilitre record, with Salestatus written as the literal false.
        /// UpdateAddopenbottleml is the method here that sets that flag to True.
        /// </summary>
        public bool InsertAddopenbottleml(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLBarsaleopenml (BAID,BUID,ML,AddDate,Salestatus)values(@BAID,@BUID,@ML,@AddDate,false)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", _DID);
                cmd.Parameters.AddWithValue("@BUID", _BARID);
                cmd.Parameters.AddWithValue("@ML", _ML);
                cmd.Parameters.AddWithValue("@AddDate", _date);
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
        /// <summary>
        /// Marks every TBLBarsaleopenml row of the given size and item as sold, not just the latest
        /// one. BUID is compared with _DID and BAID with _BARID.
        /// </summary>
        public bool UpdateAddopenbottleml(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLBarsaleopenml set Salestatus=True where BUID=@BUID and BAID=@BAID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BUID", _DID);
                cmd.Parameters.AddWithValue("@BAID", _BARID);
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
        /// <summary>
        /// Lists every open-millilitre row with its item name and unit label. Sold and unsold rows
        /// are both included, since Salestatus is not filtered.
        /// </summary>
        public DataSet selectAddopenbottleml(out string err)
        {
            ds = new DataSet();

            try
            {
                string sql = "Select s.BAID,s.BUID,b.FullItemName,s.ML,s.AddDate,u.BarItemUnit from TBLBarsaleopenml as s,TBLBarAddItem as b,TBLBarItemUnit as u where s.BUID=u.BUID and b.BAID=s.BAID ";
                da = new OleDbDataAdapter(sql, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Totals millilitres for item _BARID and size _DID into a column named ML. Rows already
        /// marked sold are counted too, because Salestatus is not tested.
        /// </summary>
        public DataSet selectAddopenbottleidwisemlsum(out string err)
        {
            ds = new DataSet();

            try
            {
                string  sql= "Select sum(s.ML) as ML from TBLBarsaleopenml as s,TBLBarAddItem as b,TBLBarItemUnit as u where s.BUID=u.BUID and b.BAID=s.BAID and s.BAID=@BAID and s.BUID=@BUID ";
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@BAID", _BARID);
                da.SelectCommand.Parameters.AddWithValue("@BUID", _DID);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }


        /// <summary>
        /// Stores a price for a millilitre measure of item _id, with ML from _ML and MLPrice from
        /// _rate.
        /// </summary>
        public bool InsertopenbtlmlPrice(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLopenbtlmlPrice(BAID,ML,MLPrice)values(@BAID,@ML,@MLPrice)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", _id);
                cmd.Parameters.AddWithValue("@ML", _ML);
                cmd.Parameters.AddWithValue("@MLPrice",_rate);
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
        /// <summary>
        /// Rewrites the price row identified by _OID, setting BAID from _id, BUID from _RID, ML
        /// from _ML and MLPrice from _rate.
        /// </summary>
        public bool UpdateopenbtlmlPrice(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLopenbtlmlPrice set BAID=@BAID,BUID=@BUID,ML=@ML,MLPrice=@MLPrice where OID=@OID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", _id);
                cmd.Parameters.AddWithValue("@BUID", _RID);
                cmd.Parameters.AddWithValue("@ML", _ML);
                cmd.Parameters.AddWithValue("@MLPrice", _rate);
                cmd.Parameters.AddWithValue("@OID", _OID);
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
        /// <summary>
        /// The OID to delete is read from _id, whereas UpdateopenbtlmlPrice reads its key from
        /// _OID.
        /// </summary>
        public bool DeleteopenbtlmlPrice(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLopenbtlmlPrice where OID=@OID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@OID", _id);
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
        /// <summary>
        /// Lists price rows with item names. A price whose BAID has no item row is omitted, and ds
        /// becomes null on failure.
        /// </summary>
        public DataSet selectopenbtlmlPrice(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select p.OID,p.BAID,b.FullItemName,p.ML,p.MLPrice from TBLopenbtlmlPrice as p,TBLBarAddItem as b where p.BAID=b.BAID ", con);
                da.Fill(ds);
            }
            catch (Exception ce)
            {
                error = ce.Message;
                ds = null;

            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Looks up the price of item _BARID at measure _ML. It yields an empty table when no price
        /// exists and null on failure.
        /// </summary>
        public DataSet selectopenbtlmlPriceid(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select p.BAID,b.FullItemName,p.ML,p.MLPrice from TBLopenbtlmlPrice as p,TBLBarAddItem as b where p.BAID=b.BAID and p.BAID=@BAID  and p.ML=@ML ", con);
                da.SelectCommand.Parameters.AddWithValue("@BAID", _BARID);
                da.SelectCommand.Parameters.AddWithValue("@ML", _ML);
                da.Fill(ds);


            }
            catch (Exception ce)
            {
                error = ce.Message;
                ds = null;

            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Records a sale of opened bottles: BAID from _id, BUID from _BARID, QTY from _Qty and
        /// Paiddate from _date.
        /// </summary>
        public bool InsertopenbottleSale(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Insert Into TBLOpenBottleSale (BAID,BUID,QTY,Paiddate)values(@BAID,@BUID,@QTY,@Paiddate)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", _id);
                cmd.Parameters.AddWithValue("@BUID", _BARID);
                cmd.Parameters.AddWithValue("@QTY", _Qty);
                // Binding is by position, so this fourth value fills the Paiddate placeholder
                // whatever name it is given.
                cmd.Parameters.AddWithValue("@AddDate", _date);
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
        /// <summary>
        /// Creates a login and its form permissions inside one transaction, so the account row and
        /// its permission rows are kept together or not at all. When the user name already exists,
        /// status returns "already", nothing is written, and the method still returns true.
        /// </summary>
        public bool CreateUser(out string err,out string status,string _cformids)
        {
            string str=null;
            bool isDone = false;
            try
            {
                Trans = null;
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Every command below must carry Trans, because OleDb refuses to run a command on
                // a connection with a pending local transaction unless the command is enlisted in
                // it.
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                cmd.Connection = con;
                cmd.CommandText = "select * from TBLUSERLOG where USERNAME1=@USERNAME1";
                cmd.Parameters.AddWithValue("@USERNAME1", _Username ?? "");
                // ExecuteScalar returns the first column of the first matching row, or null when
                // no row matches. Convert.ToBoolean turns null into false, which leads to the
                // insert path.
                if (Convert.ToBoolean(cmd.ExecuteScalar()) == false)
                {
                    // Added while the user-name value is still in the collection. By position,
                    // that earlier value fills USERNAME1 and this one fills PASSWORD1.
                    cmd.Parameters.AddWithValue("@PASSWORD1", _password ?? "");
                    cmd.CommandText = "INSERT INTO TBLUSERLOG (USERNAME1,PASSWORD1)values(@USERNAME1,@PASSWORD1)";
                    cmd.ExecuteNonQuery();
                    // Cleared so that the identity query and each permission insert start with an
                    // empty parameter list.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT @@Identity";
                    // The identity query runs twice here; the second run supplies the value stored
                    // in UserID.
                    if (cmd.ExecuteScalar() != null)
                        UserID = Convert.ToInt32(cmd.ExecuteScalar());
                    if (_cformids != null)
                    {
                        // Each comma-separated form id becomes one TBLUSERMANEMENT row, so "2,5,9"
                        // inserts three rows. An empty string still yields one element, the empty
                        // string itself.
                        string[] ids = _cformids.Split(",".ToCharArray());
                        for (int i = 0; i <= ids.Length - 1; i++)

                        {
                            cmd.Parameters.Clear();
                            cmd.CommandText = "INSERT INTO TBLUSERMANEMENT (USERID,FORMID) VALUES(@USERID,@FORMID)";
                            cmd.Parameters.AddWithValue("@USERID", UserID);
                            cmd.Parameters.AddWithValue("@FORMID", ids[i]);
                            cmd.ExecuteNonQuery();
                        }
                        // Committed only after all permission rows succeed. A failure in the loop
                        // reaches the catch block, which rolls the whole user back.
                        Trans.Commit();
                        isDone = true;

                    }
                    else
                    {
                      
                        // Without form ids, the new user row is undone and the method returns
                        // false without setting any error text.
                        Trans.Rollback();
                    }
                }
                else
                {
                    str = "already";
                  
                    // Committing here only ends the transaction, since the lookup changed nothing.
                    Trans.Commit();
                    isDone = true;

                }
            }

            catch (Exception ex)
            {
                // Trans is reset to null at the start, so this rolls back only a transaction begun
                // by this call.
                if (Trans != null)
                    Trans.Rollback();
                error = ex.Message;

            }
            finally
            {
                con.Close();
            }
            status = str;
            err = error;
            return isDone;
        }
        /// <summary>
        /// Runs the same query as selectProjectform: all forms, with null on failure.
        /// </summary>
        public DataSet selectProjectForm(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLProjectform ", con);
                da.Fill(ds);


            }
            catch (Exception ce)
            {
                error = ce.Message;
                ds = null;

            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Returns the forms granted to user _UserID together with that account's Admin and User
        /// columns. A user with no permission rows gives an empty table.
        /// </summary>
        public DataSet selectProjectFormid(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select u.USERID,u.FORMID,p.Formname,l.Admin,l.User from TBLUSERMANEMENT as u,TBLUSERLOG as l,TBLProjectform as p where u.USERID=l.USERID and u.FORMID=p.FORMID and u.USERID=@USERID ", con);
                da.SelectCommand.Parameters.AddWithValue("@USERID", _UserID);
                da.Fill(ds);


            }
            catch (Exception ce)
            {
                error = ce.Message;
                ds = null;

            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns every user account, or null on failure.
        /// </summary>
        public DataSet selectcreateduser(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLUSERLOG  ", con);
                da.Fill(ds);


            }
            catch (Exception ce)
            {
                error = ce.Message;
                ds = null;

            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Returns the rows whose user name and password both equal the given values, with null
        /// treated as an empty string. An empty table means no match.
        /// </summary>
        public DataSet selectcreateduserid(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLUSERLOG where USERNAME1=@USERNAME1 and PASSWORD1=@PASSWORD1 ", con);
                da.SelectCommand.Parameters.AddWithValue("@USERNAME1", _Username ?? "");
                da.SelectCommand.Parameters.AddWithValue("@PASSWORD1", _password ?? "");
                da.Fill(ds);


            }
            catch (Exception ce)
            {
                error = ce.Message;
                ds = null;

            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Moves orders by rewriting EID and TID on every TBLOrderTable row that has the old pair
        /// (_BARID, _vendorid), replacing them with OID and id. A row that matches only one of the
        /// old values is left unchanged.
        /// </summary>
        public bool Shifttable(out string err)
        {
            bool isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Update TBLOrderTable set EID=@EID,TID=@TID where EID=@OldEID and TID=@OldTID";
                cmd.Connection = con;
                // The two new values come first and the two old ones last, matching the
                // placeholders in SET and then WHERE under positional binding.
                cmd.Parameters.AddWithValue("@EID", OID);
                cmd.Parameters.AddWithValue("@TID", id);
                cmd.Parameters.AddWithValue("@OldEID", _BARID);
                cmd.Parameters.AddWithValue("@OldTID", _vendorid);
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
     }
}
