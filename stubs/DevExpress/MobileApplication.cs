// Stands in for the DevExpress XAF mobile client, which is not served here: a command shell, one
// command a line, that lists, opens, edits and saves objects, runs their actions (client scripts in
// Jint), checks the save rules and the appearance rules, and shows report previews.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.ConditionalAppearance;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.ReportsV2;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using DevExpress.Persistent.Validation;
using DevExpress.Xpo;
using DevExpress.XtraReports.UI;
using Jint;

namespace DevExpress.ExpressApp.Mobile {
    public abstract class MobileApplication : XafApplication {
        TextWriter output;
        DetailView view;

        public void Start(TextReader input, TextWriter output) {
            this.output = output;
            string line;
            while((line = input.ReadLine()) != null) {
                if(line.Trim().Length == 0) {
                    continue;
                }
                try {
                    Execute(line.Trim());
                } catch(Exception e) {
                    while(e is TargetInvocationException && e.InnerException != null) {
                        e = e.InnerException;
                    }
                    output.WriteLine("Error: " + e.Message);
                }
            }
            if(view != null) {
                CloseView(view);
                view = null;
            }
        }

        void Execute(string line) {
            string[] words = line.Split(' ', 2);
            string argument = words.Length > 1 ? words[1].Trim() : "";
            switch(words[0]) {
                case "list":
                    foreach(XPLiteObject obj in ((XPObjectSpace)CreateObjectSpace()).GetObjects(FindType(argument))) {
                        output.WriteLine(Describe(obj));
                    }
                    break;
                case "new": {
                    XPObjectSpace objectSpace = (XPObjectSpace)CreateObjectSpace();
                    Navigate(objectSpace, objectSpace.CreateObject(FindType(argument)), true);
                    break;
                }
                case "open": {
                    string[] args = argument.Split(' ', 2);
                    Open(FindType(args[0]), args.Length > 1 ? args[1].Trim() : "", true);
                    break;
                }
                case "show":
                    Show();
                    break;
                case "set":
                    Set(argument);
                    break;
                case "do":
                    Do(argument);
                    break;
                case "save":
                    Save();
                    break;
                case "logon":
                    PermissionPolicyUser user = CreateObjectSpace().FindObject<PermissionPolicyUser>(CriteriaOperator.Parse("UserName = ?", argument));
                    SecuritySystem.CurrentUserId = (user ?? throw new InvalidOperationException("No user " + argument + ".")).Oid;
                    break;
                default:
                    throw new InvalidOperationException("Unknown command " + words[0] + ".");
            }
        }

        Type FindType(string name) {
            return PersistentTypes.FirstOrDefault(t => t.Name == name) ?? throw new InvalidOperationException("No class " + name + ".");
        }

        DetailView CurrentView => view ?? throw new InvalidOperationException("No view is open.");

        void Open(Type type, string key, bool closeFirst) {
            XPObjectSpace objectSpace = (XPObjectSpace)CreateObjectSpace();
            object obj = objectSpace.GetObjectByKey(type, key) ?? throw new InvalidOperationException("No " + type.Name + " " + key + ".");
            Navigate(objectSpace, obj, closeFirst);
        }

        // A view opened from a command replaces the open one; a view that a client script navigates
        // to opens before the view it was called from closes.
        void Navigate(IObjectSpace objectSpace, object obj, bool closeFirst) {
            DetailView previous = view;
            if(closeFirst && previous != null) {
                CloseView(previous);
            }
            view = CreateDetailView(objectSpace, obj);
            if(obj is ReportDataV2 report) {
                Preview(report);
            }
            if(!closeFirst && previous != null) {
                CloseView(previous);
            }
        }

        void Preview(ReportDataV2 report) {
            XtraReport xtraReport = new XtraReport();
            ReportsModuleV2.FindReportsModule(Modules).ReportsDataSourceHelper.RaiseBeforeShowPreview(xtraReport);
            Type type = PersistentTypes.First(t => t.FullName == report.DataTypeName);
            CriteriaOperator filter = string.IsNullOrEmpty(xtraReport.FilterString) ? null : CriteriaOperator.Parse(xtraReport.FilterString);
            XPObjectSpace objectSpace = (XPObjectSpace)ReportDataProvider.ReportObjectSpaceProvider.CreateObjectSpace(type);
            output.WriteLine("Report " + report.DisplayName + " (" + type.Name + ")" + (filter == null ? "" : " where " + xtraReport.FilterString));
            foreach(XPLiteObject obj in objectSpace.GetObjects(type).Where(o => filter == null || filter.Fit(o))) {
                output.WriteLine(Describe(obj));
            }
        }

        void Show() {
            object obj = CurrentView.CurrentObject;
            XPClassInfo info = XPClassInfo.Get(obj.GetType());
            bool isNew = ((XPObjectSpace)view.ObjectSpace).Session.IsNewObject(obj);
            output.WriteLine(info.Type.Name + " " + (isNew ? "(new)" : Format(obj)));
            foreach(XPMemberInfo member in info.Columns.Concat(info.Collections)) {
                List<AppearanceAttribute> appearance = Appearance(obj, member.Property);
                if(!appearance.Any(a => a.Visibility == ViewItemVisibility.Hide)) {
                    string readOnly = appearance.Any(a => !a.Enabled) ? " (read-only)" : "";
                    output.WriteLine("  " + member.Name + ": " + Format(member.Property.GetValue(obj)) + readOnly);
                }
            }
            output.WriteLine("Actions: " + string.Join(", ", Actions().Select(a => a.Name)));
        }

