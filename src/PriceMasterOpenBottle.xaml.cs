/*
 * Keeps per-brand prices for a measured pour from an opened bottle. OID holds the key of the price
 * picked in the grid, with 0 meaning none. bind reloads the list and resets OID, so after any
 * save, update or delete another row must be picked before updating or deleting again. fill checks
 * the form and loads the brand, ml and price into the shared ClassCommand before each insert or
 * update.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Price of a peg (a measure in ml) of a brand, sold from an opened bottle (TBLopenbtlmlPrice).
    /// </summary>
    public partial class PriceMasterOpenBottle : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int OID;

        public PriceMasterOpenBottle()
        {
            InitializeComponent();
            ds = obj.selectBarAddItem(out error);
            // The combo keeps this table's view, so reusing ds for the price list below does not
            // change it.
            if (ds != null) CMBBrand.ItemsSource = ds.Tables[0].DefaultView;
            bind();
        }

        private void bind()
        {
            OID = 0;
            ds = obj.selectopenbtlmlPrice(out error);
            if (ds != null) GRDPrice.ItemsSource = ds.Tables[0].DefaultView;
        }

        private bool fill()
        {
            float ml, price;
            if (CMBBrand.SelectedValue == null || !float.TryParse(txtml.Text, out ml) || !float.TryParse(txtprice.Text, out price))
            { MessageBox.Show("Please select the brand and enter ml and price"); return false; }
            // obj.id carries the brand key here, while delete reuses obj.id for the price key
            // instead.
            obj.id = Convert.ToInt32(CMBBrand.SelectedValue);
            obj.ML = ml;
            obj.rate = price;
            return true;
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            if (!fill()) return;
            if (obj.InsertopenbtlmlPrice(out error)) { MessageBox.Show("Price saved"); bind(); }
            else MessageBox.Show(error);
        }

        private void btnupdate_Click(object sender, RoutedEventArgs e)
        {
            if (OID == 0) { MessageBox.Show("Please select a price"); return; }
            if (!fill()) return;
            // Set after fill, which does not touch OID, so the update keys on the row picked in
            // the grid.
            obj.OID = OID;
            if (obj.UpdateopenbtlmlPrice(out error)) { MessageBox.Show("Price updated"); bind(); }
            else MessageBox.Show(error);
        }

        private void btndelete_Click(object sender, RoutedEventArgs e)
        {
            if (OID == 0) { MessageBox.Show("Please select a price"); return; }
            obj.id = OID;
            if (obj.DeleteopenbtlmlPrice(out error)) { MessageBox.Show("Price deleted"); bind(); }
            else MessageBox.Show(error);
        }

        private void GRDPrice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView r = GRDPrice.SelectedItem as DataRowView;
            if (r == null) return;
            OID = Convert.ToInt32(r["OID"]);
            // Chooses the brand whose selected value equals the row's BAID, and fills ml and price
            // so Update can send them again.
            CMBBrand.SelectedValue = r["BAID"];
            txtml.Text = r["ML"].ToString();
            txtprice.Text = r["MLPrice"].ToString();
        }
    }
}
