/*
 * Wraps the permit date-wise report in a component the Crystal Reports caching layer can use. The
 * cache reads the fixed settings below, calls CreateReport for a fresh report and calls
 * GetCustomizedCacheKey to pick its cache entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace BARANDRESTORENT_WPF_.CRT {

    [ToolboxBitmapAttribute(typeof(ExportOptions), "report.bmp")]
    public class CachedPermitDatewiseReport1 : Component, ICachedReport {

        public CachedPermitDatewiseReport1() {
        }

        /// <summary>
        /// Always true; the empty setter discards any assignment, so caching cannot be turned off
        /// through this property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }

        /// <summary>
        /// Always false, so the cache is told this report does not share database logon info;
        /// writes are ignored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }

        /// <summary>
        /// Builds a new PermitDatewiseReport1 on every call and gives it this component's Site, so
        /// the report sits in the same container.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            PermitDatewiseReport1 rptDoc = new PermitDatewiseReport1();
            rptDoc.Site = this.Site;
            return rptDoc;
        }

        /// <summary>
        /// Returns null for every request, so no custom key is ever supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            string key = null;
            // The key will by default is used to find cached reports. If two
            // reports have the same key, then the same cached page will be
            // returned for both reports. In some cases this can cause problems.
            // To avoid this override this method to return a customized key for
            // this report.
            return key;
        }
    }
}
