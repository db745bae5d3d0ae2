// Stands in for DevExpress XPO, which is not served here: persistent objects stored in SQLite
// through Microsoft.Data.Sqlite, one table per class and one column per stored property.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using Microsoft.Data.Sqlite;

namespace DevExpress.Xpo {
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class KeyAttribute : Attribute {
        public KeyAttribute() { }
        public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
        public bool AutoGenerate { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AssociationAttribute : Attribute {
        public AssociationAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SizeAttribute : Attribute {
        public const int Unlimited = -1;
        public SizeAttribute(int size) { Size = size; }
        public int Size { get; }
    }

    /// <summary>
    /// Nothing here reads this attribute, so UpdateSchema creates no index for it; XPO's schema
    /// update does create an index for an [Indexed] member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IndexedAttribute : Attribute {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ColumnDbDefaultValueAttribute : Attribute {
        public ColumnDbDefaultValueAttribute(string value) { Value = value; }
        public string Value { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MemberDesignTimeVisibilityAttribute : Attribute {
        public MemberDesignTimeVisibilityAttribute(bool isVisible) { IsVisible = isVisible; }
        public bool IsVisible { get; }
    }

    public class XPLiteObject {
        readonly Dictionary<string, XPBaseCollection> collections = new Dictionary<string, XPBaseCollection>();

        public XPLiteObject(Session session) {
            Session = session;
            IsLoading = session.IsObjectLoading;
            if(IsLoading) {
                return;
            }
            XPMemberInfo key = XPClassInfo.Get(GetType()).Key;
            if(key.AutoGenerate && key.Type == typeof(Guid)) {
                key.Property.SetValue(this, Guid.NewGuid());
            }
            session.RegisterNew(this);
            AfterConstruction();
        }
        public Session Session { get; }
        public bool IsLoading { get; internal set; }
        public bool IsSaving { get; internal set; }

        public virtual void AfterConstruction() { }
        protected internal virtual void OnLoaded() { }
        // The change notification: it marks the object changed in its session.
        protected virtual void OnChanged(string propertyName, object oldValue, object newValue) {
            if(!IsLoading) {
                Session.RegisterChanged(this);
            }
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue) {
            if(EqualityComparer<T>.Default.Equals(propertyValueHolder, newValue)) {
                return false;
            }
            T oldValue = propertyValueHolder;
            propertyValueHolder = newValue;
            XPMemberInfo member = XPClassInfo.Get(GetType()).FindMember(propertyName);
            if(member != null && member.Partner != null) {
                (oldValue as XPLiteObject)?.FindLoadedCollection(member.Partner)?.Remove(this);
                (newValue as XPLiteObject)?.FindLoadedCollection(member.Partner)?.Add(this);
            }
            if(!IsLoading) {
                OnChanged(propertyName, oldValue, newValue);
            }
            return true;
        }

        protected XPCollection<T> GetCollection<T>(string propertyName) where T : XPLiteObject {
            if(!collections.TryGetValue(propertyName, out XPBaseCollection collection)) {
                XPMemberInfo reference = XPClassInfo.Get(GetType()).FindMember(propertyName).PartnerMember;
                collection = new XPCollection<T>(Session.GetAssociated(this, reference));
                collections.Add(propertyName, collection);
            }
            return (XPCollection<T>)collection;
        }

        internal XPBaseCollection FindLoadedCollection(string propertyName) {
            collections.TryGetValue(propertyName, out XPBaseCollection collection);
            return collection;
        }
    }

    public abstract class XPBaseCollection : IEnumerable {
        protected readonly List<XPLiteObject> Items;
        protected XPBaseCollection(List<XPLiteObject> items) { Items = items; }
        public int Count => Items.Count;
        internal void Add(XPLiteObject item) {
            if(!Items.Contains(item)) {
                Items.Add(item);
            }
        }
        internal void Remove(XPLiteObject item) => Items.Remove(item);
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    public sealed class XPCollection<T> : XPBaseCollection, IEnumerable<T> where T : XPLiteObject {
        internal XPCollection(List<XPLiteObject> items) : base(items) { }
        public IEnumerator<T> GetEnumerator() => Items.Cast<T>().GetEnumerator();
    }

    public class Session : IDisposable {
        readonly Dictionary<(Type, object), XPLiteObject> identityMap = new Dictionary<(Type, object), XPLiteObject>();
        readonly HashSet<XPLiteObject> newObjects = new HashSet<XPLiteObject>();
        readonly List<XPLiteObject> modified = new List<XPLiteObject>();

        public Session(string connectionString) { ConnectionString = connectionString; }
        public string ConnectionString { get; }
        internal bool IsObjectLoading { get; private set; }
        internal IList<XPLiteObject> ModifiedObjects => modified;
        public bool IsNewObject(object obj) => newObjects.Contains(obj as XPLiteObject);
        // Lets go of the loaded, new and changed objects; the connections close after each command.
        public void Dispose() {
            identityMap.Clear();
            newObjects.Clear();
            modified.Clear();
        }

        internal void RegisterNew(XPLiteObject obj) {
            newObjects.Add(obj);
            RegisterChanged(obj);
        }
        internal void RegisterChanged(XPLiteObject obj) {
            if(!modified.Contains(obj)) {
                modified.Add(obj);
            }
        }

        SqliteConnection Open() {
            SqliteConnection connection = new SqliteConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        public object ExecuteScalar(string sql) {
            using(SqliteConnection connection = Open())
            using(SqliteCommand command = connection.CreateCommand()) {
                command.CommandText = sql;
                object result = command.ExecuteScalar();
                return result is DBNull ? null : result;
            }
        }

        public void UpdateSchema(params Type[] types) {
            using(SqliteConnection connection = Open()) {
                foreach(Type type in types) {
                    XPClassInfo info = XPClassInfo.Get(type);
                    IEnumerable<string> columns = info.Columns.Select(m => "\"" + m.Name + "\" " + m.ColumnDefinition);
                    using(SqliteCommand command = connection.CreateCommand()) {
                        // CREATE TABLE IF NOT EXISTS leaves a table that already exists as it is,
                        // so a stored property added later gets no column; XPO's schema update
                        // adds missing columns to existing tables.
                        command.CommandText = "CREATE TABLE IF NOT EXISTS \"" + info.Table + "\" (" + string.Join(", ", columns) + ")";
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        public T FindObject<T>(CriteriaOperator criteria) where T : XPLiteObject {
            return (T)GetObjects(typeof(T), criteria).FirstOrDefault();
        }

        public object GetObjectByKey(Type type, object key) {
            XPMemberInfo keyMember = XPClassInfo.Get(type).Key;
            key = XPClassInfo.FromDb(key, keyMember.Type);
            if(identityMap.TryGetValue((type, key), out XPLiteObject obj)) {
                return obj;
            }
            return Query(type, keyMember.Name, key).FirstOrDefault();
        }

        internal List<XPLiteObject> GetObjects(Type type, CriteriaOperator criteria) {
            // Only the criterion's PropertyName and Value are used, as one equality filter, and a
            // null criterion returns every row; XPO's Session evaluates the whole criteria
            // expression, including And, Or and other comparisons.
            return Query(type, criteria?.PropertyName, criteria?.Value);
        }

        List<XPLiteObject> Query(Type type, string column, object value) {
            XPClassInfo info = XPClassInfo.Get(type);
            List<object[]> rows = new List<object[]>();
            using(SqliteConnection connection = Open())
            using(SqliteCommand command = connection.CreateCommand()) {
                command.CommandText = "SELECT " + string.Join(", ", info.Columns.Select(m => "\"" + m.Name + "\"")) + " FROM \"" + info.Table + "\"";
                if(column != null) {
                    command.CommandText += " WHERE \"" + column + "\" = $value";
                    command.Parameters.AddWithValue("$value", XPClassInfo.ToDb(value));
                }
                using(SqliteDataReader reader = command.ExecuteReader()) {
                    while(reader.Read()) {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows.Select(row => Load(info, row)).ToList();
        }

        XPLiteObject Load(XPClassInfo info, object[] row) {
            int keyIndex = info.Columns.IndexOf(info.Key);
            object key = XPClassInfo.FromDb(row[keyIndex], info.Key.Type);
            if(identityMap.TryGetValue((info.Type, key), out XPLiteObject obj)) {
                return obj;
            }
            IsObjectLoading = true;
            try {
                obj = (XPLiteObject)Activator.CreateInstance(info.Type, this);
            } finally {
                IsObjectLoading = false;
            }
            identityMap.Add((info.Type, key), obj);
            for(int i = 0; i < row.Length; i++) {
                XPMemberInfo member = info.Columns[i];
                object value = member.ReferenceType == null ? XPClassInfo.FromDb(row[i], member.Type)
                    : row[i] is DBNull ? null : GetObjectByKey(member.ReferenceType, row[i]);
                member.Property.SetValue(obj, value);
            }
            obj.IsLoading = false;
            obj.OnLoaded();
            return obj;
        }

        internal List<XPLiteObject> GetAssociated(XPLiteObject owner, XPMemberInfo reference) {
            if(!IsNewObject(owner)) {
                Query(reference.Owner.Type, reference.Name, XPClassInfo.KeyOf(owner));
            }
            return identityMap.Values.Concat(newObjects).Distinct()
                .Where(o => reference.Owner.Type.IsInstanceOfType(o) && reference.Property.GetValue(o) == owner).ToList();
        }

        internal void Commit() {
            using(SqliteConnection connection = Open())
            using(SqliteTransaction transaction = connection.BeginTransaction()) {
                HashSet<XPLiteObject> saved = new HashSet<XPLiteObject>();
                foreach(XPLiteObject obj in modified.ToList()) {
                    Save(obj, saved, connection);
                }
                transaction.Commit();
            }
            foreach(XPLiteObject obj in newObjects) {
                XPClassInfo info = XPClassInfo.Get(obj.GetType());
                identityMap[(info.Type, info.Key.Property.GetValue(obj))] = obj;
            }
            newObjects.Clear();
            modified.Clear();
        }

        void Save(XPLiteObject obj, HashSet<XPLiteObject> saved, SqliteConnection connection) {
            if(!saved.Add(obj)) {
                return;
            }
            XPClassInfo info = XPClassInfo.Get(obj.GetType());
            foreach(XPMemberInfo member in info.Columns.Where(m => m.ReferenceType != null)) {
                if(member.Property.GetValue(obj) is XPLiteObject referenced && modified.Contains(referenced)) {
                    Save(referenced, saved, connection);
                }
            }
            bool isNew = IsNewObject(obj);
            bool generated = isNew && info.Key.AutoGenerate && info.Key.Type != typeof(Guid);
            List<XPMemberInfo> columns = info.Columns.Where(m => !(generated && m == info.Key)).ToList();
            obj.IsSaving = true;
            try {
                using(SqliteCommand command = connection.CreateCommand()) {
                    for(int i = 0; i < columns.Count; i++) {
                        command.Parameters.AddWithValue("$p" + i, XPClassInfo.ToDb(columns[i].Property.GetValue(obj)));
                    }
                    if(isNew) {
                        command.CommandText = "INSERT INTO \"" + info.Table + "\" (" + string.Join(", ", columns.Select(m => "\"" + m.Name + "\""))
                            + ") VALUES (" + string.Join(", ", columns.Select((m, i) => "$p" + i)) + ")";
                    } else {
                        command.CommandText = "UPDATE \"" + info.Table + "\" SET " + string.Join(", ", columns.Select((m, i) => "\"" + m.Name + "\" = $p" + i))
                            + " WHERE \"" + info.Key.Name + "\" = $key";
                        command.Parameters.AddWithValue("$key", XPClassInfo.ToDb(info.Key.Property.GetValue(obj)));
                    }
                    command.ExecuteNonQuery();
                }
                if(generated) {
                    using(SqliteCommand command = connection.CreateCommand()) {
                        command.CommandText = "SELECT last_insert_rowid()";
                        info.Key.Property.SetValue(obj, Convert.ToInt32(command.ExecuteScalar()));
                    }
                }
            } finally {
                obj.IsSaving = false;
            }
        }
    }

    public class UnitOfWork : Session {
        public UnitOfWork(string connectionString) : base(connectionString) { }
        public void CommitChanges() => Commit();
    }

    internal sealed class XPMemberInfo {
        public XPClassInfo Owner;
        public PropertyInfo Property;
        public string Name => Property.Name;
        public Type Type => Property.PropertyType;
        public Type ReferenceType;
        public bool IsKey, AutoGenerate;
        public string Association;
        // The property on the other class of the same association: a collection for a reference,
        // the reference for a collection.
        public string Partner;
        public XPMemberInfo PartnerMember => XPClassInfo.Get(Type.GetGenericArguments()[0]).FindMember(Partner);

        public string ColumnDefinition {
            get {
                Type type = ReferenceType != null ? XPClassInfo.Get(ReferenceType).Key.Type : Type;
                string sql = type == typeof(string) || type == typeof(Guid) || type == typeof(DateTime) ? "TEXT"
                    : type == typeof(double) ? "REAL" : type == typeof(decimal) ? "NUMERIC" : type == typeof(byte[]) ? "BLOB" : "INTEGER";
                if(IsKey) {
                    sql += " PRIMARY KEY";
                }
                ColumnDbDefaultValueAttribute defaultValue = Property.GetCustomAttribute<ColumnDbDefaultValueAttribute>();
                return defaultValue == null ? sql : sql + " DEFAULT " + defaultValue.Value;
            }
        }
    }

    internal sealed class XPClassInfo {
        static readonly Dictionary<Type, XPClassInfo> infos = new Dictionary<Type, XPClassInfo>();
        static readonly Type[] storedTypes = { typeof(string), typeof(int), typeof(short), typeof(long), typeof(double), typeof(decimal),
            typeof(bool), typeof(DateTime), typeof(Guid), typeof(byte[]) };

        public Type Type;
        public string Table => Type.Name;
        public XPMemberInfo Key;
        public List<XPMemberInfo> Columns = new List<XPMemberInfo>();
        public List<XPMemberInfo> Collections = new List<XPMemberInfo>();

        readonly Dictionary<string, XPMemberInfo> members = new Dictionary<string, XPMemberInfo>();

        public XPMemberInfo FindMember(string name) => members.GetValueOrDefault(name);
        public static object KeyOf(XPLiteObject obj) => Get(obj.GetType()).Key.Property.GetValue(obj);

        public static XPClassInfo Get(Type type) {
            lock(infos) {
                if(!infos.TryGetValue(type, out XPClassInfo info)) {
                    info = new XPClassInfo(type);
                    infos.Add(type, info);
                }
                return info;
            }
        }

        XPClassInfo(Type type) {
            Type = type;
            foreach(PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                Type propertyType = property.PropertyType;
                XPMemberInfo member = new XPMemberInfo { Owner = this, Property = property, Association = property.GetCustomAttribute<AssociationAttribute>()?.Name };
                if(propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(XPCollection<>)) {
                    // A collection's partner must be a reference back to this class, so a
                    // many-to-many association, with collections on both sides, throws here; XPO
                    // itself supports many-to-many associations.
                    member.Partner = FindPartner(propertyType.GetGenericArguments()[0], member.Association, p => p.PropertyType.IsAssignableFrom(type), property);
                    Collections.Add(member);
                    members.Add(member.Name, member);
                    continue;
                }
                if(property.SetMethod == null || !property.SetMethod.IsPublic
                    || !(storedTypes.Contains(propertyType) || propertyType.IsEnum || propertyType.IsSubclassOf(typeof(XPLiteObject)))) {
                    continue;
                }
                KeyAttribute key = property.GetCustomAttribute<KeyAttribute>();
                member.IsKey = key != null;
                member.AutoGenerate = key != null && key.AutoGenerate;
                if(propertyType.IsSubclassOf(typeof(XPLiteObject))) {
                    member.ReferenceType = propertyType;
                    if(member.Association != null) {
                        member.Partner = FindPartner(propertyType, member.Association,
                            p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0].IsAssignableFrom(type), property);
                    }
                }
                if(member.IsKey) {
                    Key = member;
                }
                Columns.Add(member);
                members.Add(member.Name, member);
            }
            if(Key == null) {
                throw new InvalidOperationException("The class " + type.Name + " has no [Key] property.");
            }
        }

        static string FindPartner(Type other, string association, Func<PropertyInfo, bool> fits, PropertyInfo property) {
            PropertyInfo partner = other.GetProperties().FirstOrDefault(p => p.GetCustomAttribute<AssociationAttribute>()?.Name == association && fits(p));
            if(association == null || partner == null) {
                throw new InvalidOperationException("The association '" + association + "' of " + property.DeclaringType.Name + "." + property.Name
                    + " has no partner on " + other.Name + ".");
            }
            return partner.Name;
        }

        public static object ToDb(object value) {
            switch(value) {
                case null: return DBNull.Value;
                case XPLiteObject obj: return ToDb(KeyOf(obj));
                case Enum e: return Convert.ToInt64(e);
                case Guid guid: return guid.ToString();
                default: return value;
            }
        }

        public static object FromDb(object value, Type type) {
            if(value == null || value is DBNull) {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if(type.IsInstanceOfType(value)) {
                return value;
            }
            if(type.IsEnum) {
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            if(type == typeof(Guid)) {
                return Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            if(type == typeof(DateTime)) {
                return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
