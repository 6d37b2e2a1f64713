// Stand-in for a SharePoint server: evaluates the CAML <Where> subset the connector sends
// (And, Or, Eq, Neq, Gt, Geq, Lt, Leq, Contains, BeginsWith, IsNull, IsNotNull).
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace SharePointStandIn
{
    public static class Caml
    {
        public static bool Match(XmlElement cond, Func<string, string> valueOf)
        {
            var children = cond.ChildNodes.OfType<XmlElement>().ToList();
            switch (cond.LocalName)
            {
                // And and Or take any number of children here, where SharePoint requires exactly
                // two conditions under each.
                case "And": return children.All(c => Match(c, valueOf));
                case "Or": return children.Any(c => Match(c, valueOf));
            }
            XmlElement fieldRef = children.First(c => c.LocalName == "FieldRef");
            XmlElement valueEl = children.FirstOrDefault(c => c.LocalName == "Value");
            string actual = valueOf(fieldRef.GetAttribute("Name"));
            if (cond.LocalName == "IsNull") return actual == null;
            if (cond.LocalName == "IsNotNull") return actual != null;
            if (actual == null || valueEl == null) return cond.LocalName == "Neq";
            string type = valueEl.GetAttribute("Type"), wanted = valueEl.InnerText.Trim();
            if (type == "Lookup" && wanted.Contains(";#")) wanted = wanted.Substring(wanted.IndexOf(";#") + 2);
            if (cond.LocalName == "Contains") return actual.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
            if (cond.LocalName == "BeginsWith") return actual.StartsWith(wanted, StringComparison.OrdinalIgnoreCase);
            int cmp;
            double a, b;
            DateTime da, db;
            if ((type == "Number" || type == "Counter" || type == "Integer") && double.TryParse(actual, NumberStyles.Any, CultureInfo.InvariantCulture, out a) && double.TryParse(wanted, NumberStyles.Any, CultureInfo.InvariantCulture, out b))
                cmp = a.CompareTo(b);
            else if (type == "DateTime" && DateTime.TryParse(actual, CultureInfo.InvariantCulture, DateTimeStyles.None, out da) && DateTime.TryParse(wanted, CultureInfo.InvariantCulture, DateTimeStyles.None, out db))
                cmp = !string.Equals(valueEl.GetAttribute("IncludeTimeValue"), "TRUE", StringComparison.OrdinalIgnoreCase) ? da.Date.CompareTo(db.Date) : da.CompareTo(db);
            else
                cmp = string.Compare(actual, wanted, StringComparison.OrdinalIgnoreCase);
            switch (cond.LocalName)
            {
                case "Eq": return cmp == 0;
                case "Neq": return cmp != 0;
                case "Gt": return cmp > 0;
                case "Geq": return cmp >= 0;
                case "Lt": return cmp < 0;
                case "Leq": return cmp <= 0;
            }
            // Other CAML operators that SharePoint evaluates, such as In, Includes and
            // DateRangesOverlap, throw here.
            throw new ArgumentException("CAML element " + cond.LocalName + " is not supported");
        }
    }
}
