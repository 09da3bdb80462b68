/*
 * Typed Crystal Reports class for the restaurant purchase report. It is fed the
 * TBLRestaurantstockentry table and the Fromdate and Todate parameters.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class RestaurentDatewisepurchesReport1 : ReportClass {

        public RestaurentDatewisepurchesReport1() {
        }

        public override string ResourceName {
            get {
                return "RestaurentDatewisepurchesReport1.rpt";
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
        /// Namespace-qualified form of ResourceName. It is fixed, so the two names always agree.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.RestaurentDatewisepurchesReport1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
