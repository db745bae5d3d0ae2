// Stands in for DevExpress.Data.Filtering, which is not served here: the one form of criteria
// that the project writes, a property compared for equality with a parameter or a literal.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using DevExpress.Xpo;

namespace DevExpress.Data.Filtering {
    public sealed class CriteriaOperator {
        static readonly Regex syntax = new Regex(@"^\s*\[?(\w+)\]?\s*=\s*(\?|'((?:[^']|'')*)'|-?\d+(\.\d+)?)\s*$");

        CriteriaOperator(string propertyName, object value) {
            PropertyName = propertyName;
            Value = value;
        }
        internal string PropertyName { get; }
        internal object Value { get; }

        public static CriteriaOperator Parse(string criteria, params object[] parameters) {
            Match match = syntax.Match(criteria ?? "");
            // Anything other than one property compared for equality throws here, whereas
            // DevExpress also parses And, Or, other operators and functions.
            if(!match.Success) {
                throw new ArgumentException("Unsupported criteria: " + criteria);
            }
            string operand = match.Groups[2].Value;
            // Only parameters[0] is read here, whereas DevExpress binds each ? to the next
            // parameter in turn.
            object value = operand == "?" ? parameters[0]
                : match.Groups[3].Success ? match.Groups[3].Value.Replace("''", "'")
                : match.Groups[4].Success ? decimal.Parse(operand, CultureInfo.InvariantCulture)
                : (object)long.Parse(operand, CultureInfo.InvariantCulture);
            return new CriteriaOperator(match.Groups[1].Value, value);
        }

        // Evaluates the criteria against an object in memory: references compare by key, bools
        // match 1 and 0, enums their number.
        public bool Fit(object target) {
            object value = target.GetType().GetProperty(PropertyName).GetValue(target);
            return Equals(Normalize(value), Normalize(Value));
        }

        static object Normalize(object value) {
            switch(value) {
                case XPLiteObject obj: return Normalize(XPClassInfo.KeyOf(obj));
                case bool b: return b ? 1m : 0m;
                case Enum e: return Convert.ToDecimal(e);
                case string s: return s;
                case IConvertible c when !(value is DateTime): return c.ToDecimal(CultureInfo.InvariantCulture);
                default: return value;
            }
        }

        public override string ToString() {
            object value = Normalize(Value);
            string literal = value is decimal number ? number.ToString(CultureInfo.InvariantCulture)
                : "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            return "[" + PropertyName + "] = " + literal;
        }
    }
}
