/*
 * Typed Crystal Reports class for the kitchen report. The kitchen page feeds it the KitchenStock
 * table with one row per restaurant item.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class RestroKitchenReport1 : ReportClass {

        public RestroKitchenReport1() {
        }

        public override string ResourceName {
            get {
                return "RestroKitchenReport1.rpt";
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
        /// Namespace-qualified form of ResourceName. Both getters return constants.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.RestroKitchenReport1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
