/*
 * Typed Crystal Reports class bound to WestageReportBar1.rpt. The resource names and NewGenerator
 * are constants that assignment leaves as they are.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class WestageReportBar1 : ReportClass {

        public WestageReportBar1() {
        }

        public override string ResourceName {
            get {
                return "WestageReportBar1.rpt";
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
        /// ResourceName with the namespace prefix. Both getters return constants.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.WestageReportBar1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
