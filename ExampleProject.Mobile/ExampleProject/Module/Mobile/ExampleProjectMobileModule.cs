/*
 * Registers a sealed XAF module for the mobile platform that pulls in the main project module and
 * the system and report modules it depends on. It runs no database updates and adds nothing to
 * setup beyond the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Updating;

namespace ExampleProject.Module.Mobile {
    [ToolboxItemFilter("Xaf.Platform.Mobile")]
    public sealed class ExampleProjectMobileModule : ModuleBase {
        private IContainer components;

        public ExampleProjectMobileModule()
            : base() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the shared empty updater set, so this module never changes database schema or
        /// data.
        /// </summary>
        public override IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            return ModuleUpdater.EmptyModuleUpdaters;
        }

        public override void Setup(XafApplication application) {
            base.Setup(application);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These required types are loaded along with this module.
        /// </summary>
        private void InitializeComponent() {
            this.RequiredModuleTypes.Add(typeof(ExampleProjectModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.Mobile.SystemModule.SystemMobileModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.ReportsV2.Mobile.ReportsMobileModuleV2));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.ReportsV2.ReportsModuleV2));
        }
    }
    
}
