/*
 * Manages restaurant stock items and their categories through one shared ClassCommand whose fields
 * carry each call's parameters. After a successful load, bindcategory calls binditem, so any
 * category change also clears the item form. RID, the chosen category, decides whether binditem
 * lists all items or only that category's items. The items field keeps the full list so an item's
 * full name can be looked up when it is selected, and RID and RAID return to 0 after each reload.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Stock items (TBLResAddItem) and their categories (TBLResCategory). Choosing a category in
    /// its grid lists only that category's items; that list has no full name, so an item's full
    /// name is taken from the list of all items.
    /// </summary>
    public partial class AddItemMasterRestro : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Full item list, kept even while the grid is filtered, so the item selection handler can
        /// read FullItemName for any row shown.
        /// </summary>
        DataTable items;
        /// <summary>
        /// Keys of the selected category and item; 0 means none, and a nonzero RID switches
        /// binditem to the filtered query.
        /// </summary>
        int RID, RAID;

        public AddItemMasterRestro()
        {
            InitializeComponent();
            bindcategory();
        }

        private void bindcategory()
        {
            ds = obj.selectResCategory(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            GRDcategory.ItemsSource = ds.Tables[0].DefaultView;
            CMBcategory.ItemsSource = ds.Tables[0].DefaultView;
            // Cleared before binditem, so the reload after a category change lists all items
            // again.
            RID = 0;
            txtcategory.Text = "";
            binditem();
        }

        private void binditem()
        {
            ds = obj.selectResAddItem(out error);
            if (ds == null) { MessageBox.Show(error); return; }
            // Taken from the unfiltered query before ds may be replaced by the filtered one below.
            items = ds.Tables[0];
            if (RID > 0)
            {
                // The filtered query receives the category key in obj.id.
                obj.id = RID;
                ds = obj.selectResAddItemid(out error);
                if (ds == null) { MessageBox.Show(error); return; }
            }
            // Shows the filtered set when RID is set and the full set otherwise.
            GRDitem.ItemsSource = ds.Tables[0].DefaultView;
            RAID = 0;
            txtitemname.Text = txtlocation.Text = txtfullname.Text = "";
        }

        private void GRDcategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDcategory.SelectedItem as DataRowView;
            if (row == null) return;
            RID = Convert.ToInt32(row["RID"]);
            txtcategory.Text = row["ResCategory"].ToString();
            // Also presets the category combo, so a new item is saved under the chosen category.
            CMBcategory.SelectedValue = RID;
            binditem();
        }

        private void btnsavecat_Click(object sender, RoutedEventArgs e)
        {
            obj.category = txtcategory.Text;
            if (obj.InsertResCategory(out error)) { MessageBox.Show("Category saved"); bindcategory(); }
            else MessageBox.Show(error);
        }

        private void btnupdatecat_Click(object sender, RoutedEventArgs e)
        {
            obj.id = RID;
            obj.category = txtcategory.Text;
            if (obj.UpdateResCategory(out error)) { MessageBox.Show("Category updated"); bindcategory(); }
            else MessageBox.Show(error);
        }

        private void btndeletecat_Click(object sender, RoutedEventArgs e)
        {
            obj.id = RID;
            if (obj.DeleteResCategory(out error)) { MessageBox.Show("Category deleted"); bindcategory(); }
            else MessageBox.Show(error);
        }

        private void GRDitem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView row = GRDitem.SelectedItem as DataRowView;
            if (row == null) return;
            RAID = Convert.ToInt32(row["RAID"]);
            CMBcategory.SelectedValue = row["RID"];
            txtitemname.Text = row["ItemName"].ToString();
            txtlocation.Text = row["location"].ToString();
            // Finds the row in the full list by its key: RAID 7 gives the filter RAID=7, and the
            // first match supplies the full name.
            txtfullname.Text = items.Select("RAID=" + RAID)[0]["FullItemName"].ToString();
        }

        /// <summary>
        /// Copies the item form into obj without checks; save and update call it before their
        /// database call.
        /// </summary>
        private void setitem()
        {
            obj.RID = Convert.ToInt32(CMBcategory.SelectedValue);
            obj.itemname = txtitemname.Text;
            obj.location = txtlocation.Text;
            obj.FullItemName = txtfullname.Text;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            setitem();
            // binditem keeps the current RID filter, so the grid stays on the chosen category
            // after a save.
            if (obj.InsertResAddItem(out error)) { MessageBox.Show("Item saved"); binditem(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            setitem();
            // Set after setitem, which does not touch obj.id.
            obj.id = RAID;
            if (obj.UpdateResAddItem(out error)) { MessageBox.Show("Item updated"); binditem(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            obj.id = RAID;
            if (obj.DeleteResAddItem(out error)) { MessageBox.Show("Item deleted"); binditem(); }
            else MessageBox.Show(error);
        }
    }
}
