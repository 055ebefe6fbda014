// One table row (ID, Name and its columns in document order).
using System;
using System.Collections;
using System.Collections.Generic;

namespace DataProperty
{
    public class Data : IEnumerable<KeyValuePair<string, Property>>
    {
        private readonly OrderedDictionary<string, Property> mColumns = new OrderedDictionary<string, Property>();

        public int ID { get; private set; }
        public string Name { get; private set; }

        public Data(int id, string name)
        {
            ID = id;
            // A null name becomes "" so DataList can index it, since a Dictionary key cannot be
            // null.
            Name = name ?? string.Empty;
        }

        public void Add(string column, string value)
        {
            // A repeated column replaces the earlier value and keeps its original place.
            mColumns[column] = new Property(value);
        }

        public Property Get(string column)
        {
            Property p;
            return column != null && mColumns.TryGetValue(column, out p) ? p : null;
        }

        public int GetInt(string column)
        {
            Property p = Get(column);
            // A missing column gives -7 rather than 0 (GetFloat gives -7f), so absence can be told
            // apart from a real 0.
            return p == null ? -7 : p.GetInt();
        }

        public float GetFloat(string column)
        {
            Property p = Get(column);
            return p == null ? -7f : p.GetFloat();
        }

        public string GetString(string column)
        {
            Property p = Get(column);
            // A missing column gives "", never null.
            return p == null ? string.Empty : p.ToString();
        }

        public void Foreach(Action<KeyValuePair<string, Property>> action)
        {
            foreach (var kv in mColumns)
                action(kv);
        }

        public IEnumerator<KeyValuePair<string, Property>> GetEnumerator()
        {
            return mColumns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
