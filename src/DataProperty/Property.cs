// One cell of a table row, kept as its text.
using System.Globalization;

namespace DataProperty
{
    public class Property
    {
        private readonly string mValue;

        public Property(string value)
        {
            mValue = value ?? string.Empty;
        }

        /// <summary>Empty or non-numeric text gives -7, the "no value" that callers test for.</summary>
        public int GetInt()
        {
            int i;
            if (int.TryParse(mValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                return i;
            float f;
            return float.TryParse(mValue, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? (int)f : -7;
        }

        public float GetFloat()
        {
            float f;
            return float.TryParse(mValue, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : -7f;
        }

        public override string ToString()
        {
            return mValue;
        }
    }
}
