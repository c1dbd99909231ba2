// Stand-in for the LightBase COM library (LBCOMLib): an open base with its current record, named
// result lists, locking and reports; its fields and groups.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace LBCOMLib
{
    public interface ILBCOM_Base
    {
        string Name { get; }
        string Description { get; }
        string Owner { get; }
    }

    public class LBCOM_Base : LBCOM_ErrorSource, ILBCOM_Base
    {
        static LBCOM_Base() { Register(); }

        /// <summary>Records found by a query, the position in them and the terms to highlight.</summary>
        private class ResultList
        {
            public List<int> Mfns = new List<int>();
            public int Pos;
            public List<Term> Terms = new List<Term>();

            public ResultList Copy()
            {
                return new ResultList { Mfns = new List<int>(Mfns), Pos = Pos, Terms = Terms };
            }
        }

        private readonly BaseData data;
        private readonly Dictionary<string, ResultList> lists = new Dictionary<string, ResultList>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<int, LBCOM_Field> fields = new Dictionary<int, LBCOM_Field>();
        private ResultList active = new ResultList();
        private string activeName = "";
        private Record current = new Record();

        internal LBCOM_Base(BaseData data)
        {
            this.data = data;
        }

        internal BaseData Data { get { return data; } }
        internal Record Current { get { return current; } }
        internal List<Term> Terms { get { return active.Terms; } }

        public string Name { get { return data.Name; } }
        public string Description { get { return data.Description; } }
        public string Owner { get { return data.Owner; } }
        public bool UseFormulas { get; set; }
        /// <summary>When set, repeating fields show only the repetitions the query found.</summary>
        public bool BrowseMultivalOccurrencesOnly { get; set; }
        public string ActiveOL { get { return activeName; } }
        public int Records { get { return active.Mfns.Count; } }
        public int Fields { get { return data.Fields.Count; } }

        public LBCOM_Field field(int i)
        {
            return Wrap(data.Fields[i - 1]);
        }

        public LBCOM_Field FieldByName(string name)
        {
            FieldDef f = data.FieldByAlias(name);
            return f == null ? null : Wrap(f);
        }

        public LBCOM_Collection<LBCOM_Field> FieldList
        {
            get
            {
                LBCOM_Collection<LBCOM_Field> list = new LBCOM_Collection<LBCOM_Field>();
                foreach (FieldDef f in data.Fields)
                    list.items.Add(Wrap(f));
                return list;
            }
        }

        public LBCOM_Collection<LBCOM_Group> GroupList
        {
            get
            {
                LBCOM_Collection<LBCOM_Group> list = new LBCOM_Collection<LBCOM_Group>();
                foreach (GroupDef g in data.Groups)
                {
                    LBCOM_Group group = new LBCOM_Group(g);
                    foreach (FieldDef f in data.Fields)
                        if (f.Group == g.Id)
                            group.FieldList.items.Add(Wrap(f));
                    list.items.Add(group);
                }
                return list;
            }
        }

        private LBCOM_Field Wrap(FieldDef f)
        {
            LBCOM_Field field;
            if (!fields.TryGetValue(f.Id, out field))
            {
                field = new LBCOM_Field(this, f.Id);
                fields[f.Id] = field;
            }
            return field;
        }

        #region Queries and result lists
        public bool RunQuery(string query)
        {
            lock (data)
            {
                ResultList list = new ResultList();
                try
                {
                    Query parsed = new Query(query);
                    foreach (Record rec in data.Records)
                        if (parsed.Matches(data, rec))
                            list.Mfns.Add(rec.Mfn);
                    list.Terms = parsed.Terms;
                }
                catch (FormatException e)
                {
                    return Fail(-301, "Query error: " + e.Message);
                }
                active = list;
                activeName = "";
                Load();
                if (list.Mfns.Count == 0)
                    return Fail(-303, "No records found");
                return Ok();
            }
        }

        /// <summary>Keeps the active list (and its position) under a name and makes that name active.</summary>
        public bool StoreOL(string name)
        {
            active = active.Copy();
            lists[name] = active;
            activeName = name;
            return Ok();
        }

        public bool RestoreOL(string name)
        {
            ResultList list;
            if (!lists.TryGetValue(name, out list))
                return Fail(-305, "Result list not found: " + name);
            active = list;
            activeName = name;
            lock (data)
                Load();
            return Ok();
        }

        public bool DisposeOL(string name)
        {
            if (!lists.Remove(name))
                return Fail(-305, "Result list not found: " + name);
            if (string.Equals(name, activeName, StringComparison.OrdinalIgnoreCase))
            {
                active = new ResultList();
                activeName = "";
            }
            return Ok();
        }

        /// <summary>Sorts the active list by "field>" (ascending) and "field&lt;" (descending) keys.</summary>
        public bool Sort(string expression)
        {
            lock (data)
            {
                IEnumerable<Record> records = active.Mfns.Select(m => data.RecordByMfn(m)).Where(r => r != null);
                IOrderedEnumerable<Record> sorted = null;
                foreach (Match key in Regex.Matches(expression, @"\s*([^<>]+?)\s*([<>])"))
                {
                    string alias = key.Groups[1].Value;
                    FieldDef f = data.FieldByAlias(alias.Substring(alias.IndexOf('.') + 1));
                    if (f == null)
                        return Fail(-302, "Field not found: " + alias);
                    Func<Record, object> first = r => r.Get(f.Id).FirstOrDefault(v => !Query.IsEmpty(v)) ?? "";
                    IComparer<object> comparer = Query.Comparer(f);
                    bool asc = key.Groups[2].Value == ">";
                    if (sorted == null)
                        sorted = asc ? records.OrderBy(first, comparer) : records.OrderByDescending(first, comparer);
                    else
                        sorted = asc ? sorted.ThenBy(first, comparer) : sorted.ThenByDescending(first, comparer);
                }
                if (sorted != null)
                    active.Mfns = sorted.Select(r => r.Mfn).ToList();
                active.Pos = 0;
                Load();
                return Ok();
            }
        }
        #endregion

        #region Navigation
        public bool FirstRecord()
        {
            return Go(0);
        }

        public bool LastRecord()
        {
            return Go(active.Mfns.Count - 1);
        }

        public bool NextRecord()
        {
            return Go(active.Pos + 1);
        }

        /// <summary>Goes to the n-th record (from 1) of the active list.</summary>
        public bool GotoRecord(int n)
        {
            return Go(n - 1);
        }

        private bool Go(int pos)
        {
            if (pos < 0 || pos >= active.Mfns.Count)
                return Fail(-304, "No record at this position");
            lock (data)
            {
                active.Pos = pos;
                Load();
            }
            return Ok();
        }

        /// <summary>Copies the record at the list's position into the current record.</summary>
        private void Load()
        {
            Record rec = null;
            if (active.Pos < active.Mfns.Count)
                rec = data.RecordByMfn(active.Mfns[active.Pos]);
            current = rec == null ? new Record() : rec.Clone();
            if (rec != null && BrowseMultivalOccurrencesOnly)
                Query.KeepFoundOccurrences(data, current, active.Terms);
        }
        #endregion

        #region Records
        public bool ClearRecord()
        {
            current = new Record();
            return Ok();
        }

        public bool LockRecord()
        {
            lock (data)
            {
                if (current.Mfn == 0)
                    return Fail(-304, "No current record");
                object owner;
                if (data.Locks.TryGetValue(current.Mfn, out owner) && owner != this)
                    return Fail(-310, "Record locked by another user");
                data.Locks[current.Mfn] = this;
                Load();
                return Ok();
            }
        }

        public bool ReleaseRecord()
        {
            lock (data)
            {
                object owner;
                if (data.Locks.TryGetValue(current.Mfn, out owner) && owner == this)
                    data.Locks.Remove(current.Mfn);
                return Ok();
            }
        }

        public bool SaveRecord()
        {
            lock (data)
            {
                int index = data.Records.FindIndex(r => r.Mfn == current.Mfn);
                if (index < 0)
                    return Fail(-304, "No current record");
                object owner;
                if (!data.Locks.TryGetValue(current.Mfn, out owner) || owner != this)
                    return Fail(-311, "Record not locked");
                if (!Validate(current))
                    return false;
                data.Records[index] = current.Clone();
                data.Save();
                return Ok();
            }
        }

        /// <summary>Adds the current record as a new one, numbering its autonumbered fields.</summary>
        public bool AppendRecord()
        {
            lock (data)
            {
                Record rec = current.Clone();
                rec.Mfn = data.LastMfn + 1;
                Dictionary<FieldDef, long> numbers = new Dictionary<FieldDef, long>();
                foreach (FieldDef f in data.Fields.Where(f => f.AutoNumbered))
                {
                    List<object> reps = rec.Get(f.Id);
                    int rows = f.Group == 0 ? 1 : Math.Max(1, LBCOM_Field.CountRows(data, rec, f));
                    numbers[f] = f.Last;
                    for (int i = 0; i < rows; i++)
                    {
                        while (reps.Count <= i)
                            reps.Add("");
                        if (Query.IsEmpty(reps[i]))
                            reps[i] = (++numbers[f]).ToString(CultureInfo.InvariantCulture);
                    }
                }
                if (!Validate(rec))
                    return false;
                foreach (KeyValuePair<FieldDef, long> number in numbers)
                    number.Key.Last = number.Value;
                data.LastMfn = rec.Mfn;
                data.Records.Add(rec);
                active.Mfns.Add(rec.Mfn);
                active.Pos = active.Mfns.Count - 1;
                current = rec.Clone();
                data.Save();
                return Ok();
            }
        }

        public bool DeleteRecord()
        {
            lock (data)
            {
                object owner;
                if (!data.Locks.TryGetValue(current.Mfn, out owner) || owner != this)
                    return Fail(-311, "Record not locked");
                data.Locks.Remove(current.Mfn);
                data.Records.RemoveAll(r => r.Mfn == current.Mfn);
                foreach (ResultList list in lists.Values.Concat(new[] { active }).Distinct())
                {
                    int index = list.Mfns.IndexOf(current.Mfn);
                    if (index < 0)
                        continue;
                    list.Mfns.RemoveAt(index);
                    if (list.Pos > index || list.Pos >= list.Mfns.Count)
                        list.Pos = Math.Max(0, list.Pos - 1);
                }
                data.Save();
                Load();
                return Ok();
            }
        }

        /// <summary>Checks unique keys and "NOT ISEMPTY(field)" validations.</summary>
        private bool Validate(Record rec)
        {
            foreach (FieldDef f in data.Fields)
            {
                object value = rec.Get(f.Id).FirstOrDefault(v => !Query.IsEmpty(v));
                if (value == null && f.Validation.Replace(" ", "").ToUpperInvariant() == "NOTISEMPTY(" + f.Alias.ToUpperInvariant() + ")")
                    return Fail(-313, "Field " + f.Alias + " must not be empty");
                if (value != null && f.Group == 0 && (f.Index & LBWIndexType.LBW_UNIQUE_INDEX) != 0
                    && data.Records.Any(r => r.Mfn != rec.Mfn && Query.Comparer(f).Compare(r.Get(f.Id).FirstOrDefault() ?? "", value) == 0))
                    return Fail(-312, "Duplicate value in unique field " + f.Alias);
            }
            return true;
        }

        /// <summary>Releases this object's locks; the base stays usable.</summary>
        public bool Close()
        {
            lock (data)
                foreach (int mfn in data.Locks.Where(l => l.Value == this).Select(l => l.Key).ToList())
                    data.Locks.Remove(mfn);
            return Ok();
        }
        #endregion

        #region Reports
        public int Reports { get { return data.Reports.Count; } }

        public string get_Report(int i)
        {
            return data.Reports[i - 1].Key;
        }

        public LBCOM_Report LoadReport(string name)
        {
            foreach (KeyValuePair<string, string> report in data.Reports)
                if (string.Equals(report.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    Ok();
                    return new LBCOM_Report(this, report.Key, report.Value);
                }
            Fail(-306, "Report not found: " + name);
            return null;
        }

        /// <summary>The records of the active list, for printing.</summary>
        internal List<Record> ListedRecords()
        {
            lock (data)
                return active.Mfns.Select(m => data.RecordByMfn(m)).Where(r => r != null).ToList();
        }
        #endregion
    }

    public class LBCOM_Group
    {
        private readonly GroupDef def;
        private readonly LBCOM_Collection<LBCOM_Field> fieldList = new LBCOM_Collection<LBCOM_Field>();

        internal LBCOM_Group(GroupDef def)
        {
            this.def = def;
        }

        /// <summary>Empty for the group of a single repeating field.</summary>
        public string Name { get { return def.Name; } }
        public int Id { get { return def.Id; } }
        public LBCOM_Collection<LBCOM_Field> FieldList { get { return fieldList; } }
    }

    /// <summary>A field of the current record; repetitions are numbered from 1.</summary>
    public class LBCOM_Field : LBCOM_ErrorSource
    {
        static LBCOM_Field() { Register(); }

        private readonly LBCOM_Base owner;
        private readonly int id;

        internal LBCOM_Field(LBCOM_Base owner, int id)
        {
            this.owner = owner;
            this.id = id;
        }

        private FieldDef Def { get { return owner.Data.FieldById(id); } }
        private List<object> Reps { get { return owner.Current.Get(id); } }

        /// <summary>The name commands use.</summary>
        public string Alias { get { return Def.Alias; } }
        /// <summary>The field's label.</summary>
        public string Name { get { return Def.Name; } }
        public LBWFieldType Type { get { return Def.Type; } }
        public int GroupId { get { return Def.Group; } }
        public bool IsAutoNumbered { get { return Def.AutoNumbered; } }
        public string Mask { get { return Def.Mask; } }
        public LBWKeyType IndexType { get { return (LBWKeyType)(Def.Index & LBWIndexType.LBW_UNIQUE_INDEX); } }

        /// <summary>Repetitions up to the last filled one; in a group, the group's occurrences.</summary>
        public int Rows
        {
            get { return CountRows(owner.Data, owner.Current, Def); }
        }

        internal static int CountRows(BaseData data, Record rec, FieldDef def)
        {
            int rows = 0;
            foreach (FieldDef f in data.Fields)
            {
                if (f.Id != def.Id && (def.Group == 0 || f.Group != def.Group))
                    continue;
                List<object> reps = rec.Get(f.Id);
                int last = reps.FindLastIndex(v => !Query.IsEmpty(v)) + 1;
                rows = Math.Max(rows, last);
            }
            return rows;
        }

        public bool get_IsEmpty(int rep)
        {
            Ok();
            return rep > Reps.Count || Query.IsEmpty(Reps[rep - 1]);
        }

        public string get_String(int rep)
        {
            Ok();
            return rep > Reps.Count ? "" : Reps[rep - 1] as string ?? "";
        }

        public void set_String(int rep, string value)
        {
            Ok();
            Set(rep, value ?? "");
        }

        public int get_Long(int rep)
        {
            long value;
            if (long.TryParse(get_String(rep), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return (int)value;
            Fail(-320, "Not a number");
            return 0;
        }

        public double get_Double(int rep)
        {
            double value;
            if (double.TryParse(get_String(rep), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            Fail(-320, "Not a number");
            return 0;
        }

        public void set_Double(int rep, double value)
        {
            set_String(rep, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public bool get_Bool(int rep)
        {
            return Query.Bool(get_String(rep)) == "1";
        }

        public void set_Bool(int rep, bool value)
        {
            set_String(rep, value ? "1" : "0");
        }

        public LBCOM_Binary get_Binary(int rep)
        {
            Ok();
            BinaryValue value = rep > Reps.Count ? null : Reps[rep - 1] as BinaryValue;
            if (value == null)
                return null;
            LBCOM_Binary binary = new LBCOM_BinaryClass();
            binary.Format = value.Format;
            binary.Buffer = value.Buffer;
            return binary;
        }

        public void set_Binary(int rep, LBCOM_Binary value)
        {
            Ok();
            Set(rep, new BinaryValue { Format = value.Format, Buffer = (byte[])value.Buffer });
        }

        public bool SetEmpty(int rep)
        {
            Ok();
            if (rep <= Reps.Count)
                Reps[rep - 1] = "";
            return true;
        }

        /// <summary>Removes a repetition; with entireGroup, the same occurrence of the whole group.</summary>
        public bool DelRow(int rep, bool entireGroup)
        {
            if (rep < 1 || rep > Rows)
                return Fail(-304, "No such repetition");
            foreach (FieldDef f in owner.Data.Fields)
            {
                if (f.Id != id && !(entireGroup && Def.Group != 0 && f.Group == Def.Group))
                    continue;
                List<object> reps = owner.Current.Get(f.Id);
                if (rep <= reps.Count)
                    reps.RemoveAt(rep - 1);
            }
            return Ok();
        }

        /// <summary>The value with the words the query found wrapped in the tags.</summary>
        public string get_HighLightedString(int rep, string startTag, string endTag)
        {
            return Query.Highlight(get_String(rep), Def, owner.Terms, startTag, endTag);
        }

        private void Set(int rep, object value)
        {
            List<object> reps = Reps;
            while (reps.Count < rep)
                reps.Add("");
            reps[rep - 1] = value;
        }
    }

    public class LBCOM_Binary
    {
        public LBWBinaryFormat Format { get; set; }
        /// <summary>The bytes, as a byte[].</summary>
        public object Buffer { get; set; }
    }

    public class LBCOM_BinaryClass : LBCOM_Binary
    {
    }

    public interface ILBCOM_Report
    {
        bool Print();
        bool PrintXML(string xml);
    }

    /// <summary>
    /// A report: text with {field} marks. There is no printer here: printing writes the text, once
    /// per record, to print/&lt;base&gt;-&lt;report&gt;.txt beside the base file.
    /// </summary>
    public class LBCOM_Report : ILBCOM_Report
    {
        private readonly LBCOM_Base owner;
        private readonly string name;
        private readonly string template;

        internal LBCOM_Report(LBCOM_Base owner, string name, string template)
        {
            this.owner = owner;
            this.name = name;
            this.template = template;
        }

        /// <summary>Prints the records of the base's active result list.</summary>
        public bool Print()
        {
            BaseData data = owner.Data;
            return Write(owner.ListedRecords().Select(rec => Render(alias =>
            {
                FieldDef f = data.FieldByAlias(alias);
                return f == null ? null : string.Join(", ", rec.Get(f.Id).OfType<string>().Where(v => v != ""));
            })));
        }

        /// <summary>Prints the records given as XML: each child of the root is a record whose children are fields.</summary>
        public bool PrintXML(string xml)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                return false;
            }
            return Write(doc.DocumentElement.ChildNodes.OfType<XmlElement>().Select(rec => Render(alias =>
            {
                XmlElement value = rec[alias];
                return value == null ? null : value.InnerText;
            })));
        }

        private string Render(Func<string, string> value)
        {
            return Regex.Replace(template, @"\{([^{}]+)\}", m => value(m.Groups[1].Value) ?? m.Value);
        }

        private bool Write(IEnumerable<string> pages)
        {
            string folder = Path.Combine(Path.GetDirectoryName(owner.Data.Path), "print");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, owner.Name + "-" + name + ".txt"), string.Join(Environment.NewLine, pages));
            return true;
        }
    }
}
