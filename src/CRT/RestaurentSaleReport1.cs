/*
 * Typed Crystal Reports class for the restaurant sale report. The sale page gives it the
 * TBLBookTableDetail table and the Fromdate and Todate parameters.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class RestaurentSaleReport1 : ReportClass {

        public RestaurentSaleReport1() {
        }

        public override string ResourceName {
            get {
                return "RestaurentSaleReport1.rpt";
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
        /// Namespace prefix plus ResourceName. Setting it changes nothing.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.RestaurentSaleReport1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
