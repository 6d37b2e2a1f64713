// Stand-in for the content server's DQL as part 001 sends it: SELECT with (ALL), WHERE (=, ANY, IS NOT NULLSTRING,
// FOLDER(ID('...')[, DESCEND]), AND, parentheses), ORDER BY; CREATE TYPE ... SUPERTYPE ...
// Anything else fails with a DqlException (the query answers FAILURE). Also the rendering of rows as data objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Properties;

namespace Emc.Documentum.FS.Server
{
    internal partial class Docbase
    {
        /// <summary>Runs a DQL statement; rows come typed as DQL answers them (ids as strings, flags as 0/1 numbers).</summary>
        public List<DataObject> Dql(string statement)
        {
            Parser p = new Parser(statement);
            if (p.Keyword("CREATE"))
            {
                p.Expect("TYPE");
                string name = p.Ident();
                p.Expect("SUPERTYPE");
                string super = p.Ident();
                p.End();
                if (Types.ContainsKey(name)) throw new DqlException("Type " + name + " already exists");
                TypeDef st;
                if (!Types.TryGetValue(super, out st)) throw new DqlException("Type " + super + " does not exist");
                // No user privilege is checked before the type is made, unlike the content server,
                // which lets only users with the Create Type, Sysadmin or Superuser privilege
                // create types.
                DefineType(name, st, name, null);
                return new List<DataObject>();
            }
            p.Expect("SELECT");
            List<string> columns = new List<string>();
            if (!p.Symbol("*"))
                do columns.Add(p.Ident()); while (p.Symbol(","));
            p.Expect("FROM");
            List<AttrDef> attrs;
            List<Row> rows = Select(p, out attrs);
            if (columns.Count > 0)
            {
                attrs = columns.Select(c => attrs.FirstOrDefault(a => string.Equals(a.Name, c, StringComparison.OrdinalIgnoreCase))
                                            ?? throw new DqlException("Attribute " + c + " is not an attribute of the type")).ToList();
            }
            List<DataObject> result = new List<DataObject>();
            bool perValue = columns.Count > 0 && attrs.All(a => a.Repeating);
            foreach (Row r in rows)
            {
                IEnumerable<AttrDef> shown = columns.Count > 0 ? attrs : r.Type.Attrs;
                if (!perValue)
                {
                    result.Add(Render(r, shown, true));
                    continue;
                }
                int n = shown.Max(a => r.List(a.Name).Count);
                for (int i = 0; i < n; i++)
                {
                    DataObject d = new DataObject(new ObjectIdentity(new ObjectId(r.Id), Name), r.Type.Name);
                    foreach (AttrDef a in shown)
                        d.Properties.Set(new StringProperty { Name = a.Name, Value = i < r.List(a.Name).Count ? r.List(a.Name)[i] : "" });
                    result.Add(d);
                }
            }
            return result;
        }

        /// <summary>The rows of "type [(ALL)] [WHERE ...] [ORDER BY attribute]"; attrs are the type's attributes.</summary>
        public List<Row> Select(Parser p, out List<AttrDef> attrs)
        {
            string typeName = p.Ident();
            TypeDef t;
            if (!Types.TryGetValue(typeName, out t)) throw new DqlException("Type " + typeName + " does not exist");
            attrs = t.Attrs.ToList();
            bool all = false;
            if (p.Symbol("("))
            {
                p.Expect("ALL");
                p.Expect(")");
                all = true;
            }
            Func<Row, bool> where = r => true;
            if (p.Keyword("WHERE")) where = And(p, t);
            List<Row> rows = Rows.Where(r => r.Type.Is(t.Name) && (all || !r.Type.Is("dm_sysobject") || r.IsCurrent) && where(r)).ToList();
            if (p.Keyword("ORDER"))
            {
                p.Expect("BY");
                string key = p.Ident();
                rows = rows.OrderBy(r => Comparable(r[key]), Comparer).ToList();
            }
            p.End();
            return rows;
        }

        private static readonly IComparer<object> Comparer = Comparer<object>.Create((a, b) =>
            a is string && b is string ? string.Compare((string)a, (string)b, StringComparison.OrdinalIgnoreCase)
                                       : System.Collections.Comparer.DefaultInvariant.Compare(a, b));

        private static object Comparable(object v) { return v is List<string> l ? string.Join(",", l) : v; }

        private Func<Row, bool> And(Parser p, TypeDef t)
        {
            Func<Row, bool> left = Term(p, t);
            while (p.Keyword("AND"))
            {
                Func<Row, bool> l = left, right = Term(p, t);
                left = r => l(r) && right(r);
            }
            return left;
        }

