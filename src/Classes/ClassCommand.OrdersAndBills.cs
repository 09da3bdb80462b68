/*
 * Reads and writes restaurant and bar records through OleDb: menu items, bar prices, table
 * allotments, open table orders and their lines, cancelled bills, saved bills and their lines,
 * later payments and recipe rows. Every method takes its inputs from instance members such as _id,
 * _RID and _OID, which the caller sets beforehand. What each member means changes from method to
 * method. Write methods open the shared connection only if it is closed, run their commands, close
 * it in finally and return a bool, with the message in err. Read methods fill a DataSet through an
 * adapter. InsertOrderTable and InsertBookTable hand back the new header key through id1, and the
 * line inserts read their header key from _DID, so the caller carries that key from one call to
 * the next.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace BARANDRESTORENT_WPF_.Classes
{
    internal partial class ClassCommand
    {
        #region Delete From Resmenu Items

        /// <summary>
        /// Deletes the menu item row whose MRDID equals _id. A key that matches no row raises no
        /// exception, so the method still returns true. err is copied from the shared error field,
        /// which is written only in the catch, so the returned bool is what tells success from
        /// failure.
        /// </summary>
        public bool DeleteResMenuAddItem(out string err)
        {
            Boolean isDone = false;
            try
            {
                // Without this check, Open would throw whenever an earlier call had left the
                // connection open. The finally block closes it again, so the next call normally
                // finds it closed.
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLResMenuAddItem where MRDID=@MRDID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@MRDID", this._id);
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


        #region To Select Items

        /// <summary>
        /// Loads every menu item together with its category name. The comma join on a.MRID=c.MRID
        /// is an inner join, so items whose MRID has no category row are left out. Fill opens and
        /// closes a closed connection by itself, which is why no Open or Close appears here. On
        /// failure the method returns null.
        /// </summary>
        public DataSet selectResMenuAddItem(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter(@"Select a.MRDID,a.FullMenuItemName,a.MenuItemcode,a.MRID,a.MenuItemName,a.PerRate,c.ResMenuCategory from TBLResMenuAddItem as a,TBLResMenuCategory as c where a.MRID=c.MRID ", con);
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
        #region To Select Items

        /// <summary>
        /// Uses the same join as selectResMenuAddItem, narrowed to one category because _id is
        /// matched against MRID. For example, _id=3 returns every item whose MRID is 3, each with
        /// that category's name.
        /// </summary>
        public DataSet selectResMenuAddItemid(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select a.MRDID,a.FullMenuItemName,a.MenuItemcode,a.MRID,a.MenuItemName,a.PerRate,c.ResMenuCategory from TBLResMenuAddItem as a,TBLResMenuCategory as c where a.MRID=c.MRID and a.MRID=@MRID ", con);
                da.SelectCommand.Parameters.AddWithValue("@MRID", this._id);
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
        #region To Select Items real

        /// <summary>
        /// Uses the same join again, but here _id is matched against the item key MRDID, so the
        /// result holds only the rows of that one item.
        /// </summary>
        public DataSet selectResMenuAddItemidreal(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select a.MRDID,a.FullMenuItemName,a.MenuItemcode,a.MRID,a.MenuItemName,a.PerRate,c.ResMenuCategory from TBLResMenuAddItem as a,TBLResMenuCategory as c where a.MRID=c.MRID and a.MRDID=@MRDID ", con);
                da.SelectCommand.Parameters.AddWithValue("@MRDID", this._id);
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
       


        #region For Insert

        /// <summary>
        /// Adds the price of an item in a unit: BAID comes from _id, BUID from _RID and BarPrice
        /// from _rate. The values are added in the column order of the insert because OleDb matches
        /// parameters by position.
        /// </summary>
        public bool InsertBarPrice(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLBarPrice(BAID,BUID,BarPrice)values(@BAID,@BUID,@BarPrice)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", this._id);
                cmd.Parameters.AddWithValue("@BUID", this._RID);
                cmd.Parameters.AddWithValue("@BarPrice", this._rate);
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

        #region For Update

        /// <summary>
        /// Rewrites the price row whose PID equals _OID.
        /// </summary>
        public bool UpdateBarPrice(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                // OleDb binds parameters by position, not by name. The order of the AddWithValue
                // calls below must match the order of the placeholders: BAID, BUID, BarPrice, PID.
                cmd.CommandText = @"Update TBLBarPrice set BAID=@BAID,BUID=@BUID,BarPrice=@BarPrice where PID=@PID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", this._id);
                cmd.Parameters.AddWithValue("@BUID", this._RID);
                cmd.Parameters.AddWithValue("@BarPrice", this._rate);
                cmd.Parameters.AddWithValue("@PID", this._OID);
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
        #region For Delete

        /// <summary>
        /// Deletes one price row, taking the PID key from _id. UpdateBarPrice reads PID from _OID
        /// instead, so callers must fill a different member for each of the two methods.
        /// </summary>
        public bool DeleteBarPrice(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLBarPrice where PID=@PID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@PID", this._id);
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
        #region To Select Items

        /// <summary>
        /// Lists every price with the item's full name and the unit name. The three-way comma join
        /// keeps only prices whose BAID and BUID both resolve to rows. The method returns null if
        /// the query fails.
        /// </summary>
        public DataSet selectBarPrice(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter("Select p.PID,p.BAID,b.FullItemName,p.BarPrice,u.BarItemUnit from TBLBarPrice as p,TBLBarAddItem as b,TBLBarItemUnit as u where p.BAID=b.BAID and p.BUID=u.BUID ", con);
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
        #region To Select Items

        /// <summary>
        /// Looks up the price of one item and unit pair, with _id as BAID and _RID as BUID, the
        /// same members InsertBarPrice writes. An empty result table means no price row exists for
        /// that pair. BAID is added before BUID because that is the order of the two placeholders
        /// in the where clause.
        /// </summary>
        public DataSet selectBarPriceid(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter(@"Select p.BAID,b.FullItemName,p.BarPrice,u.BarItemUnit from TBLBarPrice as p,TBLBarAddItem as b,TBLBarItemUnit as u where u.BUID=p.BUID and p.BAID=b.BAID and p.BAID=@BAID and p.BUID=@BUID ", con);
                da.SelectCommand.Parameters.AddWithValue("@BAID", this._id);
                da.SelectCommand.Parameters.AddWithValue("@BUID", this._RID);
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

       

        #region For Insert

        /// <summary>
        /// Records that employee _id serves table _RID. Nothing here checks for an earlier
        /// allotment of the same table, so two calls add two rows. selectTableAllotmentid returns
        /// whatever allotment rows a table already has.
        /// </summary>
        public bool InsertTableAllotment(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLTableAllotment(EID,TID)values(@EID,@TID)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@EID", this._id);
                cmd.Parameters.AddWithValue("@TID", this._RID);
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

        #region For Update

        /// <summary>
        /// Rewrites the allotment row chosen by _OID. The three parameters are bound by position,
        /// so the EID, RID, ID order must keep matching the set clause followed by the where
        /// clause.
        /// </summary>
        public bool UpdateTableAllotment(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Update TBLTableAllotment set EID=@EID,RID=@RID where ID=@ID";
                cmd.Connection = con;
                // EID from _id, RID from _RID (the table, as in the insert), the allotment key from _OID.
                cmd.Parameters.AddWithValue("@EID", this._id);
                cmd.Parameters.AddWithValue("@RID", this._RID);
                cmd.Parameters.AddWithValue("@ID", this._OID);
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

        #region To Select Items

        /// <summary>
        /// Lists each allotment as employee name, employee id and table name. Allotments whose
        /// employee row or table row is missing drop out of the inner join. Returns null if the
        /// query fails.
        /// </summary>
        public DataSet selectTableAllotment(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter(@"Select e.FullName,e.EID,t.TableName from TBLTableAllotment as al,TBLTable as t,TBLEMployee as e where  al.TID=t.TID and al.EID=e.EID ", con);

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
        #region To Select Items

        /// <summary>
        /// Returns the allotments of one table, taking the table id from _id and matching it on
        /// t.TID.
        /// </summary>
        public DataSet selectTableAllotmenttablewise(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter(@"Select e.FullName,e.EID,t.TableName from TBLTableAllotment as al,TBLTable as t,TBLEMployee as e where  al.TID=t.TID and al.EID=e.EID and t.TID=@TID ", con);
                da.SelectCommand.Parameters.AddWithValue("@TID", this._id);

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

        #region To Select Items

        /// <summary>
        /// Returns the same rows as selectTableAllotmenttablewise, but takes the table id from _RID
        /// and matches it on al.TID. Because the join already makes al.TID equal to t.TID, the two
        /// methods differ only in which member the caller fills.
        /// </summary>
        public DataSet selectCheckallocation(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                da = new OleDbDataAdapter(@"Select e.FullName,e.EID,t.TableName from TBLTableAllotment as al,TBLTable as t,TBLEMployee as e where  al.TID=t.TID and al.EID=e.EID and al.TID=@TID ", con);
                da.SelectCommand.Parameters.AddWithValue("@TID", this._RID);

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
        #region To Select Items

        public DataSet selectTableAllotmentid(out string err)
        {
            ds = new DataSet();
            try
            {

                ds = new DataSet();
                // The allotment key of the table in _RID, which UpdateTableAllotment reads from _OID.
                da = new OleDbDataAdapter(@"Select ID from TBLTableAllotment where TID=@TID ", con);
                da.SelectCommand.Parameters.AddWithValue("@TID", this._RID);

                // The keys land in column ID of the first table. If the table has no allotment,
                // that table is empty rather than null.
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

        #region New Table Ordering

        #region For Insert

        /// <summary>
        /// Opens an order on a table and returns its new key. TID comes from _id, EID from _RID,
        /// Billno from _empid, PaidDate from _Paiddate, CustomerName from _fname and Mobileno from
        /// _mobileno. id1 is 0 whenever the insert or the identity read throws.
        /// </summary>
        public bool InsertOrderTable(out string err, out int id1)
        {
            int newId = 0;
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLOrderTable(TID,EID,Billno,PaidDate,CustomerName,Mobileno)values(@TID,@EID,@Billno,@PaidDate,@CustomerName,@Mobileno)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@TID", this._id);
                cmd.Parameters.AddWithValue("@EID", this._RID);
                cmd.Parameters.AddWithValue("@Billno", this._empid);
                // This parameter name differs in case from the @PaidDate placeholder. That does
                // not matter, because OleDb binds by position and only the order of these calls
                // counts.
                cmd.Parameters.AddWithValue("@Paiddate", this._Paiddate);

                cmd.Parameters.AddWithValue("@CustomerName", this._fname);
                cmd.Parameters.AddWithValue("@Mobileno", this._mobileno);
                cmd.ExecuteNonQuery();
                // @@Identity belongs to the connection, so it has to run on the same open
                // connection right after the insert and before finally closes it. Run there, it
                // returns the key that insert just generated.
                cmd.CommandText = "SELECT @@Identity";
                // For example, if the inserted row received OID 57, ExecuteScalar returns 57,
                // Convert gives the int 57, and id1 is set to 57 after the finally block.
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

        #region For Update

        /// <summary>
        /// Rewrites every column of the order chosen by the OID member, not _OID. It reads the same
        /// members, in the same order, as InsertOrderTable, and binds the key last so it lines up
        /// with the where clause.
        /// </summary>
        public bool UpdateOrderTable(out string err)
        {
            int newId = 0;
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Update TBLOrderTable set TID=@TID,EID=@EID,Billno=@Billno,PaidDate=@PaidDate,CustomerName=@CustomerName,Mobileno=@Mobileno where OID=@OID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@TID", this._id);
                cmd.Parameters.AddWithValue("@EID", this._RID);
                cmd.Parameters.AddWithValue("@Billno", this._empid);
                cmd.Parameters.AddWithValue("@Paiddate", this._Paiddate);

                cmd.Parameters.AddWithValue("@CustomerName", this._fname);
                cmd.Parameters.AddWithValue("@Mobileno", this._mobileno);
                cmd.Parameters.AddWithValue("@OID", this.OID);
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

        #region For Copy

        /// <summary>
        /// Copies an order into TBLCancelBill by joining its header to its lines on OID, with _id
        /// as the order key. Each line becomes one row that repeats the header's table, employee,
        /// bill number, date and customer. An order with three lines adds three rows sharing one
        /// Billno. An order with no lines copies nothing, because of the inner join.
        /// </summary>
        public bool CopyOrderTable(out string err)
        {
            int newId = 0;
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLCancelBill(TID,EID,Billno,PaidDate,CustomerName,Mobileno,BAID,BUID,MRDID,FullItemName,Price,QTY)select o.TID,o.EID,o.Billno,o.PaidDate,o.CustomerName,o.Mobileno,d.BAID,d.BUID,d.MRDID,d.FullItemName,d.Price,d.QTY from TBLOrderTable as o,TBLOrderTableDetail as d where o.OID=d.OID and o.OID=@OID ";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@OID", this._id);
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

        #region For Copy Table Detail

        /// <summary>
        /// Copies the lines of order _id into TBLCancelBillDetail. The copies keep the same ID and
        /// OID values as the source rows.
        /// </summary>
        public bool CopyBookTableDetail(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLCancelBillDetail(ID,OID,BAID,BUID,MRDID,FullItemName,Price,QTY)Select ID,OID,BAID,BUID,MRDID,FullItemName,Price,QTY from TBLOrderTableDetail where OID=@OID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@OID", this._id);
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

        #region For Delete

        /// <summary>
        /// Removes every line of one order, keyed on the OID member rather than _id.
        /// DeleteOrderTableDetailidwise removes a single line by its own ID instead.
        /// </summary>
        public bool DeleteOrderTableDetail(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLOrderTableDetail where OID=@OID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@OID", this.OID);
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

        #region For Insert Order Table Detail

        /// <summary>
        /// Adds one line to an order. The order key comes from _DID, BAID from _BARID, BUID from
        /// _vendorid and MRDID from _RID, followed by the name, the price from _rate, the quantity,
        /// ML and Status. InsertBookTableDetail reads BUID and MRDID from different members, so
        /// each method needs its own member setup.
        /// </summary>
        public bool InsertOrderTableDetail(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLOrderTableDetail(OID,BAID,BUID,MRDID,FullItemName,Price,QTY,ML,Status)values(@OID,@BAID,@BUID,@MRDID,@FullItemName,@Price,@QTY,@ML,@Status)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@OID", this._DID);
                cmd.Parameters.AddWithValue("@BAID", this._BARID);
                cmd.Parameters.AddWithValue("@BUID", this._vendorid);
                cmd.Parameters.AddWithValue("@MRDID", this._RID);
                cmd.Parameters.AddWithValue("@FullItemName", this._FullItemName);
                cmd.Parameters.AddWithValue("@Price", this._rate);
                cmd.Parameters.AddWithValue("@QTY", this._Qty);
                cmd.Parameters.AddWithValue("@ML", this._ML);
                cmd.Parameters.AddWithValue("@Status", this._Status);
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



        #region For Insert ML REport

        /// <summary>
        /// Writes one size record (BAID, BUID, MRDID, ML) from the same members that
        /// InsertOrderTableDetail reads. It can therefore run right after that insert without the
        /// member values being changed.
        /// </summary>
        public bool InsertSizeml(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLBarsalesize(BAID,BUID,MRDID,ML)values(@BAID,@BUID,@MRDID,@ML)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BAID", this._BARID);
                cmd.Parameters.AddWithValue("@BUID", this._vendorid);
                cmd.Parameters.AddWithValue("@MRDID", this._RID);
                cmd.Parameters.AddWithValue("@ML", this._ML);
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
        #region For Table Update

        /// <summary>
        /// Sets the Status text of table _id to the value in _fname. A TID that matches no table
        /// updates nothing and the method still returns true.
        /// </summary>
        public bool UpdateTableStatus(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Update TBLTable set Status=@Status where TID=@TID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@Status", this._fname);
                cmd.Parameters.AddWithValue("@TID", this._id);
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
        #region For Delete

        public bool DeleteOrderTable(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLOrderTable where OID=@OID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@OID", this._id);
                cmd.ExecuteNonQuery();
                cmd.CommandText = "Delete from TBLOrderTableDetail where OID=@OID";
                cmd.Connection = con;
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


        #region select Book Table

        /// <summary>
        /// Reads the orders of table _id into a DataTable named "Stock". Unlike the earlier
        /// selects, a failure does not set ds to null. The caller gets the same, possibly empty,
        /// DataSet with the message in err, so checking for null alone does not reveal an error.
        /// </summary>
        public DataSet selectordertable(out string err)
        {
            ds = new DataSet();
            try
            {

                string sql = @"Select OID,TID,EID,Billno,PaidDate,CustomerName,Mobileno from TBLOrderTable where TID=@TID";

                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@TID", this._id);
                da.Fill(ds, "Stock");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion
        #region select Book Table

        /// <summary>
        /// Reads every line of one order into a table named "Stock", taking the order key from _RID
        /// rather than _id.
        /// </summary>
        public DataSet selectordertableDetail(out string err)
        {
            ds = new DataSet();
            try
            {

                string sql = @"Select ID,OID,BAID,BUID,MRDID,FullItemName,Price,QTY,ML,Status from TBLOrderTableDetail where OID=@OID";

                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@OID", this._RID);
                da.Fill(ds, "Stock");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion
        /// <summary>
        /// Lists cancelled lines with the name of the employee who served them. The emailid member
        /// decides the filter: the exact text "date" selects a date range, and any other value,
        /// null included, selects by employee _id.
        /// </summary>
        public DataSet selectCancelableDetail(out string err)
        {
            ds = new DataSet();
            try
            {
                string sql = "";
                if (this.emailid == "date")
                {
                    sql = @"Select e.FullName,c.BAID,c.BUID,c.MRDID,c.FullItemName,c.Price,c.QTY,c.PaidDate from TBLCancelBill as c,TBLEMployee as e where c.EID=e.EID and c.PaidDate>=@FromDate and c.PaidDate<=@ToDate";
                }
                else
                {
                    sql = @"Select e.FullName,c.BAID,c.BUID,c.MRDID,c.FullItemName,c.Price,c.QTY,c.PaidDate from TBLCancelBill as c,TBLEMployee as e where c.EID=e.EID and c.EID=@EID";

                }
                // The same test is repeated after the adapter is built, because parameters can
                // only be added once its SelectCommand exists. Both tests must stay in step so the
                // added parameters match the query that was chosen.
                da = new OleDbDataAdapter(sql, con);
                if (this.emailid == "date")
                {
                    // .Date cuts both bounds to midnight, and both comparisons include their
                    // bound. For example, a from value of 14:30 on some day becomes 00:00 of that
                    // day, so the earlier rows of that day are included too.
                    da.SelectCommand.Parameters.AddWithValue("@FromDate", this.date.Date);
                    da.SelectCommand.Parameters.AddWithValue("@ToDate", this.Paiddate.Date);
                }
                else
                {
                    da.SelectCommand.Parameters.AddWithValue("@EID", this._id);
                }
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

        #region Bar And Resto
       
        /// <summary>
        /// Saves a finished bill with its totals and payment details, and returns its new key in
        /// id1, or 0 on failure. Sixteen parameters are bound by position, so the AddWithValue
        /// calls must keep the column order of the insert, from TID through IFSC.
        /// </summary>
        public bool InsertBookTable(out string err, out int id1)
        {
            int newId = 0;
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLBookTable(TID,EID,Billno,PaidDate,CustomerName,Mobileno,Subtotal,Tax,Discount,Total,Paidamt,Balance,Accountno,Bank,Branch,IFSC)values(@TID,@EID,@Billno,@PaidDate,@CustomerName,@Mobileno,@Subtotal,@Tax,@Discount,@Total,@Paidamt,@Balance,@Accountno,@Bank,@Branch,@IFSC)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@TID", this._id);
                cmd.Parameters.AddWithValue("@EID", this._RID);
                cmd.Parameters.AddWithValue("@Billno", this._empid);
                cmd.Parameters.AddWithValue("@Paiddate", this._Paiddate);
                cmd.Parameters.AddWithValue("@CustomerName", this._fname);
                cmd.Parameters.AddWithValue("@Mobileno", this._mobileno);
                cmd.Parameters.AddWithValue("@Subtotal", this._Subtotal);
                cmd.Parameters.AddWithValue("@Tax", this._tax);
                cmd.Parameters.AddWithValue("@Discount", this._discount);
                cmd.Parameters.AddWithValue("@Total", this._total);
                cmd.Parameters.AddWithValue("@Paidamt", this._paidamt);
                cmd.Parameters.AddWithValue("@Balance", this._balance);
                cmd.Parameters.AddWithValue("@Accountno", this._accountno);
                cmd.Parameters.AddWithValue("@Bank", this._bank);
                cmd.Parameters.AddWithValue("@Branch", this._branch);
                cmd.Parameters.AddWithValue("@IFSC", this._Ifsccode);

                cmd.ExecuteNonQuery();
                // Reads @@Identity as InsertOrderTable does, on the still-open connection and
                // before finally closes it, so it returns the key of the bill just inserted.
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
        #region For Insert Order Table Detail

        /// <summary>
        /// Adds one line to a saved bill. BookID comes from _DID, BAID from _BARID, BUID from
        /// _empid, MRDID from _vendorid and Adddate from _Paiddate. These member choices differ
        /// from InsertOrderTableDetail, so moving lines from an order to a bill means moving the
        /// values between members.
        /// </summary>
        public bool InsertBookTableDetail(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLBookTableDetail(BookID,BAID,BUID,MRDID,FullItemName,Price,QTY,ML,Status,Adddate)values(@BookID,@BAID,@BUID,@MRDID,@FullItemName,@Price,@QTY,@ML,@Status,@Adddate)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@BookID", this._DID);
                cmd.Parameters.AddWithValue("@BAID", this._BARID);
                cmd.Parameters.AddWithValue("@BUID", this._empid);
                cmd.Parameters.AddWithValue("@MRDID", this._vendorid);
                cmd.Parameters.AddWithValue("@FullItemName", this._FullItemName);
                cmd.Parameters.AddWithValue("@Price", this._rate);
                cmd.Parameters.AddWithValue("@QTY", this._Qty);
                cmd.Parameters.AddWithValue("@ML", this._ML);
                cmd.Parameters.AddWithValue("@Status", this._Status);
                cmd.Parameters.AddWithValue("@Adddate", this._Paiddate);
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
        #region For Delete

        /// <summary>
        /// Removes a single order line by its own ID, taken from _id, and leaves the other lines of
        /// the same order in place.
        /// </summary>
        public bool DeleteOrderTableDetailidwise(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "Delete from TBLOrderTableDetail where ID=@ID";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@ID", this._id);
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
        #region Customer Payment
        #region For Insert

        /// <summary>
        /// Records a later payment against a bill. The bill number comes from _empid, the customer
        /// from _fname, the date from _Paiddate and the amount from _paidamt, followed by account,
        /// bank, branch and IFSC. Each call adds a new row, so several payments on one bill become
        /// several rows.
        /// </summary>
        public bool InsertCustomerPayment(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = @"Insert Into TBLCustomerRemainingPayment(Billno,CustomerName,PaidDate,Paidamt,Accountno,Bank,Branch,IFSC)values(@Billno,@CustomerName,@PaidDate,@Paidamt,@Accountno,@Bank,@Branch,@IFSC)";
                cmd.Connection = con;
                cmd.Parameters.AddWithValue("@Billno", this._empid);
                cmd.Parameters.AddWithValue("@CustomerName", this._fname);
                cmd.Parameters.AddWithValue("@Paiddate", this._Paiddate);
                cmd.Parameters.AddWithValue("@Paidamt", this._paidamt);
                cmd.Parameters.AddWithValue("@Accountno", this._accountno);
                cmd.Parameters.AddWithValue("@Bank", this._bank);
                cmd.Parameters.AddWithValue("@Branch", this._branch);
                cmd.Parameters.AddWithValue("@IFSC", this._Ifsccode);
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

        #region To Select Items

        /// <summary>
        /// Reads every payment row for one bill number into table "Stock". The number is taken from
        /// _BARID, whereas InsertCustomerPayment writes it from _empid, so the caller must copy it
        /// across.
        /// </summary>
        public DataSet selectCustomerPayment(out string err)
        {
            ds = new DataSet();
            try
            {

                string sql = @"Select * from TBLCustomerRemainingPayment where Billno=@Billno";

                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@Billno", this._BARID);
                da.Fill(ds, "Stock");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion

        #endregion
        
        #region select Book Table

        /// <summary>
        /// Reads the saved bills of table _id into table "Stock", including subtotal, tax, discount
        /// and total. On failure the DataSet comes back instead of null, with the message in err.
        /// </summary>
        public DataSet selectBooktable(out string err)
        {
            ds = new DataSet();
            try
            {

                string sql = @"Select OID,TID,EID,Billno,PaidDate,CustomerName,Mobileno,Subtotal,Tax,Discount,Total from TBLBookTable where TID=@TID";

                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@TID", this._id);
                da.Fill(ds, "Stock");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }

        #endregion

        #region select Book Table

        /// <summary>
        /// Reads the bill whose number is in _BARID into table "Stock", including its payment and
        /// bank columns. If the same number was saved twice, more than one row comes back.
        /// </summary>
        public DataSet selectBooktablebillnowise(out string err)
        {
            ds = new DataSet();
            try
            {

                string sql = @"Select BookID,TID,EID,Billno,PaidDate,CustomerName,Mobileno,Subtotal,Tax,Discount,Total,Paidamt,Accountno,Bank,Branch,IFSC from TBLBookTable where Billno=@Billno";

                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@Billno", this._BARID);
                da.Fill(ds, "Stock");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion
        #region select Book Table

        /// <summary>
        /// Reads the lines of the bill whose BookID is in _RID. Only the item keys, name, price and
        /// quantity are selected, so BUID, ML and Status are not in the result.
        /// </summary>
        public DataSet selectBooktableDetail(out string err)
        {
            ds = new DataSet();
            try
            {

                string sql = @"Select BookID,BAID,MRDID,FullItemName,Price,QTY from TBLBookTableDetail where BookID=@BookID";

                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@BookID", this._RID);
                da.Fill(ds, "Stock");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return ds;
        }
        #endregion
        #region select Restaurant Sale

        public DataSet selectRestaurantSale(out string err)
        {
            ds = new DataSet();
            try
            {
                // Menu lines (MRDID set) of the bills paid from _date through the whole day of Paiddate.
                string sql = @"Select o.Billno,o.PaidDate,o.CustomerName,d.MRDID,d.FullItemName,d.Price,d.QTY from TBLBookTable as o,TBLBookTableDetail as d where d.BookID=o.BookID and d.MRDID<>0 and o.PaidDate>=@FromDate and o.PaidDate<@ToDate order by o.PaidDate,o.Billno";

                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddWithValue("@FromDate", this._date);
                // The upper bound is one day past _Paiddate, compared with a strict less-than. For
                // example, when _Paiddate is midnight of a day, ToDate is midnight of the next
                // day, so every time within the first day is included and the next day is not.
                da.SelectCommand.Parameters.AddWithValue("@ToDate", this._Paiddate.AddDays(1));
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
        /// <summary>
        /// Proposes the next bill number from the newest saved bill. It sorts bills by BookID,
        /// newest first, converts that row's Billno to a number and adds one: a newest Billno of
        /// "41" gives "42". Because the order follows BookID, the result depends on which bill was
        /// saved last, not on the largest bill number.
        /// </summary>
        public string getlastbillno()
        {
            string nextNo = "1";
            string theQuery = "Select Billno from TBLBookTable order by BookID  desc";
            OleDbCommand com = new OleDbCommand(theQuery, con);
            
            con.Open();
            try
            {
                    // ExecuteScalar returns only the first column of the first row, which is the
                    // newest row under the descending sort. With no rows it returns null, and
                    // Convert.ToInt32(null) gives 0, so nextNo stays "1". A Billno that is not
                    // numeric throws here, the empty catch swallows it, and the result is also
                    // "1".
                    int lastNo = Convert.ToInt32(com.ExecuteScalar());
                    if (lastNo != 0)
                    {
                        // The addition happens in int, and only the text form of the result is
                        // returned.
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
        #region For Insert

        /// <summary>
        /// Saves a recipe row and picks insert or update by BARID: 0 means a new row, and any other
        /// value is the RecipyID of the row to rewrite. RAID comes from _id, ID from _RID, Qty from
        /// _Qty and PaidDate from _date.
        /// </summary>
        public bool InsertAddRecipy(out string err)
        {
            Boolean isDone = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand();
                cmd.Connection = con;
                if (this.BARID == 0)
                {
                    cmd.CommandText = @"Insert Into TBLAddRecipy (RAID,ID,Qty,PaidDate)values(@RAID,@ID,@Qty,@PaidDate)";
                    cmd.Connection = con;
                }
                else
                {
                    cmd.CommandText = @"Update TBLAddRecipy set RAID=@RAID,ID=@ID,Qty=@Qty,PaidDate=@PaidDate where RecipyID=@RecipyID ";
                    cmd.Connection = con;
                }
                cmd.Parameters.AddWithValue("@RAID", this._id);
                cmd.Parameters.AddWithValue("@ID", this._RID);
                cmd.Parameters.AddWithValue("@Qty", this._Qty);
                cmd.Parameters.AddWithValue("@PaidDate", this._date);
                // RecipyID is added last, and only for the update, because OleDb binds by position
                // and @RecipyID is the last placeholder of the update. The insert has four
                // placeholders and takes only the first four values.
                if (this.BARID != 0)
                {
                    cmd.Parameters.AddWithValue("@RecipyID", this.BARID);
                }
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
        #endregion
    }
}
