/*
 * Typed Crystal Reports class bound to PrintBillCustomer.rpt. Its resource names are constants
 * that assignment cannot change.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class PrintBillCustomer : ReportClass {

        public PrintBillCustomer() {
        }

        public override string ResourceName {
            get {
                return "PrintBillCustomer.rpt";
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
        /// ResourceName prefixed with the namespace. Both getters return constants.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.PrintBillCustomer.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
