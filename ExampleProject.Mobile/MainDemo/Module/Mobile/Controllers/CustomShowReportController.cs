/*
 * Adds a "Voucher" popup action to detail views of VEN_RUTA_CLI, filtering the Voucher report's
 * preview to the shown record. On activation it finds the stored report named 'Voucher' and binds
 * a client script that navigates to its detail view. It also attaches a BeforeShowPreview handler
 * to the reports module. The module and the handler are kept in fields so that deactivation
 * removes exactly that handler again.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.ReportsV2;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.Base;
using DevExpress.Data.Filtering;
using System.Globalization;
using MainDemo.Module.BusinessObjects.Prueba;

namespace MainDemo.Module.Mobile.Controllers
{
    public class CustomShowReportController : ObjectViewController<DetailView, VEN_RUTA_CLI>
    {
        /// <summary>
        /// Built in the constructor under the id "Voucher"; OnActivated binds the navigation script
        /// to its id.
        /// </summary>
        PopupWindowShowAction action;
        private IContainer components;
        private PopupWindowShowAction popupWindowShowAction;
        /// <summary>
        /// Kept with the handler so OnDeactivated unsubscribes the same delegate from the same
        /// module; otherwise it would stay attached after the view closes.
        /// </summary>
        private ReportsModuleV2 previewModule;
        private EventHandler<BeforeShowPreviewEventArgs> beforeShowPreviewHandler;
        public CustomShowReportController()
        {
            InitializeComponent();
            action = new PopupWindowShowAction(this, "Voucher", PredefinedCategory.Tools);

        }
        protected override void OnActivated()
        {
            base.OnActivated();
            // Without a reports module, no script or handler is set up.
            ReportsModuleV2 module = ReportsModuleV2.FindReportsModule(Application.Modules);
            if (module != null)
            {
                Type reportDataType = module.ReportDataType;
                CriteriaOperator criteria = CriteriaOperator.Parse("DisplayName = 'Voucher'");
                using IObjectSpace reportObjectSpace = ReportDataProvider.ReportObjectSpaceProvider.CreateObjectSpace(reportDataType);
                ReportDataV2 reportData = reportObjectSpace.FindObject<ReportDataV2>(criteria);
                // The client script opens the report's detail view for the stored record whose
                // DisplayName is 'Voucher'; without that record no script is registered. The
                // invariant culture keeps the Oid text the same whatever the server locale.
                if (reportData != null)
                {
                    var windowShowActionJs = string.Format(CultureInfo.InvariantCulture, "DevExpress.ExpressApp.Mobile.navigateToDetailView('{0}$View', '{1}');", Application.FindDetailViewId(reportDataType), reportData.Oid);
                    action.RegisterClientScriptOnExecute(action.Id, windowShowActionJs);
                }
               
                // The handler is attached only if an object is current at activation time.
                if (ViewCurrentObject != null)
                {
                    beforeShowPreviewHandler = (s, e) =>
                    {
                        // ViewCurrentObject is read when the preview fires, not at activation. For
                        // example, if the record's ID_VEN_RUTA_CLI is 42, the report is filtered
                        // to rows whose ID_VEN_RUTA_CLI equals 42.
                        e.Report.FilterString = CriteriaOperator.Parse("[ID_VEN_RUTA_CLI]=?", ViewCurrentObject.ID_VEN_RUTA_CLI).ToString();
                    };
                    previewModule = module;
                    module.ReportsDataSourceHelper.BeforeShowPreview += beforeShowPreviewHandler;
                }
            }
        }
        protected override void OnDeactivated()
        {
            // Both fields are null when activation found no module or no current object, so there
            // is nothing to remove.
            if (previewModule != null && beforeShowPreviewHandler != null)
            {
                previewModule.ReportsDataSourceHelper.BeforeShowPreview -= beforeShowPreviewHandler;
            }
            previewModule = null;
            beforeShowPreviewHandler = null;
            base.OnDeactivated();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This popup action is owned by the components container, which Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            popupWindowShowAction = new PopupWindowShowAction(components);
            popupWindowShowAction.AcceptButtonCaption = null;
            popupWindowShowAction.CancelButtonCaption = null;
            popupWindowShowAction.Caption = null;
            popupWindowShowAction.ConfirmationMessage = null;
            popupWindowShowAction.Id = "470be12b-ae5d-4f46-b41a-effaeff188fc";
            popupWindowShowAction.ToolTip = null;
            Actions.Add(popupWindowShowAction);
        }
    }
}
