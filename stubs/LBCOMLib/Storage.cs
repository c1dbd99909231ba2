// Stand-in for the LightBase COM library (LBCOMLib): where and how the bases are kept.
//
// Data folder: the appSetting "LightBaseDataFolder" (web.config, or the test assembly's .config),
// or the environment variable LIGHTBASE_DATA, which wins when both are set. A relative path is
// taken from the application's base directory. There is no default.
//   <data folder>/<server>/<udb>/<Base>.lbb    one base per file; the file name is the base name
//   <data folder>/<server>/<udb>/users.xml     who may log in to that udb
// The connection string's server and udb pick the two folders; names match ignoring case.
//
// A base file is XML:
//   <base description="News items" owner="admin">
//     <group id="1" name="Images" />                          a group of repeating fields
//     <field id="1" name="id" description="Identifier" type="lbwFieldLong" autonumber="true"
//            last="2" index="LBW_ALPHA_INDEX, LBW_UNIQUE_INDEX" />
//     <field id="2" name="headline" type="lbwFieldString" length="255" />
//     <field id="3" name="image_key" type="lbwFieldString" group="1" />    a member of group 1
//     <field id="4" name="tags" type="lbwFieldString" group="2" />         a set: group 2 has no name
//     <report name="list">{id}: {headline}</report>                        text with {field} marks
//     <record><id>1</id><headline>First</headline><image_key>a</image_key><image_key>b</image_key></record>
//   </base>
// "type" is an LBWFieldType name, "index" LBWIndexType names, "last" the last autonumber given
// (at least the highest number in the records),
// "mask" and "validation" (NOT ISEMPTY(field)) are kept as given. A record has one element per
// repetition, in order; an empty element is an empty repetition. Dates are dd/MM/yyyy, times
// hh:mm[:ss], booleans 1 or 0, numbers use '.', images and sounds are base64 with a "format"
// attribute (an LBWBinaryFormat name).
//   users.xml: <users><user name="admin" password="..." description="..." department="..."
//              contact="..." groups="..." /></users>
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml;

namespace LBCOMLib
{
    internal class FieldDef
    {
        public int Id;
        public string Alias = "";
        public string Name = "";
        public LBWFieldType Type = LBWFieldType.lbwFieldString;
        public int Group;
        public int Length;
        public string Mask = "";
        public bool AutoNumbered;
        public long Last;
        public LBWIndexType Index;
        public LBWRangeValidator Range;
        public string Validation = "";
    }

    internal class GroupDef
    {
        public int Id;
        public string Name = "";
    }

    /// <summary>A binary repetition (image or sound).</summary>
    internal class BinaryValue
    {
        public LBWBinaryFormat Format;
        public byte[] Buffer;
    }

    internal class Record
    {
        public int Mfn;
        /// <summary>Repetitions by field id; each is a string or a BinaryValue, "" when empty.</summary>
        public Dictionary<int, List<object>> Values = new Dictionary<int, List<object>>();

        public List<object> Get(int fieldId)
        {
            List<object> reps;
            if (!Values.TryGetValue(fieldId, out reps))
            {
                reps = new List<object>();
                Values[fieldId] = reps;
            }
            return reps;
        }

        public Record Clone()
        {
            Record copy = new Record();
            copy.Mfn = Mfn;
            foreach (KeyValuePair<int, List<object>> pair in Values)
                copy.Values[pair.Key] = new List<object>(pair.Value);
            return copy;
        }
    }

    /// <summary>One base, shared by every session in the process; callers lock it while they use it.</summary>
    internal class BaseData
    {
        public string Path;
        public string Name;
        public string Description = "";
        public string Owner = "";
        public List<GroupDef> Groups = new List<GroupDef>();
        public List<FieldDef> Fields = new List<FieldDef>();
        public List<Record> Records = new List<Record>();
        public List<KeyValuePair<string, string>> Reports = new List<KeyValuePair<string, string>>();
        public Dictionary<int, object> Locks = new Dictionary<int, object>();
        public int LastMfn;

