/*
 * Manages menu dishes and their categories through one shared ClassCommand whose fields carry each
 * call's parameters. bindcategory reloads the categories, clears MRID and then calls binditem,
 * which lists every dish when MRID is 0 and only that category's dishes otherwise. Selecting a
 * category row sets MRID and reloads the dish grid, and selecting a dish row keeps its MRDID for
 * update and delete. Each successful change reloads its grid and resets the matching key to 0.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// The dishes sold at the tables (TBLResMenuAddItem) and their categories (TBLResMenuCategory).
    /// Choosing a category in its grid lists only that category's dishes.
    /// </summary>
    public partial class AddmenuItemResturant : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Keys of the selected category and dish; 0 means none is selected.
        /// </summary>
        int MRID, MRDID;

        public AddmenuItemResturant()
        {
            InitializeComponent();
            bindcategory();
        }

        private void bindcategory()
        {
            ds = obj.selectResMenuCategory(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            GRDcategory.ItemsSource = ds.Tables[0].DefaultView;
            CMBcategory.ItemsSource = ds.Tables[0].DefaultView;
            MRID = 0;
            txtcategory.Text = "";
            binditem();
        }

        private void binditem()
        {
            // Set before choosing the query, because the filtered query receives the category key
            // in obj.id.
            obj.id = MRID;
            ds = MRID > 0 ? obj.selectResMenuAddItemid(out error) : obj.selectResMenuAddItem(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            GRDitem.ItemsSource = ds.Tables[0].DefaultView;
            MRDID = 0;
            // Clears the dish form after every load, including after a category is chosen.
            txtcode.Text = txtitemname.Text = txtfullname.Text = txtrate.Text = "";
        }

        private void GRDcategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDcategory.SelectedItem as DataRowView;
            if (row == null) return;
            MRID = Convert.ToInt32(row["MRID"]);
            txtcategory.Text = row["ResMenuCategory"].ToString();
            // Presets the combo, so a new dish is saved under the chosen category.
            CMBcategory.SelectedValue = MRID;
            binditem();
        }

        private void btnsavecat_Click(object sender, RoutedEventArgs e)
        {
            obj.category = txtcategory.Text;
            if (obj.InsertMenuResCategory(out error)) { MessageBox.Show("Category saved"); bindcategory(); }
            else MessageBox.Show(error);
        }

        private void btnupdatecat_Click(object sender, RoutedEventArgs e)
        {
            obj.id = MRID;
            obj.category = txtcategory.Text;
            if (obj.UpdateResMenuCategory(out error)) { MessageBox.Show("Category updated"); bindcategory(); }
            else MessageBox.Show(error);
        }

        private void btndeletecat_Click(object sender, RoutedEventArgs e)
        {
            obj.id = MRID;
            if (obj.DeleteResMenuCategory(out error)) { MessageBox.Show("Category deleted"); bindcategory(); }
            else MessageBox.Show(error);
        }

        private void GRDitem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDitem.SelectedItem as DataRowView;
            if (row == null) return;
            MRDID = Convert.ToInt32(row["MRDID"]);
            // The row's MRID selects its category in the combo box.
            CMBcategory.SelectedValue = row["MRID"];
            txtcode.Text = row["MenuItemcode"].ToString();
            txtitemname.Text = row["MenuItemName"].ToString();
            txtfullname.Text = row["FullMenuItemName"].ToString();
            txtrate.Text = row["PerRate"].ToString();
        }

        /// <summary>
        /// Checks that the code and rate are numeric before copying anything into obj. For example,
        /// code 12 with rate 150.5 passes, while rate abc shows a message and returns false, so the
        /// caller sends nothing.
        /// </summary>
        private bool setitem()
        {
            int code;
            float rate;
            if (!int.TryParse(txtcode.Text, out code) || !float.TryParse(txtrate.Text, out rate)) { MessageBox.Show("Enter a numeric item code and rate"); return false; }
            obj.RID = Convert.ToInt32(CMBcategory.SelectedValue);
            // The dish code travels in obj.empid.
            obj.empid = code;
            obj.itemname = txtitemname.Text;
            obj.FullItemName = txtfullname.Text;
            obj.rate = rate;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!setitem()) return;
            // binditem keeps the MRID filter, so the grid stays on the chosen category after
            // saving.
            if (obj.InsertResMenuAddItem(out error)) { MessageBox.Show("Item saved"); binditem(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (!setitem()) return;
            // Set after setitem, which does not touch obj.id.
            obj.id = MRDID;
            if (obj.UpdateResMenuAddItem(out error)) { MessageBox.Show("Item updated"); binditem(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            obj.id = MRDID;
            if (obj.DeleteResMenuAddItem(out error)) { MessageBox.Show("Item deleted"); binditem(); }
            else MessageBox.Show(error);
        }
    }
}
