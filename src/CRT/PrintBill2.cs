/*
 * Typed Crystal Reports class bound to PrintBill2.rpt. The resource names are constants, and
 * assigning to them has no effect.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class PrintBill2 : ReportClass {

        public PrintBill2() {
        }

        public override string ResourceName {
            get {
                return "PrintBill2.rpt";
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
        /// ResourceName prefixed with the class namespace, so the two always match.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.PrintBill2.rpt";
            }
            set {
                // do nothing
            }
        }
    }
}