        void Set(string argument) {
            string[] words = argument.Split(' ', 2);
            string text = words.Length > 1 ? words[1].Trim() : "";
            object obj = CurrentView.CurrentObject;
            XPMemberInfo member = XPClassInfo.Get(obj.GetType()).Columns.FirstOrDefault(m => m.Name == words[0])
                ?? throw new InvalidOperationException(obj.GetType().Name + " has no property " + words[0] + ".");
            if(Appearance(obj, member.Property).Any(a => !a.Enabled)) {
                throw new InvalidOperationException(member.Name + " is read-only.");
            }
            object value = text == "" ? XPClassInfo.FromDb(null, member.Type)
                : member.ReferenceType != null ? ((XPObjectSpace)view.ObjectSpace).GetObjectByKey(member.ReferenceType, text)
                    ?? throw new InvalidOperationException("No " + member.ReferenceType.Name + " " + text + ".")
                : member.Type.IsEnum ? Enum.Parse(member.Type, text)
                : member.Type == typeof(byte[]) ? File.ReadAllBytes(text)
                : XPClassInfo.FromDb(text, member.Type);
            member.Property.SetValue(obj, value);
        }

        void Do(string caption) {
            (string Name, string ConfirmationMessage, Action Run) action = Actions().FirstOrDefault(a => a.Name == caption);
            if(action.Run == null) {
                throw new InvalidOperationException("The action " + caption + " is not available.");
            }
            // The confirmation message is only printed here, and the action then runs anyway,
            // whereas XAF asks the user and runs the action only after they confirm.
            if(action.ConfirmationMessage != null) {
                output.WriteLine(action.ConfirmationMessage);
            }
            action.Run();
        }

        // The [Action] methods of the open object whose criteria hold, then the actions of the
        // view's controllers, by caption or, without one, by id.
        IEnumerable<(string Name, string ConfirmationMessage, Action Run)> Actions() {
            object obj = CurrentView.CurrentObject;
            foreach(MethodInfo method in obj.GetType().GetMethods()) {
                ActionAttribute attribute = method.GetCustomAttribute<ActionAttribute>();
                if(attribute != null && (attribute.TargetObjectsCriteria == null || CriteriaOperator.Parse(attribute.TargetObjectsCriteria).Fit(obj))) {
                    yield return (attribute.Caption ?? method.Name, attribute.ConfirmationMessage, () => method.Invoke(obj, null));
                }
            }
            foreach(ActionBase action in view.Controllers.SelectMany(c => c.Actions)) {
                yield return (action.Caption ?? action.Id, action.ConfirmationMessage, () => RunClientScript(action.ClientScript));
            }
        }

        void RunClientScript(string script) {
            if(script == null) {
                return;
            }
            Engine engine = new Engine();
            engine.SetValue("navigateToDetailView", new Action<string, string>((viewId, key) =>
                Open(PersistentTypes.First(t => FindDetailViewId(t) == viewId.Split('$')[0]), key, false)));
            engine.Execute("var DevExpress = { ExpressApp: { Mobile: { navigateToDetailView: navigateToDetailView } } };");
            engine.Execute(script);
        }

        void Save() {
            XPObjectSpace objectSpace = (XPObjectSpace)CurrentView.ObjectSpace;
            List<string> broken = objectSpace.ModifiedObjects.SelectMany(o => o.GetType().GetProperties()
                .SelectMany(p => p.GetCustomAttributes<RuleBaseAttribute>().Select(r => r.Check(p.Name, p.GetValue(o)))))
                .Where(message => message != null).ToList();
            if(broken.Count > 0) {
                broken.ForEach(message => output.WriteLine("Error: " + message));
                return;
            }
            objectSpace.CommitChanges();
            output.WriteLine("Saved.");
        }

        /// <summary>
        /// Only rules whose Context is exactly DetailView apply here, whereas XAF also applies
        /// rules whose Context is Any.
        /// </summary>
        static List<AppearanceAttribute> Appearance(object obj, PropertyInfo property) {
            return property.GetCustomAttributes<AppearanceAttribute>()
                .Where(a => a.Context == "DetailView" && (a.Criteria == null || CriteriaOperator.Parse(a.Criteria).Fit(obj))).ToList();
        }

        // One line an object: its key, then the stored values that are not the default.
        static string Describe(XPLiteObject obj) {
            XPClassInfo info = XPClassInfo.Get(obj.GetType());
            IEnumerable<string> values = info.Columns.Where(m => !m.IsKey)
                .Select(m => (m.Name, Value: m.Property.GetValue(obj)))
                .Where(v => v.Value != null && !Equals(v.Value, "") && !Equals(v.Value, XPClassInfo.FromDb(null, v.Value.GetType())))
                .Select(v => v.Name + "=" + Format(v.Value));
            return Format(obj) + ": " + string.Join(", ", values);
        }

        static string Format(object value) {
            switch(value) {
                case null: return "";
                case XPLiteObject obj: return Format(XPClassInfo.KeyOf(obj));
                case XPBaseCollection collection: return string.Join(", ", collection.Cast<object>().Select(Format));
                case DateTime date: return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case byte[] bytes: return bytes.Length + " bytes";
                case IFormattable formattable: return formattable.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }
    }
}
