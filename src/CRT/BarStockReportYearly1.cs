/*
 * Ties the BarStockReportYearly1.rpt report embedded in the assembly to a Crystal Reports
 * ReportClass, so creating an instance gives a loadable report.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class BarStockReportYearly1 : ReportClass {

        public BarStockReportYearly1() {
        }

        /// <summary>
        /// This setter and the ones below ignore the value, so the resource names and the generator
        /// flag stay fixed.
        /// </summary>
        public override string ResourceName {
            get {
                return "BarStockReportYearly1.rpt";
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
        /// The namespace-qualified form of ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.BarStockReportYearly1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
