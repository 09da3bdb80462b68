/*
 * Returns the database connection string stored in the application settings.
 */
namespace BARANDRESTORENT_WPF_.Classes
{
    class ClassConnection
    {
        public string Connection()
        {
            return Properties.Settings.Default.BarRestorentConnectionString;
        }
    }
}
