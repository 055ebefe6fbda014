// Parses <idspace id="Table"> blocks of
// <row ID=".." Name=".." column="text" .../> into tables and looks rows up.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace DataProperty
{
    public class DataListManager
    {
        /// <summary>
        /// One shared store used through inst across the program.
        /// </summary>
        public static DataListManager inst = new DataListManager();

        /// <summary>The live store, by idspace id. Parse may run on two threads: use it under lock (DataLists).</summary>
        public Dictionary<string, DataList> DataLists = new Dictionary<string, DataList>();

        /// <summary>The key is only a label: each table is named by its idspace id.</summary>
        public void Parse(string key, string xml)
        {
            // Fragment conformance accepts text with several top-level idspace blocks and no
            // single root.
            var settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, IgnoreComments = true };
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                DataList list = null;
                while (reader.Read())
                {
                    // The end tag is tested before the element filter, so a table is stored the
                    // moment </idspace> is reached.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "idspace" && list != null)
                    {
                        Store(list);
                        list = null;
                    }
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;
                    if (reader.Name == "idspace")
                    {
                        // Elements before any idspace are ignored because list is still null.
                        list = new DataList(reader.GetAttribute("id"));
                        // A self-closing <idspace id="X"/> produces no EndElement, so it is stored
                        // here as an empty table.
                        if (reader.IsEmptyElement)
                        {
                            Store(list);
                            list = null;
                        }
                    }
                    else if (list != null)
                    {
                        int id;
                        // A missing or non-numeric ID falls back to position, e.g. a third row
                        // without ID gets 3 (Count 2 + 1); it can coincide with an explicit ID,
                        // and then the later row wins in AllData.
                        if (!int.TryParse(reader.GetAttribute("ID"), out id))
                            id = list.Count + 1;
                        Data data = new Data(id, reader.GetAttribute("Name"));
                        while (reader.MoveToNextAttribute())
                        {
                            // ID and Name are skipped because they are already held as properties
                            // of Data.
                            if (reader.Name != "ID" && reader.Name != "Name")
                                data.Add(reader.Name, reader.Value);
                        }
                        list.Add(data);
                    }
                }
            }
        }

        /// <summary>A table becomes visible only once it is whole.</summary>
        private void Store(DataList list)
        {
            // The new table replaces any earlier one of the same id whole, so a reader under the
            // lock sees either the old table or the new one, never a half-built one.
            lock (DataLists)
                DataLists[list.Name] = list;
        }

        public DataList GetDataList(string table)
        {
            DataList list;
            lock (DataLists)
                return table != null && DataLists.TryGetValue(table, out list) ? list : null;
        }

        public Data GetData(string table, int id)
        {
            DataList list = GetDataList(table);
            return list == null ? null : list.Get(id);
        }

        public Data GetData(string table, string name)
        {
            DataList list = GetDataList(table);
            return list == null ? null : list.Get(name);
        }

        public string QueryName(ItemType type, int id)
        {
            Data data;
            // Pets come from Pet, mounts from PetMounts and every other type from Card; the first
            // two read PetName and the rest read ItemName.
            if (type == ItemType.Pet)
                data = GetData("Pet", id);
            else if (type == ItemType.Mount)
                data = GetData("PetMounts", id);
            else
                data = GetData("Card", id);
            // An unknown id or an unloaded table gives "".
            if (data == null)
                return string.Empty;
            return type == ItemType.Pet || type == ItemType.Mount ? data.GetString("PetName") : data.GetString("ItemName");
        }

        public string QureyPropCNNameById(int index)
        {
            Data data = GetData("NatureORM", index);
            return data == null ? string.Empty : data.GetString("NameCN");
        }
    }
}
