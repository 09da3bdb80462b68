/*
 * Typed Crystal Reports class for the daily report. The daily page gives it one BarDailySale row
 * and a Date parameter, and the resource names are fixed.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class DailyReport1 : ReportClass {

        public DailyReport1() {
        }

        public override string ResourceName {
            get {
                return "DailyReport1.rpt";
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
        /// Namespace prefix plus ResourceName. Assigning to it leaves it unchanged.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.DailyReport1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
