// Stand-in for the LightBase COM library (LBCOMLib): the structure of a base (its fields and
// groups), used to create a base or change it.
using System.Collections.Generic;

namespace LBCOMLib
{
    /// <summary>A list numbered from 1, as the library's collections are.</summary>
    public class LBCOM_Collection<T>
    {
        internal readonly List<T> items = new List<T>();

        public int Count { get { return items.Count; } }

        public T Item(int i)
        {
            return items[i - 1];
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public T this[int i]
        {
            get { return items[i - 1]; }
        }
    }

    public class LBCOM_FieldStructs : LBCOM_Collection<LBCOM_FieldStruct>
    {
        public LBCOM_FieldStruct Add(LBWFieldType type)
        {
            LBCOM_FieldStruct field = new LBCOM_FieldStruct();
            field.Type = type;
            items.Add(field);
            return field;
        }
    }

    public class LBCOM_GroupStructs : LBCOM_Collection<LBCOM_GroupStruct>
    {
        public LBCOM_GroupStruct Add()
        {
            LBCOM_GroupStruct group = new LBCOM_GroupStruct();
            items.Add(group);
            return group;
        }
    }

    public class LBCOM_FieldStruct
    {
        public LBWFieldType Type { get; internal set; }
        public LBWIndexType index { get; set; }
        public LBWRangeValidator Range { get; set; }
        public string Mask { get; set; } = "";
        public int Length { get; set; }
        public int IsAutoNumbered { get; set; }
        public int IsMultiValued { get; set; }
        /// <summary>Id of the field's group; 0 when it is in none.</summary>
        public int Group { get; set; }
        public string Description { get; set; } = "";
        public string Name { get; set; } = "";
        public int Id { get; set; }
        public string ValidationFormula { get; set; } = "";
    }

    public class LBCOM_GroupStruct
    {
        public string Name { get; set; } = "";
        public int Id { get; set; }
    }

    /// <summary>Name is the base's description and Alias the name it is opened by.</summary>
    public class LBCOM_BaseStruct : ComObjects.ComObject
    {
        static LBCOM_BaseStruct() { Register(); }

        private readonly LBCOM_FieldStructs fields = new LBCOM_FieldStructs();
        private readonly LBCOM_GroupStructs groups = new LBCOM_GroupStructs();

        public string Name { get; set; } = "";
        public string Alias { get; set; } = "";
        public string UDBName { get; set; } = "";
        public string servername { get; set; } = "";
        public LBCOM_FieldStructs Fields { get { return fields; } }
        public LBCOM_GroupStructs Groups { get { return groups; } }

        /// <summary>Writes this structure into a base, keeping the autonumber counters of kept fields.</summary>
        internal void CopyTo(BaseData data)
        {
            data.Description = Name;
            List<FieldDef> old = data.Fields;
            data.Fields = new List<FieldDef>();
            foreach (LBCOM_FieldStruct s in fields.items)
            {
                FieldDef kept = old.Find(f => f.Id == s.Id);
                data.Fields.Add(new FieldDef
                {
                    Id = s.Id, Alias = s.Name, Name = s.Description, Type = s.Type, Group = s.Group,
                    Length = s.Length, Mask = s.Mask, AutoNumbered = s.IsAutoNumbered != 0,
                    Last = kept == null ? 0 : kept.Last, Index = s.index, Range = s.Range,
                    Validation = s.ValidationFormula
                });
            }
            data.Groups = new List<GroupDef>();
            foreach (LBCOM_GroupStruct g in groups.items)
                data.Groups.Add(new GroupDef { Id = g.Id, Name = g.Name });
            data.AddMissingGroups();
        }
    }

    public class LBCOM_BaseStructClass : LBCOM_BaseStruct
    {
        static LBCOM_BaseStructClass() { Register(); }

        public LBCOM_BaseStructClass()
        {
        }

        internal LBCOM_BaseStructClass(BaseData data)
        {
            Name = data.Description;
            Alias = data.Name;
            foreach (GroupDef g in data.Groups)
                if (g.Name != "")
                {
                    LBCOM_GroupStruct group = Groups.Add();
                    group.Name = g.Name;
                    group.Id = g.Id;
                }
            foreach (FieldDef f in data.Fields)
            {
                LBCOM_FieldStruct field = Fields.Add(f.Type);
                field.Id = f.Id;
                field.Name = f.Alias;
                field.Description = f.Name;
                field.Group = f.Group;
                field.IsMultiValued = f.Group != 0 ? 1 : 0;
                field.Length = f.Length;
                field.Mask = f.Mask;
                field.IsAutoNumbered = f.AutoNumbered ? 1 : 0;
                field.index = f.Index;
                field.Range = f.Range;
                field.ValidationFormula = f.Validation;
            }
        }
    }
}
