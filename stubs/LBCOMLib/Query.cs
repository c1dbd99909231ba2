// Stand-in for the LightBase COM library (LBCOMLib): the search language of RunQuery.
//   *                  every record
//   value[field]       field holds value: the whole value, or in a text field with a keyword index
//                      (LBW_KEYWORD_INDEX) a word or "a quoted phrase" of it; a value ending in $
//                      matches what starts so; >v[f], <v[f], >=v[f], <=v[f] compare by the field's type
//   ![field]           field is empty
//   word, "a phrase"   found in any text field
//   A E B, A OU B, A NAO B, NAO A, A NOGRUPO B (both in the same occurrence of a group), ( ... );
//   two terms side by side mean E. Operators are evaluated from left to right.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LBCOMLib
{
    internal class Term
    {
        /// <summary>Null for a term that looks in every text field.</summary>
        public string Field;
        public string Op = "";
        public string Value = "";
    }

    internal class Query
    {
        private class Node
        {
            public string Kind;
            public Node Left;
            public Node Right;
            public Term Term;
        }

        private static readonly string[] Operators = { "E", "OU", "NAO", "NOGRUPO" };

        private readonly List<string> tokens = new List<string>();
        private int pos;
        private readonly Node root;
        public readonly List<Term> Terms = new List<Term>();

        public Query(string text)
        {
            Tokenize(text ?? "");
            if (tokens.Count == 0)
                throw new FormatException("empty query");
            root = Expression();
            if (pos < tokens.Count)
                throw new FormatException("unexpected \"" + tokens[pos] + "\"");
        }

        #region Parsing
        private void Tokenize(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                    continue;
                }
                if (c == '(' || c == ')')
                {
                    tokens.Add(c.ToString());
                    i++;
                    continue;
                }
                StringBuilder token = new StringBuilder();
                while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '(' && text[i] != ')')
                {
                    char close = text[i] == '"' ? '"' : text[i] == '[' ? ']' : '\0';
                    int end = close == '\0' ? -1 : text.IndexOf(close, i + 1);
                    if (close != '\0' && end < 0)
                        throw new FormatException("missing " + close);
                    if (end < 0)
                        end = i;
                    token.Append(text, i, end - i + 1);
                    i = end + 1;
                }
                tokens.Add(token.ToString());
            }
        }

        private string Peek
        {
            get { return pos < tokens.Count ? tokens[pos] : null; }
        }

        private Node Expression()
        {
            Node left = Unary();
            while (Peek != null && Peek != ")")
            {
                string op = "E";
                if (Operators.Contains(Peek))
                    op = tokens[pos++];
                left = new Node { Kind = op, Left = left, Right = Unary() };
            }
            return left;
        }

        private Node Unary()
        {
            string token = Peek;
            if (token == null || token == ")")
                throw new FormatException("term expected");
            pos++;
            if (token == "NAO")
                return new Node { Kind = "NOT", Left = Unary() };
            if (Operators.Contains(token))
                throw new FormatException("term expected before " + token);
            if (token == "(")
            {
                Node inner = Expression();
                if (Peek != ")")
                    throw new FormatException(") expected");
                pos++;
                return inner;
            }
            if (token == "*")
                return new Node { Kind = "*" };
            Match m = Regex.Match(token, @"^(>=|<=|>|<|=)?(.*?)(?:\[([^\]]*)\])?$", RegexOptions.Singleline);
            Term term = new Term { Op = m.Groups[1].Value, Value = m.Groups[2].Value.Trim('"') };
            if (m.Groups[3].Success)
                term.Field = m.Groups[3].Value.Trim();
            Terms.Add(term);
            return new Node { Kind = "TERM", Term = term };
        }
        #endregion

        #region Matching
        public bool Matches(BaseData data, Record rec)
        {
            return Eval(root, data, rec);
        }

        private static bool Eval(Node n, BaseData data, Record rec)
        {
            switch (n.Kind)
            {
                case "*": return true;
                case "TERM": return Found(n.Term, data, rec).Count > 0;
                case "NOT": return !Eval(n.Left, data, rec);
                case "OU": return Eval(n.Left, data, rec) || Eval(n.Right, data, rec);
                case "NAO": return Eval(n.Left, data, rec) && !Eval(n.Right, data, rec);
                case "NOGRUPO":
                    if (n.Left.Kind == "TERM" && n.Right.Kind == "TERM")
                        return Found(n.Left.Term, data, rec).Intersect(Found(n.Right.Term, data, rec)).Any();
                    return Eval(n.Left, data, rec) && Eval(n.Right, data, rec);
                default: return Eval(n.Left, data, rec) && Eval(n.Right, data, rec);
            }
        }

        /// <summary>The repetitions (from 1) where the term is found; 0 stands for "the field is empty".</summary>
        private static HashSet<int> Found(Term term, BaseData data, Record rec)
        {
            HashSet<int> found = new HashSet<int>();
            foreach (FieldDef f in Fields(term, data))
            {
                List<object> reps = rec.Get(f.Id);
                if (term.Value == "!")
                {
                    if (reps.All(IsEmpty))
                        found.Add(0);
                    continue;
                }
                for (int i = 0; i < reps.Count; i++)
                    if (reps[i] is string && !IsEmpty(reps[i]) && Compare(f, (string)reps[i], term))
                        found.Add(i + 1);
            }
            return found;
        }

        private static IEnumerable<FieldDef> Fields(Term term, BaseData data)
        {
            if (term.Field == null)
                return data.Fields.Where(f => Kind(f) == "text");
            FieldDef field = data.FieldByAlias(term.Field);
            if (field == null)
                throw new FormatException("field not found: " + term.Field);
            return new[] { field };
        }

        private static bool Compare(FieldDef f, string value, Term term)
        {
            if (term.Op == "" || term.Op == "=")
            {
                if (Kind(f) == "text")
                    return Pattern(term.Value, term.Field != null && (f.Index & LBWIndexType.LBW_KEYWORD_INDEX) == 0).IsMatch(Fold(value));
                return Comparer(f).Compare(value, term.Value) == 0;
            }
            object key = Key(f, term.Value);
            if (key == null)
                return false;
            int order = Comparer(f).Compare(value, term.Value);
            switch (term.Op)
            {
                case ">": return order > 0;
                case "<": return order < 0;
                case ">=": return order >= 0;
                default: return order <= 0;
            }
        }
        #endregion

        #region Values
        public static bool IsEmpty(object value)
        {
            return value == null || value as string == "";
        }

        private static string Kind(FieldDef f)
        {
            switch (f.Type)
            {
                case LBWFieldType.lbwFieldLong:
                case LBWFieldType.lbwFieldDouble:
                case LBWFieldType.lbwFieldCurrency:
                    return "number";
                case LBWFieldType.lbwFieldDate:
                    return "date";
                case LBWFieldType.lbwFieldTime:
                    return "time";
                case LBWFieldType.lbwFieldBool:
                    return "bool";
                case LBWFieldType.lbwFieldImage:
                case LBWFieldType.lbwFieldSound:
                    return "binary";
                default:
                    return "text";
            }
        }

        public static string Bool(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
        }

        /// <summary>A stored or searched value as the field's type compares it; null when it does not read as one.</summary>
        private static object Key(FieldDef f, string value)
        {
            double number;
            DateTime date;
            switch (Kind(f))
            {
                case "number":
                    return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : null;
                case "date":
                    return DateTime.TryParseExact(value, new[] { "d/M/yyyy", "d/M/yy", "d/M/y" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (object)date : null;
                case "time":
                    return DateTime.TryParseExact(value, new[] { "H:m:s", "H:m" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? (object)date.TimeOfDay : null;
                case "bool":
                    return Bool(value);
                default:
                    return Fold(value);
            }
        }

        private class TypedComparer : IComparer<object>
        {
            public FieldDef Field;

            public int Compare(object x, object y)
            {
                object a = x as string == null ? null : Key(Field, (string)x);
                object b = y as string == null ? null : Key(Field, (string)y);
                if (a == null || b == null)
                    return (a == null ? 0 : 1) - (b == null ? 0 : 1);
                return a is string ? string.CompareOrdinal((string)a, (string)b) : ((IComparable)a).CompareTo(b);
            }
        }

        /// <summary>Orders values of a field by its type; empty values come first.</summary>
        public static IComparer<object> Comparer(FieldDef f)
        {
            return new TypedComparer { Field = f };
        }

        /// <summary>Lower case without accents, one character for each character.</summary>
        private static string Fold(string value)
        {
            StringBuilder folded = new StringBuilder(value.Length);
            foreach (char c in value)
                folded.Append(char.ToLowerInvariant(c.ToString().Normalize(NormalizationForm.FormD)[0]));
            return folded.ToString();
        }

        /// <summary>The value as a word or phrase of a text, or (whole) as the entire text.</summary>
        private static Regex Pattern(string value, bool whole)
        {
            string text = Regex.Escape(Fold(value.TrimEnd('$')));
            if (value.EndsWith("$"))
                text += whole ? ".*" : @"[\p{L}\p{N}]*";
            return new Regex(whole ? @"^\s*" + text + @"\s*$" : @"(?<![\p{L}\p{N}])" + text + @"(?![\p{L}\p{N}])");
        }
        #endregion

        #region Highlighting and occurrences
        /// <summary>Wraps the searched words of a text field; other fields come back as they are.</summary>
        public static string Highlight(string value, FieldDef f, List<Term> terms, string startTag, string endTag)
        {
            if (Kind(f) != "text")
                return value;
            string folded = Fold(value);
            List<Match> matches = new List<Match>();
            foreach (Term term in terms)
            {
                if ((term.Op != "" && term.Op != "=") || term.Value == "!" || term.Value == ""
                    || (term.Field != null && !string.Equals(term.Field, f.Alias, StringComparison.OrdinalIgnoreCase)))
                    continue;
                matches.AddRange(Pattern(term.Value, false).Matches(folded).Cast<Match>());
            }
            StringBuilder result = new StringBuilder(value);
            int covered = int.MaxValue;
            foreach (Match m in matches.OrderByDescending(m => m.Index))
            {
                if (m.Index + m.Length > covered)
                    continue;
                result.Insert(m.Index + m.Length, endTag).Insert(m.Index, startTag);
                covered = m.Index;
            }
            return result.ToString();
        }

        /// <summary>Drops the occurrences of each searched group where none of the terms was found.</summary>
        public static void KeepFoundOccurrences(BaseData data, Record rec, List<Term> terms)
        {
            foreach (IGrouping<int, FieldDef> group in data.Fields.Where(f => f.Group != 0).GroupBy(f => f.Group))
            {
                HashSet<int> found = new HashSet<int>();
                bool searched = false;
                foreach (Term term in terms.Where(t => t.Field != null && t.Value != "!"))
                {
                    FieldDef f = group.FirstOrDefault(g => string.Equals(g.Alias, term.Field, StringComparison.OrdinalIgnoreCase));
                    if (f == null)
                        continue;
                    searched = true;
                    found.UnionWith(Found(term, data, rec));
                }
                if (!searched)
                    continue;
                foreach (FieldDef f in group)
                {
                    List<object> reps = rec.Get(f.Id);
                    for (int i = reps.Count; i >= 1; i--)
                        if (!found.Contains(i))
                            reps.RemoveAt(i - 1);
                }
            }
        }
        #endregion
    }
}
