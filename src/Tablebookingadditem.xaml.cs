/*
 * Edits the order for one restaurant table. Dishes and bar items picked through the combo boxes
 * and grids are added as rows to the in-memory table dt, which GRDBooktable shows and Total sums,
 * and nothing reaches the database until save. ClassCommand acts as a parameter holder, so each
 * call is preceded by setting the properties it reads, and properties such as id and RID carry
 * different meanings from call to call. The fields MRDID, BAID and rate record the item last
 * picked and decide how the add button builds its row.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Interaction logic for TablebookingAdditem.xaml
    /// </summary>
    public partial class TablebookingAdditem : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// MRDID greater than 0 means a dish is the current item. The bar item picker resets it to
        /// 0.
        /// </summary>
        int TID, EID, OID, BAID, MRDID;
        /// <summary>
        /// Unit rate of the current item, set by the dish picker or by BarRate. A rate of 0 blocks
        /// adding.
        /// </summary>
        float rate;
        DataTable dt;
        
        public TablebookingAdditem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The items of one table's order; OID 0 starts a new order. Lines are kept as
        /// TBLOrderTableDetail rows: a dish has MRDID, a bottle BAID and BUID with Status false,
        /// a peg from an opened bottle Status true with ML the line's total ml.
        /// </summary>
        public TablebookingAdditem(int tid, string table, int eid, string waiter, int oid) : this()
        {
            TID = tid;
            EID = eid;
            OID = oid;
            label11.Content = table;
            label15.Content = waiter;
            CMBCategory.ItemsSource = obj.selectResMenuCategory(out error).Tables[0].DefaultView;
            comboBox2.ItemsSource = obj.selectBarCategory(out error).Tables[0].DefaultView;
            comboBox4.ItemsSource = obj.selectBarItemUnit(out error).Tables[0].DefaultView;
            obj.RID = OID;
            // Loads the stored lines of order OID, passed through obj.RID. These rows are edited
            // in memory and rewritten in full on save.
            dt = obj.selectordertableDetail(out error).Tables[0];
            GRDBooktable.ItemsSource = dt.DefaultView;
            Total();
        }

        private void btnclose_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new TableBooking());
        }

        /// <summary>
        /// Saving a new order first inserts its header with the table, the waiter, the number from
        /// getlastbillno and today's date, and keeps the returned OID, so a second save on the same
        /// page reuses that order instead of creating another. All stored lines of the order are
        /// then deleted and every row of dt is inserted again, which is how removed rows disappear.
        /// The first failure shows its message and stops: lines already written stay written, and
        /// the table is not marked Booked.
        /// </summary>
        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (OID == 0)
            {
                obj.id = TID;
                obj.RID = EID;
                obj.empid = Convert.ToInt32(obj.getlastbillno());
                obj.Paiddate = DateTime.Today;
                obj.fname = "";
                obj.mobileno = "";
                if (!obj.InsertOrderTable(out error, out OID) || OID == 0) { MessageBox.Show(error); return; }
            }
            obj.OID = OID;
            if (!obj.DeleteOrderTableDetail(out error)) { MessageBox.Show(error); return; }
            foreach (DataRow l in dt.Rows)
            {
                // Row values map onto ClassCommand as DID for the order, BARID for the bar item,
                // vendorid for the size and RID for the dish.
                obj.DID = OID;
                obj.BARID = Convert.ToInt32(l["BAID"]);
                obj.vendorid = Convert.ToInt32(l["BUID"]);
                obj.RID = Convert.ToInt32(l["MRDID"]);
                obj.FullItemName = l["FullItemName"].ToString();
                obj.rate = Convert.ToSingle(l["Price"]);
                obj.Qty = Convert.ToSingle(l["QTY"]);
                obj.ML = Convert.ToSingle(l["ML"]);
                obj.Status = Convert.ToBoolean(l["Status"]);
                if (!obj.InsertOrderTableDetail(out error)) { MessageBox.Show(error); return; }
            }
            obj.id = TID;
            obj.fname = "Booked";
            if (!obj.UpdateTableStatus(out error)) { MessageBox.Show(error); return; }
            MessageBox.Show("Order Saved");
            NavigationService.Navigate(new TableBooking());
        }

        private void CMBCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CMBCategory.SelectedValue == null) return;
            obj.id = Convert.ToInt32(CMBCategory.SelectedValue);
            ds = obj.selectResMenuAddItemid(out error);
            // comboBox1 and GRDRestaurant share one view, so both list the dishes of the chosen
            // category.
            if (ds != null) comboBox1.ItemsSource = GRDRestaurant.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void comboBox2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox2.SelectedValue == null) return;
            obj.id = Convert.ToInt32(comboBox2.SelectedValue);
            ds = obj.selectBarAddItemid(out error);
            if (ds != null) comboBox3.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void comboBox3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = comboBox3.SelectedItem as DataRowView;
            if (r == null) return;
            BAID = Convert.ToInt32(r["BAID"]);
            MRDID = 0;
            label13.Content = r["FullItemName"].ToString();
            ds = obj.selectBarPrice(out error);
            // Shows only the price rows of the chosen item, for example with the filter BAID = 5.
            if (ds != null) dataGrid1.ItemsSource = new DataView(ds.Tables[0], "BAID = " + BAID, "", DataViewRowState.CurrentRows);
            BarRate();
        }

        private void comboBox4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BarRate();
        }

        /// <summary>
        /// A bar item's rate: the peg price when Peg ML is filled in, else the bottle price of the size.
        /// </summary>
        private void BarRate()
        {
            // A chosen dish keeps its own rate, so size or peg changes do not override it.
            if (MRDID > 0) return;
            float ml;
            // Empty or non-numeric peg text parses to 0, which selects the bottle price.
            float.TryParse(textBox8.Text, out ml);
            obj.id = obj.BARID = BAID;
            // With no size chosen, SelectedValue is null and Convert.ToInt32 gives 0.
            obj.RID = Convert.ToInt32(comboBox4.SelectedValue);
            obj.ML = ml;
            ds = ml > 0 ? obj.selectopenbtlmlPriceid(out error) : obj.selectBarPriceid(out error);
            // When no price row matches, rate stays 0, and the add button then refuses the item.
            rate = ds != null && ds.Tables[0].Rows.Count > 0 ? Convert.ToSingle(ds.Tables[0].Rows[0][ml > 0 ? "MLPrice" : "BarPrice"]) : 0;
            label22.Content = "Rate: " + rate;
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            // Refreshes the bar rate first so the latest size and peg text are used.
            BarRate();
            float qty, ml;
            float.TryParse(textBox7.Text, out qty);
            float.TryParse(textBox8.Text, out ml);
            bool peg = MRDID == 0 && ml > 0;
            int BUID = MRDID == 0 ? Convert.ToInt32(comboBox4.SelectedValue) : 0;
            if (rate == 0 || qty <= 0 || (MRDID == 0 && BUID == 0)) { MessageBox.Show("Please select an item, its size and a quantity"); return; }
            // Values are positional and must follow dt's column order. Price is the line total, so
            // rate 120 and qty 2 store 240, and a peg of 30 ml with qty 2 stores ML 60 with Status
            // true. A dish stores BAID and BUID as 0, and a bar item stores MRDID as 0.
            dt.Rows.Add(null, OID, MRDID == 0 ? BAID : 0, BUID, MRDID, label13.Content, rate * qty, qty, peg ? ml * qty : 0, peg);
            // Clearing the selections fires the selection handlers with no item. They return
            // early, so MRDID, BAID and rate keep their last values.
            comboBox1.SelectedIndex = GRDRestaurant.SelectedIndex = comboBox3.SelectedIndex = -1;
            Total();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            DataRowView r = GRDBooktable.SelectedItem as DataRowView;
            if (r == null) return;
            dt.Rows.Remove(r.Row);
            Total();
        }

        private void Total()
        {
            // Price holds line totals, so their sum is the order total. With no rows Compute
            // returns DBNull, and the label shows only the prefix.
            label16.Content = "Total: " + dt.Compute("Sum(Price)", "");
        }

       
        /// <summary>
        /// Wired to GRDRestaurant's SelectionChanged in the page layout. This page has no grid
        /// named GRDTable. comboBox1 uses it too: the chosen dish becomes the item to add.
        /// </summary>
        private void GRDTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = ((Selector)sender).SelectedItem as DataRowView;
            if (r == null) return;
            MRDID = Convert.ToInt32(r["MRDID"]);
            rate = Convert.ToSingle(r["PerRate"]);
            label13.Content = r["FullMenuItemName"].ToString();
            label22.Content = "Rate: " + rate;
        }



    }
}