        public FieldDef FieldById(int id)
        {
            return Fields.Find(f => f.Id == id);
        }

        public FieldDef FieldByAlias(string alias)
        {
            return Fields.Find(f => string.Equals(f.Alias, alias, StringComparison.OrdinalIgnoreCase));
        }

        public Record RecordByMfn(int mfn)
        {
            return Records.Find(r => r.Mfn == mfn);
        }

        /// <summary>Groups named in the structure plus one unnamed group for each set field.</summary>
        public void AddMissingGroups()
        {
            foreach (FieldDef f in Fields)
                if (f.Group != 0 && !Groups.Exists(g => g.Id == f.Group))
                    Groups.Add(new GroupDef { Id = f.Group });
        }

        public static BaseData Read(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            BaseData data = new BaseData();
            data.Path = path;
            data.Name = System.IO.Path.GetFileNameWithoutExtension(path);
            data.Description = root.GetAttribute("description");
            data.Owner = root.GetAttribute("owner");
            foreach (XmlElement e in root.SelectNodes("group"))
                data.Groups.Add(new GroupDef { Id = Int("id", e), Name = e.GetAttribute("name") });
            foreach (XmlElement e in root.SelectNodes("field"))
            {
                FieldDef f = new FieldDef();
                f.Id = Int("id", e);
                f.Alias = e.GetAttribute("name");
                f.Name = e.HasAttribute("description") ? e.GetAttribute("description") : f.Alias;
                if (e.HasAttribute("type"))
                    f.Type = (LBWFieldType)Enum.Parse(typeof(LBWFieldType), e.GetAttribute("type"), true);
                f.Group = Int("group", e);
                f.Length = Int("length", e);
                f.Mask = e.GetAttribute("mask");
                f.AutoNumbered = e.GetAttribute("autonumber") == "true" || e.GetAttribute("autonumber") == "1";
                f.Last = Int("last", e);
                if (e.HasAttribute("index"))
                    f.Index = (LBWIndexType)Enum.Parse(typeof(LBWIndexType), e.GetAttribute("index"), true);
                if (e.HasAttribute("range"))
                    f.Range = (LBWRangeValidator)Enum.Parse(typeof(LBWRangeValidator), e.GetAttribute("range"), true);
                f.Validation = e.GetAttribute("validation");
                data.Fields.Add(f);
            }
            data.AddMissingGroups();
            foreach (XmlElement e in root.SelectNodes("report"))
                data.Reports.Add(new KeyValuePair<string, string>(e.GetAttribute("name"), e.InnerText));
            foreach (XmlElement e in root.SelectNodes("record"))
            {
                Record rec = new Record();
                rec.Mfn = ++data.LastMfn;
                foreach (XmlElement v in e.ChildNodes)
                {
                    FieldDef f = data.FieldByAlias(XmlConvert.DecodeName(v.LocalName));
                    if (f == null)
                        continue;
                    if (v.HasAttribute("format"))
                        rec.Get(f.Id).Add(new BinaryValue
                        {
                            Format = (LBWBinaryFormat)Enum.Parse(typeof(LBWBinaryFormat), v.GetAttribute("format"), true),
                            Buffer = Convert.FromBase64String(v.InnerText)
                        });
                    else
                        rec.Get(f.Id).Add(v.InnerText);
                }
                data.Records.Add(rec);
            }
            foreach (FieldDef f in data.Fields.FindAll(f => f.AutoNumbered))
                foreach (Record rec in data.Records)
                    foreach (object value in rec.Get(f.Id))
                    {
                        long number;
                        if (long.TryParse(value as string, out number) && number > f.Last)
                            f.Last = number;
                    }
            return data;
        }

