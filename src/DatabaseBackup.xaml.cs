/*
 * Finds the database file from the application's connection string and, on request, copies it to a
 * location the user picks, overwriting any file already there.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using BARANDRESTORENT_WPF_.Classes;
using Microsoft.Win32;

namespace BARANDRESTORENT_WPF_
{
    /// <summary>
    /// Copies the database file named by the connection string (|DataDirectory| resolved as OleDb
    /// does) to a file the user chooses.
    /// </summary>
    public partial class DatabaseBackup : Page
    {
        string source;

        public DatabaseBackup()
        {
            InitializeComponent();
            // Parses the connection string only to read its Data Source entry, which is the
            // database file name.
            string file = new DbConnectionStringBuilder { ConnectionString = new ClassConnection().Connection() }["Data Source"].ToString();
            // Strips the |DataDirectory| prefix and joins the rest onto the DataDirectory setting,
            // or onto the application folder when that setting is absent.
            source = Path.Combine(AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory, file.Replace("|DataDirectory|\\", ""));
            labelsource.Content = source;
        }

        private void btnbackup_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = "BarRestorent_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".accdb";
            dialog.Filter = "Access database|*.accdb";
            if (dialog.ShowDialog() != true) return;
            try
            {
                // Releases the OleDb pool before copying so that idle pooled connections are not
                // holding the database file.
                OleDbConnection.ReleaseObjectPool();
                File.Copy(source, dialog.FileName, true);
                MessageBox.Show("Backup saved");
            }
            catch (Exception ex)
            {
                // Any failure of the copy, such as a missing source or a locked file, is shown
                // only as its message.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
