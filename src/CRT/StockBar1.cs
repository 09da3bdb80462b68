/*
 * Typed Crystal Reports class bound to StockBar1.rpt. All three overridden properties return
 * constants, and their setters discard values.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class StockBar1 : ReportClass {

        public StockBar1() {
        }

        public override string ResourceName {
            get {
                return "StockBar1.rpt";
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
        /// ResourceName with the namespace prefix, so the two stay in step.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.StockBar1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