        private static int Int(string name, XmlElement e)
        {
            return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : 0;
        }

        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("base");
            doc.AppendChild(root);
            root.SetAttribute("description", Description);
            root.SetAttribute("owner", Owner);
            foreach (GroupDef g in Groups)
            {
                if (g.Name == "")
                    continue;
                XmlElement e = doc.CreateElement("group");
                e.SetAttribute("id", g.Id.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("name", g.Name);
                root.AppendChild(e);
            }
            foreach (FieldDef f in Fields)
            {
                XmlElement e = doc.CreateElement("field");
                e.SetAttribute("id", f.Id.ToString(CultureInfo.InvariantCulture));
                e.SetAttribute("name", f.Alias);
                e.SetAttribute("description", f.Name);
                e.SetAttribute("type", Array.Find(Enum.GetNames(typeof(LBWFieldType)), n => n.StartsWith("lbw") && (LBWFieldType)Enum.Parse(typeof(LBWFieldType), n) == f.Type));
                if (f.Group != 0) e.SetAttribute("group", f.Group.ToString(CultureInfo.InvariantCulture));
                if (f.Length != 0) e.SetAttribute("length", f.Length.ToString(CultureInfo.InvariantCulture));
                if (f.Mask != "") e.SetAttribute("mask", f.Mask);
                if (f.AutoNumbered) e.SetAttribute("autonumber", "true");
                if (f.Last != 0) e.SetAttribute("last", f.Last.ToString(CultureInfo.InvariantCulture));
                if (f.Index != 0) e.SetAttribute("index", f.Index.ToString());
                if (f.Range != 0) e.SetAttribute("range", f.Range.ToString());
                if (f.Validation != "") e.SetAttribute("validation", f.Validation);
                root.AppendChild(e);
            }
            foreach (KeyValuePair<string, string> report in Reports)
            {
                XmlElement e = doc.CreateElement("report");
                e.SetAttribute("name", report.Key);
                e.InnerText = report.Value;
                root.AppendChild(e);
            }
            foreach (Record rec in Records)
            {
                XmlElement e = doc.CreateElement("record");
                foreach (FieldDef f in Fields)
                {
                    foreach (object value in rec.Get(f.Id))
                    {
                        XmlElement v = doc.CreateElement(XmlConvert.EncodeLocalName(f.Alias));
                        BinaryValue bin = value as BinaryValue;
                        if (bin != null)
                        {
                            v.SetAttribute("format", bin.Format.ToString());
                            v.InnerText = Convert.ToBase64String(bin.Buffer);
                        }
                        else
                            v.InnerText = (string)value;
                        e.AppendChild(v);
                    }
                }
                root.AppendChild(e);
            }
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(Path, settings))
                doc.Save(writer);
        }
    }

    internal static class Storage
    {
        private static readonly Dictionary<string, BaseData> bases = new Dictionary<string, BaseData>();

        public static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("LIGHTBASE_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = ConfigurationManager.AppSettings["LightBaseDataFolder"];
                if (string.IsNullOrEmpty(folder))
                    return null;
                if (folder.StartsWith("~/"))
                    folder = folder.Substring(2);
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            }
        }

        /// <summary>The entry of a folder whose name matches ignoring case, or null.</summary>
        public static string Find(string parent, string name, bool directory)
        {
            if (parent == null || name == null || !Directory.Exists(parent))
                return null;
            string[] entries = directory ? Directory.GetDirectories(parent) : Directory.GetFiles(parent);
            foreach (string entry in entries)
                if (string.Equals(System.IO.Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase))
                    return entry;
            return null;
        }

        public static string[] Entries(string parent, bool directory)
        {
            if (parent == null || !Directory.Exists(parent))
                return new string[0];
            string[] entries = directory ? Directory.GetDirectories(parent) : Directory.GetFiles(parent, "*.lbb");
            Array.Sort(entries, StringComparer.OrdinalIgnoreCase);
            return entries;
        }

        public static string UdbFolder(string server, string udb)
        {
            return Find(Find(DataFolder, server, true), udb, true);
        }

        /// <summary>The shared base kept in a file, read once per process.</summary>
        public static BaseData Open(string path)
        {
            lock (bases)
            {
                BaseData data;
                if (!bases.TryGetValue(path, out data))
                {
                    data = BaseData.Read(path);
                    bases[path] = data;
                }
                return data;
            }
        }

        public static void Forget(string path)
        {
            lock (bases)
                bases.Remove(path);
        }
    }
}
