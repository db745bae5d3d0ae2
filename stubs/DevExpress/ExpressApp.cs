// Stands in for DevExpress XAF (the application framework and its mobile and report modules),
// which is not served here: modules, updaters, object spaces, detail views, controllers, actions,
// view items and reports, as far as the project's files use them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Updating;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using DevExpress.XtraReports.UI;

namespace DevExpress.ExpressApp {
    public interface IObjectSpace : IDisposable {
        T CreateObject<T>();
        T FindObject<T>(CriteriaOperator criteria);
        void CommitChanges();
    }

    public static class SecuritySystem {
        public static object CurrentUserId { get; internal set; }
    }

    public class ModuleList : List<ModuleBase> { }

    public class ModuleBase : Component {
        public List<Type> RequiredModuleTypes { get; } = new List<Type>();
        public XafApplication Application { get; private set; }
        public virtual void Setup(XafApplication application) {
            Application = application;
        }
        public virtual IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            return ModuleUpdater.EmptyModuleUpdaters;
        }
    }

    public abstract class XafApplication {
        public ModuleList Modules { get; } = new ModuleList();
        public string ConnectionString { get; set; }
        internal List<Type> PersistentTypes { get; private set; }
        List<Type> controllerTypes;

        // Loads the required modules, sets them up, creates the tables of the persistent classes
        // of their assemblies and runs their updaters; the database is brought up to date on every
        // start.
        public void Setup() {
            SecuritySystem.CurrentUserId = null;
            for(int i = 0; i < Modules.Count; i++) {
                foreach(Type required in Modules[i].RequiredModuleTypes.Where(t => !Modules.Any(m => m.GetType() == t))) {
                    Modules.Add((ModuleBase)Activator.CreateInstance(required));
                }
            }
            foreach(ModuleBase module in Modules) {
                module.Setup(this);
            }
            List<Type> types = Modules.Select(m => m.GetType().Assembly).Distinct().SelectMany(a => a.GetTypes())
                .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition).OrderBy(t => t.FullName).ToList();
            PersistentTypes = types.Where(t => t.IsSubclassOf(typeof(XPLiteObject))).ToList();
            controllerTypes = types.Where(t => t.IsSubclassOf(typeof(Controller))).ToList();
            XPObjectSpace objectSpace = (XPObjectSpace)CreateObjectSpace();
            // Each updater is given version 0.0 as the database version here, whereas XAF passes
            // the module version it has stored in the database.
            List<ModuleUpdater> updaters = Modules.SelectMany(m => m.GetModuleUpdaters(objectSpace, new Version())).ToList();
            updaters.ForEach(u => u.UpdateDatabaseBeforeUpdateSchema());
            objectSpace.Session.UpdateSchema(PersistentTypes.ToArray());
            updaters.ForEach(u => u.UpdateDatabaseAfterUpdateSchema());
            objectSpace.CommitChanges();
        }

        public IObjectSpace CreateObjectSpace() {
            return new XPObjectSpace(new UnitOfWork(ConnectionString));
        }

        public string FindDetailViewId(Type objectType) {
            // The id comes from the class name alone here, whereas XAF reads the default detail
            // view id from the application model, which can name another view.
            return objectType.Name + "_DetailView";
        }

        // Opens a detail view and activates the controllers that fit it.
        internal DetailView CreateDetailView(IObjectSpace objectSpace, object obj) {
            DetailView view = new DetailView(FindDetailViewId(obj.GetType()), objectSpace, obj);
            foreach(Type type in controllerTypes.Where(t => Fits(t, view))) {
                Controller controller = (Controller)Activator.CreateInstance(type);
                controller.Application = this;
                controller.View = view;
                view.Controllers.Add(controller);
                controller.Activate();
            }
            return view;
        }

        internal void CloseView(DetailView view) {
            foreach(Controller controller in view.Controllers) {
                controller.Deactivate();
                controller.Dispose();
            }
            view.Controllers.Clear();
        }

        /// <summary>
        /// Only controllers derived from ObjectViewController&lt;,&gt; are ever activated here,
        /// whereas XAF also activates a plain ViewController or a ViewController&lt;TView&gt; for
        /// views of its target type.
        /// </summary>
        static bool Fits(Type controllerType, DetailView view) {
            for(Type type = controllerType; type != null; type = type.BaseType) {
                if(type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ObjectViewController<,>)) {
                    Type[] arguments = type.GetGenericArguments();
                    return arguments[0].IsInstanceOfType(view) && arguments[1].IsAssignableFrom(view.ObjectType);
                }
            }
            return false;
        }
    }

    public abstract class View {
        protected View(string id) { Id = id; }
        public string Id { get; }
    }

    public abstract class ObjectView : View {
        protected ObjectView(string id, IObjectSpace objectSpace, object currentObject) : base(id) {
            ObjectSpace = objectSpace;
            CurrentObject = currentObject;
        }
        public IObjectSpace ObjectSpace { get; }
        public object CurrentObject { get; }
        public Type ObjectType => CurrentObject.GetType();
    }

    public class DetailView : ObjectView {
        public DetailView(string id, IObjectSpace objectSpace, object currentObject) : base(id, objectSpace, currentObject) { }
        internal List<Controller> Controllers { get; } = new List<Controller>();
    }

    public class Controller : Component {
        public List<ActionBase> Actions { get; } = new List<ActionBase>();
        public XafApplication Application { get; internal set; }
        internal View View { get; set; }
        internal void Activate() => OnActivated();
        internal void Deactivate() => OnDeactivated();
        protected virtual void OnActivated() { }
        protected virtual void OnDeactivated() { }
    }

    public class ViewController<TView> : Controller where TView : View {
        public new TView View => (TView)base.View;
    }

    public class ObjectViewController<TView, TObject> : ViewController<TView> where TView : ObjectView {
        public TObject ViewCurrentObject => (TObject)View.CurrentObject;
    }
}

