// Stands in for DevExpress.Persistent (Base, Validation, BaseImpl) and the conditional appearance
// module, which are not served here: the attributes that the business objects declare, the save
// rules that the host checks, and the stored classes that the host brings (users, reports).
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.ExpressApp.Editors;
using DevExpress.Xpo;

namespace DevExpress.Persistent.Base {
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ActionAttribute : Attribute {
        public string Caption { get; set; }
        public string ConfirmationMessage { get; set; }
        public string TargetObjectsCriteria { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ImageEditorAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ImmediatePostDataAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultClassOptionsAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class VisibleInReportsAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ImageNameAttribute : Attribute {
        public ImageNameAttribute(string imageName) { ImageName = imageName; }
        public string ImageName { get; }
    }

    /// <summary>
    /// Only Tools exists here, whereas XAF's PredefinedCategory has many more values, such as Edit
    /// and View.
    /// </summary>
    public enum PredefinedCategory { Tools }
}

namespace DevExpress.Persistent.Validation {
    public enum DefaultContexts { Save }

    // A save rule on a property: Check gives the broken rule's message, or null when it holds.
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public abstract class RuleBaseAttribute : Attribute {
        protected RuleBaseAttribute(string id, DefaultContexts targetContexts, string messageTemplate) {
            Id = id;
            TargetContexts = targetContexts;
            MessageTemplate = messageTemplate;
        }
        public string Id { get; }
        public DefaultContexts TargetContexts { get; }
        public string MessageTemplate { get; }
        internal string Check(string propertyName, object value) {
            string defaultMessage = Check(value);
            // A message template is returned as written here, with no placeholder such as
            // {TargetPropertyName} filled in as XAF does.
            return defaultMessage == null ? null : MessageTemplate ?? propertyName + " " + defaultMessage;
        }
        protected abstract string Check(object value);
    }

    public sealed class RuleRequiredFieldAttribute : RuleBaseAttribute {
        public RuleRequiredFieldAttribute(string id, DefaultContexts targetContexts, string messageTemplate) : base(id, targetContexts, messageTemplate) { }
        protected override string Check(object value) {
            bool empty = value == null || Equals(value, "") || (value.GetType().IsValueType && Equals(value, Activator.CreateInstance(value.GetType())));
            return empty ? "must not be empty." : null;
        }
    }

    public sealed class RuleRangeAttribute : RuleBaseAttribute {
        public RuleRangeAttribute(string id, DefaultContexts targetContexts, object minimumValue, object maximumValue) : base(id, targetContexts, null) {
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
        }
        public object MinimumValue { get; }
        public object MaximumValue { get; }
        protected override string Check(object value) {
            object min = Convert.ChangeType(MinimumValue, value.GetType(), CultureInfo.InvariantCulture);
            object max = Convert.ChangeType(MaximumValue, value.GetType(), CultureInfo.InvariantCulture);
            bool inRange = Comparer<object>.Default.Compare(value, min) >= 0 && Comparer<object>.Default.Compare(value, max) <= 0;
            return inRange ? null : "must be from " + MinimumValue + " to " + MaximumValue + ".";
        }
    }
}

namespace DevExpress.ExpressApp.ConditionalAppearance {
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class AppearanceAttribute : Attribute {
        public AppearanceAttribute(string id) { Id = id; }
        public string Id { get; }
        public string Criteria { get; set; }
        /// <summary>
        /// Context has no default here, whereas XAF defaults it to Any, so a rule must name
        /// DetailView for the host to apply it.
        /// </summary>
        public string Context { get; set; }
        public bool Enabled { get; set; } = true;
        public ViewItemVisibility Visibility { get; set; } = ViewItemVisibility.Show;
    }
}

namespace DevExpress.Persistent.BaseImpl.PermissionPolicy {
    /// <summary>
    /// This user holds only a key and a user name, whereas XAF's user also stores a password, roles
    /// and an active flag.
    /// </summary>
    public class PermissionPolicyUser : XPLiteObject {
        Guid oid;
        string userName;
        public PermissionPolicyUser(Session session) : base(session) { }
        [Key(true)]
        public Guid Oid {
            get { return oid; }
            set { SetPropertyValue("Oid", ref oid, value); }
        }
        public string UserName {
            get { return userName; }
            set { SetPropertyValue("UserName", ref userName, value); }
        }
    }
}

namespace DevExpress.Persistent.BaseImpl {
    // A stored report: its name and the full name of the class whose objects it lists.
    public class ReportDataV2 : XPLiteObject {
        Guid oid;
        string displayName;
        string dataTypeName;
        public ReportDataV2(Session session) : base(session) { }
        [Key(true)]
        public Guid Oid {
            get { return oid; }
            set { SetPropertyValue("Oid", ref oid, value); }
        }
        public string DisplayName {
            get { return displayName; }
            set { SetPropertyValue("DisplayName", ref displayName, value); }
        }
        public string DataTypeName {
            get { return dataTypeName; }
            set { SetPropertyValue("DataTypeName", ref dataTypeName, value); }
        }
    }
}
