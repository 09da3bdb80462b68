// Stand-in for the maker's licence library (GPSSecurityLib), which is not available. It always refuses: no code is valid,
// and the licence form only says that the licence cannot be checked and answers true, so MainWindow shuts the program down.
using System.Windows;

namespace GPSSecurityLib
{
    public class SecurityManager
    {
        public bool CheckValidPassword(string code)
        {
            return false;
        }
    }

    public class frmLicense
    {
        public bool? ShowDialog()
        {
            MessageBox.Show("The licence cannot be checked: the licence library is not available. The program will close.", "Licence");
            return true;
        }
    }
}
