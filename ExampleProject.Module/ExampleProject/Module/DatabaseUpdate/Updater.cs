/*
 * Seeds report data after each schema update: if no ReportDataV2 named Voucher exists yet, one is
 * created with VEN_RUTA_CLI as its data type and committed at once. The before-schema hook only
 * defers to the base class.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Updating;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;
using DevExpress.Persistent.Validation;
using System.Drawing.Imaging;
using DevExpress.XtraPrinting.Native;
using DevExpress.Persistent.BaseImpl;
using MainDemo.Module.BusinessObjects.Prueba;
namespace ExampleProject.Module.DatabaseUpdate {
    // For more typical usage scenarios, be sure to check out https://docs.devexpress.com/eXpressAppFramework/DevExpress.ExpressApp.Updating.ModuleUpdater
    public class Updater : ModuleUpdater {
        public Updater(IObjectSpace objectSpace, Version currentDBVersion) :
            base(objectSpace, currentDBVersion) {
        }
        /// <summary>
        /// Runs after the schema is brought up to date, so the ReportDataV2 table exists when it is
        /// queried. The lookup by DisplayName keeps later runs from adding a second Voucher report.
        /// </summary>
        public override void UpdateDatabaseAfterUpdateSchema() {
            base.UpdateDatabaseAfterUpdateSchema();
            // The client stop's Voucher action opens this report.
            if(ObjectSpace.FindObject<ReportDataV2>(CriteriaOperator.Parse("DisplayName = 'Voucher'")) == null) {
                ReportDataV2 voucher = ObjectSpace.CreateObject<ReportDataV2>();
                voucher.DisplayName = "Voucher";
                voucher.DataTypeName = typeof(VEN_RUTA_CLI).FullName;
                ObjectSpace.CommitChanges();
            }
        }
        public override void UpdateDatabaseBeforeUpdateSchema() {
            base.UpdateDatabaseBeforeUpdateSchema();
        }
    }
}
