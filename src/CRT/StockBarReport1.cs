/*
 * Typed Crystal Reports class bound to StockBarReport1.rpt. Its resource names are constants that
 * assignment never changes.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class StockBarReport1 : ReportClass {

        public StockBarReport1() {
        }

        public override string ResourceName {
            get {
                return "StockBarReport1.rpt";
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
        /// Namespace-qualified form of ResourceName. Both getters are fixed.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.StockBarReport1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
