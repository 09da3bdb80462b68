/*
 * Typed Crystal Reports class for the datewise stock report. The datewise page fills it with the
 * BarStock table and the Date parameter.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class Datewisebarstock1 : ReportClass {

        public Datewisebarstock1() {
        }

        public override string ResourceName {
            get {
                return "Datewisebarstock1.rpt";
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
        /// Namespace prefix plus ResourceName. Both getters return constants.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.Datewisebarstock1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
