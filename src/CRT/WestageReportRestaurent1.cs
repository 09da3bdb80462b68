/*
 * Typed Crystal Reports class bound to WestageReportRestaurent1.rpt. Its names are fixed, and its
 * setters ignore the values they are given.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class WestageReportRestaurent1 : ReportClass {

        public WestageReportRestaurent1() {
        }

        public override string ResourceName {
            get {
                return "WestageReportRestaurent1.rpt";
            }
            set {
                // do nothing
            }
        }

        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Namespace prefix plus ResourceName, so the two always agree.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.WestageReportRestaurent1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
