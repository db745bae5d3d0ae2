// Stands in for DevExpress, which is not served here: the namespaces that the project's files
// import but take nothing from. An empty namespace is not exported from an assembly, so this file
// is compiled into the module that imports them.
namespace DevExpress.Utils { }
namespace DevExpress.XtraPrinting.Native { }
namespace DevExpress.ExpressApp.DC { }
namespace DevExpress.ExpressApp.SystemModule { }
namespace DevExpress.Persistent.Base.General { }
namespace DevExpress.Persistent.Base.ReportsV2 { }
namespace DevExpress.Xpo.DB { }
