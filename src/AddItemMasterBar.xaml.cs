/*
 * Manages bar categories and the brands filed under them through one shared ClassCommand; each
 * handler sets that object's fields before calling an Insert, Update or Delete method, which
 * reports failure through an out string. The constructor loads both grids. Selecting a grid row
 * copies its key into BID or BAID and its values into the text boxes, and the update and delete
 * buttons act on that key. Each successful change reloads the grid it affects, which also resets
 * the key to 0, so a later update needs a fresh selection.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Bar categories (TBLBarCategory) and the brands in them (TBLBarAddItem).
    /// </summary>
    public partial class AddItemMasterBar : Page
    {
        /// <summary>
        /// Its fields carry the parameters of each call, so every handler sets all the fields a
        /// call needs before making it.
        /// </summary>
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        /// <summary>
        /// Keys of the selected category and brand; 0 means nothing is selected, and the update and
        /// delete buttons refuse to act on 0.
        /// </summary>
        int BID, BAID;

        public AddItemMasterBar()
        {
            InitializeComponent();
            bindcategory();
            binditem();
        }

        private void bindcategory()
        {
            BID = 0;
            txtcategory.Clear();
            ds = obj.selectBarCategory(out error);
            // On a failed load the old grid contents stay, and the error is not shown to the user.
            if (ds == null) return;
            // The same category table feeds both the grid and the combo box that assigns a
            // category when a brand is saved.
            GRDCategory.ItemsSource = ds.Tables[0].DefaultView;
            CMBCategory.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void binditem()
        {
            BAID = 0;
            txtitemname.Clear();
            txtlocation.Clear();
            txtfullname.Clear();
            ds = obj.selectBarAddItem(out error);
            if (ds != null)
                GRDItem.ItemsSource = ds.Tables[0].DefaultView;
        }

        private void btnsavecategory_Click(object sender, RoutedEventArgs e)
        {
            obj.category = txtcategory.Text;
            if (obj.InsertBarCategory(out error)) { MessageBox.Show("Category saved"); bindcategory(); }
            else MessageBox.Show(error);
        }

        private void btnupdatecategory_Click(object sender, RoutedEventArgs e)
        {
            if (BID == 0) { MessageBox.Show("Please select a category"); return; }
            obj.id = BID;
            obj.category = txtcategory.Text;
            // Reloading the brands as well clears BAID and the brand text boxes along with the
            // category form.
            if (obj.UpdateBarCategory(out error)) { MessageBox.Show("Category updated"); bindcategory(); binditem(); }
            else MessageBox.Show(error);
        }

        private void btndeletecategory_Click(object sender, RoutedEventArgs e)
        {
            if (BID == 0) { MessageBox.Show("Please select a category"); return; }
            obj.id = BID;
            if (obj.DeleteBarCategory(out error)) { MessageBox.Show("Category deleted"); bindcategory(); binditem(); }
            else MessageBox.Show(error);
        }

        private void GRDCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDCategory.SelectedItem as DataRowView;
            if (r == null) return;
            BID = Convert.ToInt32(r["BID"]);
            txtcategory.Text = r["BarCategory"].ToString();
        }

        /// <summary>
        /// Copies the brand form into obj, and returns false after a message when no category is
        /// chosen, so save and update stop there. A blank full name falls back to the short name:
        /// item name Rum with an empty full-name box saves Rum as FullItemName.
        /// </summary>
        private bool fill()
        {
            if (CMBCategory.SelectedValue == null) { MessageBox.Show("Please select a category"); return false; }
            // The chosen category's key travels in obj.RID.
            obj.RID = Convert.ToInt32(CMBCategory.SelectedValue);
            obj.itemname = txtitemname.Text;
            obj.location = txtlocation.Text;
            obj.FullItemName = txtfullname.Text == "" ? txtitemname.Text : txtfullname.Text;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!fill()) return;
            if (obj.InsertBarAddItem(out error)) { MessageBox.Show("Item saved"); binditem(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            // Checked before fill, so an unselected brand never reaches UpdateBarAddItem.
            if (BAID == 0) { MessageBox.Show("Please select an item"); return; }
            if (!fill()) return;
            // Set after fill, which leaves obj.id alone, so the brand key reaches the update.
            obj.id = BAID;
            if (obj.UpdateBarAddItem(out error)) { MessageBox.Show("Item updated"); binditem(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (BAID == 0) { MessageBox.Show("Please select an item"); return; }
            obj.id = BAID;
            if (obj.DeleteBarAddItem(out error)) { MessageBox.Show("Item deleted"); binditem(); }
            else MessageBox.Show(error);
        }

        private void GRDItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDItem.SelectedItem as DataRowView;
            if (r == null) return;
            BAID = Convert.ToInt32(r["BAID"]);
            // Selects the brand's category in the combo box by its BID value.
            CMBCategory.SelectedValue = r["BID"];
            txtitemname.Text = r["ItemName"].ToString();
            txtlocation.Text = r["location"].ToString();
            txtfullname.Text = r["FullItemName"].ToString();
        }
    }
}
