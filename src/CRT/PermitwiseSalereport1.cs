/*
 * Typed Crystal Reports class for the permit distribution report. It reads the PermitSale and
 * TBLPermitHolder tables and is given no parameters.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class PermitwiseSalereport1 : ReportClass {

        public PermitwiseSalereport1() {
        }

        public override string ResourceName {
            get {
                return "PermitwiseSalereport1.rpt";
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
        /// Namespace-qualified version of ResourceName. It is a constant that setting does not
        /// change.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.PermitwiseSalereport1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