        private Func<Row, bool> Term(Parser p, TypeDef t)
        {
            if (p.Symbol("("))
            {
                Func<Row, bool> inner = And(p, t);
                p.Expect(")");
                return inner;
            }
            if (p.Keyword("FOLDER"))
            {
                // Only the ID('...') form is read here, unlike the content server's FOLDER
                // predicate, which also takes a quoted folder path; such a path gives a syntax
                // error in this stub.
                p.Expect("(");
                p.Expect("ID");
                p.Expect("(");
                string folderId = p.String();
                p.Expect(")");
                bool descend = p.Symbol(",") && p.Expect("DESCEND");
                p.Expect(")");
                return r => IsUnder(r, folderId, descend);
            }
            // ANY is optional here: a repeating attribute named without it is still matched on any
            // of its values, unlike DQL on the content server, which rejects a condition on a
            // repeating attribute that lacks ANY.
            p.Keyword("ANY");
            string name = p.Ident();
            AttrDef a = t.Attr(name) ?? throw new DqlException("Attribute " + name + " is not an attribute of type " + t.Name);
            if (p.Keyword("IS"))
            {
                p.Expect("NOT");
                p.Expect("NULLSTRING");
                return r => Values(r, a).Any(v => v != null && v.ToString().Length > 0);
            }
            p.Expect("=");
            object value = Row.Convert(new AttrDef { Kind = a.Kind }, p.String());
            return r => Values(r, a).Any(v => Comparer.Compare(Comparable(v), value) == 0);
        }

        private static IEnumerable<object> Values(Row r, AttrDef a) { return a.Repeating ? r.List(a.Name).Cast<object>() : new[] { r[a.Name] }; }

        /// <summary>A row as a data object: the attributes named, typed as DQL answers them or as the services do.</summary>
        public DataObject Render(Row r, IEnumerable<AttrDef> attrs, bool dql)
        {
            DataObject d = new DataObject(new ObjectIdentity(new ObjectId(r.Id), Name), r.Type.Name);
            foreach (AttrDef a in attrs)
            {
                object v = r[a.Name];
                Property p;
                if (a.Repeating) p = new StringArrayProperty { Values = new List<string>((List<string>)v) };
                else if (a.Kind == AttrKind.ID && !dql) p = new ObjectIdProperty { Value = new ObjectId((string)v) };
                else if (a.Kind == AttrKind.BOOLEAN) p = dql ? (Property)new NumberProperty { Item = (bool)v ? 1 : 0 } : new BooleanProperty { Value = (bool)v };
                else if (a.Kind == AttrKind.INTEGER || a.Kind == AttrKind.DOUBLE) p = new NumberProperty { Item = v };
                else if (a.Kind == AttrKind.DATE)
                {
                    if (v == null) continue;
                    p = new DateProperty { Value = (DateTime)v };
                }
                else p = new StringProperty { Value = (string)v };
                p.Name = a.Name;
                d.Properties.Set(p);
            }
            return d;
        }

        /// <summary>Reads DQL tokens: keywords and identifiers (bare or quoted), 'strings' and symbols.</summary>
        internal class Parser
        {
            private readonly List<string> m_tokens = new List<string>();
            private int m_at;

            public Parser(string text)
            {
                int i = 0;
                while (i < text.Length)
                {
                    char c = text[i];
                    if (char.IsWhiteSpace(c)) { i++; continue; }
                    int start = i;
                    if (c == '\'' || c == '"')
                    {
                        StringBuilder sb = new StringBuilder().Append(c);
                        for (i++; ; i++)
                        {
                            if (i >= text.Length) throw new DqlException("Unterminated quote in: " + text);
                            if (text[i] == c) { if (i + 1 < text.Length && text[i + 1] == c) { sb.Append(c); i++; continue; } break; }
                            sb.Append(text[i]);
                        }
                        i++;
                        m_tokens.Add(sb.ToString());
                        continue;
                    }
                    if (char.IsLetterOrDigit(c) || c == '_')
                        while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_')) i++;
                    else i++;
                    m_tokens.Add(text.Substring(start, i - start));
                }
            }

            private string Peek { get { return m_at < m_tokens.Count ? m_tokens[m_at] : null; } }

            public bool Keyword(string word)
            {
                if (!string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase)) return false;
                m_at++;
                return true;
            }

            public bool Symbol(string s) { return Keyword(s); }

            public bool Expect(string word)
            {
                if (!Keyword(word)) throw new DqlException("Syntax error: " + word + " expected at " + (Peek ?? "the end"));
                return true;
            }

            public string Ident()
            {
                string t = Peek;
                if (t == null || !(char.IsLetter(t[0]) || t[0] == '_' || t[0] == '"')) throw new DqlException("Syntax error: a name expected at " + (t ?? "the end"));
                m_at++;
                return t[0] == '"' ? t.Substring(1) : t;
            }

            public string String()
            {
                string t = Peek;
                if (t == null || t[0] != '\'') throw new DqlException("Syntax error: a quoted value expected at " + (t ?? "the end"));
                m_at++;
                return t.Substring(1);
            }

            public void End()
            {
                if (Peek != null) throw new DqlException("Syntax error at " + Peek);
            }
        }
    }
}
