/*
 * Typed Crystal Reports class for the cancelled-bill report. The cancel bill page feeds it the
 * TBLCancelBill table and the Fromdate and Todate parameters.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class CancelBillReport1 : ReportClass {

        public CancelBillReport1() {
        }

        public override string ResourceName {
            get {
                return "CancelBillReport1.rpt";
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
        /// The namespace-qualified form of ResourceName. Both getters return constants, so the two
        /// names always agree.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.CancelBillReport1.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
