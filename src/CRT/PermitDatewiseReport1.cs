/*
 * Describes the permit date-wise Crystal report as a typed ReportClass whose layout lives in an
 * embedded .rpt resource. The resource-name properties tell the base class which resource to load.
 * The other properties give named, positional access to the loaded sections and its two date
 * parameters. CachedPermitDatewiseReport1 creates its instances.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace BARANDRESTORENT_WPF_.CRT {
    public class PermitDatewiseReport1 : ReportClass {

        public PermitDatewiseReport1() {
        }

        /// <summary>
        /// Short file name of the embedded report; the setter ignores assignments, so the name
        /// cannot be redirected at run time.
        /// </summary>
        public override string ResourceName {
            get {
                return "PermitDatewiseReport1.rpt";
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Fixed at true; as with the other overrides here, writes are discarded.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
                // do nothing
            }
        }

        /// <summary>
        /// Namespace-qualified resource name matching the CRT folder namespace; renaming the .rpt
        /// file or the namespace without changing this string leaves the base class looking for a
        /// resource that does not exist.
        /// </summary>
        public override string FullResourceName {
            get {
                return "BARANDRESTORENT_WPF_.CRT.PermitDatewiseReport1.rpt";
            }
            set {
                // do nothing
            }
        }
        
        /// <summary>
        /// Each section property reads ReportDefinition.Sections by index, 0 through 6 here, so the
        /// order must match the section order in the .rpt; adding or moving a section in the layout
        /// shifts which section each name returns.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        
        /// <summary>
        /// Index 2 is the group header and index 4 its footer, with Section3 between them at index
        /// 3.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        
        /// <summary>
        /// Parameters are also read by position, from-date at index 0 and to-date at index 1, so
        /// reordering them in the .rpt swaps what these two properties return.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.Shared.IParameterField Parameter_Fromdate {
            get {
                return this.DataDefinition.ParameterFields[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_Todate {
            get {
                return this.DataDefinition.ParameterFields[1];
            }
        }
    }
}
