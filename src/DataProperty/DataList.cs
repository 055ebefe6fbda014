// One table (an idspace block), rows by ID, by Name and in document order.
using System.Collections;
using System.Collections.Generic;

namespace DataProperty
{
    public class DataList : IEnumerable<KeyValuePair<int, Data>>
    {
        /// <summary>
        /// AllData keeps the last row per ID while mRows keeps every row, so two rows with ID 5
        /// give Count 2 but one AllData entry.
        /// </summary>
        public Dictionary<int, Data> AllData = new Dictionary<int, Data>();
        private readonly List<Data> mRows = new List<Data>();
        private readonly Dictionary<string, Data> mByName = new Dictionary<string, Data>();

        public string Name { get; private set; }

        public DataList(string name)
        {
            Name = name;
        }

        public int Count
        {
            get { return mRows.Count; }
        }

        public void Add(Data data)
        {
            AllData[data.ID] = data;
            mRows.Add(data);
            // TryAdd keeps the first row per name; all rows with an empty Name share "" and
            // Get("") returns the first of them.
            mByName.TryAdd(data.Name, data);
        }

        public Data GetByIndex(int index)
        {
            // An out-of-range index throws, because the List indexer throws.
            return mRows[index];
        }

        public Data Get(int id)
        {
            Data d;
            return AllData.TryGetValue(id, out d) ? d : null;
        }

        public Data Get(string name)
        {
            Data d;
            return name != null && mByName.TryGetValue(name, out d) ? d : null;
        }

        public IEnumerator<KeyValuePair<int, Data>> GetEnumerator()
        {
            // Enumeration goes over AllData, so a duplicated ID appears only once.
            return AllData.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