namespace DevExpress.ExpressApp.Xpo {
    public class XPObjectSpace : IObjectSpace {
        public XPObjectSpace(UnitOfWork session) { Session = session; }
        public UnitOfWork Session { get; }
        internal IEnumerable<XPLiteObject> ModifiedObjects => Session.ModifiedObjects;
        public T CreateObject<T>() => (T)CreateObject(typeof(T));
        public object CreateObject(Type type) => Activator.CreateInstance(type, Session);
        public object GetObjectByKey(Type type, object key) => Session.GetObjectByKey(type, key);
        public T FindObject<T>(CriteriaOperator criteria) => (T)(object)Session.GetObjects(typeof(T), criteria).FirstOrDefault();
        internal List<XPLiteObject> GetObjects(Type type) => Session.GetObjects(type, null);
        public void CommitChanges() => Session.CommitChanges();
        public void Dispose() => Session.Dispose();
    }
}

namespace DevExpress.ExpressApp.Updating {
    public class ModuleUpdater {
        public static readonly ModuleUpdater[] EmptyModuleUpdaters = new ModuleUpdater[0];
        public ModuleUpdater(IObjectSpace objectSpace, Version currentDBVersion) {
            ObjectSpace = objectSpace;
            CurrentDBVersion = currentDBVersion;
        }
        protected IObjectSpace ObjectSpace { get; }
        protected Version CurrentDBVersion { get; }
        public virtual void UpdateDatabaseBeforeUpdateSchema() { }
        public virtual void UpdateDatabaseAfterUpdateSchema() { }
    }
}

namespace DevExpress.ExpressApp.Actions {
    public abstract class ActionBase : Component {
        protected ActionBase() { }
        protected ActionBase(Controller owner, string id) {
            Id = id;
            owner.Actions.Add(this);
        }
        public string Id { get; set; }
        public string Caption { get; set; }
        public string ConfirmationMessage { get; set; }
        public string ToolTip { get; set; }
        internal string ClientScript { get; private set; }
        // The script that the client runs when the action is executed.
        public void RegisterClientScriptOnExecute(string actionId, string script) {
            ClientScript = script;
        }
    }

    public class PopupWindowShowAction : ActionBase {
        public PopupWindowShowAction(IContainer container) {
            container.Add(this);
        }
        public PopupWindowShowAction(Controller owner, string id, DevExpress.Persistent.Base.PredefinedCategory category) : base(owner, id) { }
        public string AcceptButtonCaption { get; set; }
        public string CancelButtonCaption { get; set; }
    }
}

namespace DevExpress.ExpressApp.Editors {
    public enum ViewItemVisibility { Show, Hide }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewItemAttribute : Attribute {
        public ViewItemAttribute(Type modelNodeType) { ModelNodeType = modelNodeType; }
        public Type ModelNodeType { get; }
    }

    public abstract class ViewItem {
        protected ViewItem(Type objectType, string id) {
            ObjectType = objectType;
            Id = id;
        }
        public Type ObjectType { get; }
        public string Id { get; }
        public object Control { get; private set; }
        protected abstract object CreateControlCore();
        public void CreateControl() {
            Control = CreateControlCore();
        }
    }
}

namespace DevExpress.ExpressApp.Model {
    public interface IModelViewItem {
        string Id { get; }
    }
}

namespace DevExpress.ExpressApp.Mobile.MobileModel {
    // A client component: its client properties, and the Type that picks the widget drawing it.
    public class TitledComponent : Dictionary<string, object> {
        public string Type { get; set; }
    }
}

namespace DevExpress.ExpressApp.Mobile.SystemModule {
    public sealed class SystemMobileModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public sealed class ReportsMobileModuleV2 : ModuleBase { }
}

namespace DevExpress.XtraReports.UI {
    public class XtraReport {
        public string FilterString { get; set; }
    }
}

namespace DevExpress.ExpressApp.ReportsV2 {
    public class BeforeShowPreviewEventArgs : EventArgs {
        public BeforeShowPreviewEventArgs(XtraReport report) { Report = report; }
        public XtraReport Report { get; }
    }

    public class ReportsDataSourceHelper {
        public event EventHandler<BeforeShowPreviewEventArgs> BeforeShowPreview;
        internal void RaiseBeforeShowPreview(XtraReport report) {
            BeforeShowPreview?.Invoke(this, new BeforeShowPreviewEventArgs(report));
        }
    }

    public interface IReportObjectSpaceProvider {
        IObjectSpace CreateObjectSpace(Type type);
    }

    public static class ReportDataProvider {
        public static IReportObjectSpaceProvider ReportObjectSpaceProvider { get; set; }
    }

    public sealed class ReportsModuleV2 : ModuleBase, IReportObjectSpaceProvider {
        /// <summary>
        /// ReportDataType is fixed to ReportDataV2 here, whereas XAF lets the application set it to
        /// another report data class.
        /// </summary>
        public Type ReportDataType => typeof(ReportDataV2);
        public ReportsDataSourceHelper ReportsDataSourceHelper { get; } = new ReportsDataSourceHelper();
        public static ReportsModuleV2 FindReportsModule(ModuleList modules) {
            return modules.OfType<ReportsModuleV2>().FirstOrDefault();
        }
        public override void Setup(XafApplication application) {
            base.Setup(application);
            ReportDataProvider.ReportObjectSpaceProvider = this;
        }
        IObjectSpace IReportObjectSpaceProvider.CreateObjectSpace(Type type) => Application.CreateObjectSpace();
    }
}
