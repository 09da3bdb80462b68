/*
 * Keeps one tax rate. bind loads the first row of TBLTax into the box and its id into TID. Save
 * updates that row, or inserts one while TID is 0.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// The one tax rate in TBLTax: updated when its row exists, else inserted.
    /// </summary>
    public partial class TaxSetting : Page
    {
        ClassCommand obj = new ClassCommand();
        DataSet ds;
        string error;
        int TID;

        public TaxSetting()
        {
            InitializeComponent();
            bind();
        }

        private void bind()
        {
            ds = obj.selectTax(out error);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                TID = Convert.ToInt32(ds.Tables[0].Rows[0]["TID"]);
                txttax.Text = ds.Tables[0].Rows[0]["Tax"].ToString();
            }
        }

        private void btnsave_Click(object sender, RoutedEventArgs e)
        {
            float tax;
            if (!float.TryParse(txttax.Text, out tax))
            {
                MessageBox.Show("Enter the tax");
                return;
            }
            obj.tax = tax;
            obj.id = TID;
            // TID stays 0 until a row is loaded. On an empty TBLTax the first Save inserts, and
            // the reload after it sets TID so later saves update.
            if (TID > 0 ? obj.UpdateTax(out error) : obj.InsertTax(out error))
            {
                MessageBox.Show("Tax saved");
                bind();
            }
            else
                MessageBox.Show(error);
        }
    }
}
