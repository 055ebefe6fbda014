namespace ProtoBuf
{
    /// <summary>
    /// Integer encoding choices for a field: ZigZag, two's complement, fixed width, or group for
    /// nested messages.
    /// </summary>
    public enum DataFormat
    {
        Default,
        ZigZag,
        TwosComplement,
        FixedSize,
        Group
    }


    /// <summary>
    /// Passing true asks for an extension object to be created when none exists yet.
    /// </summary>
    public interface IExtensible
    {
        IExtension GetExtensionObject(bool createIfMissing);
    }


    /// <summary>
    /// Represents an unstructured store of extension data (fields that
    /// these bytes do not appear in the type declaration, but which might
    /// still have been has been present on the wire)
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Begin and End calls come in pairs; the stream from each Begin call is handed back to the
        /// matching End call.
        /// </summary>
        System.IO.Stream BeginAppend();
        void EndAppend(System.IO.Stream stream, bool commit);
        System.IO.Stream BeginQuery();
        void EndQuery(System.IO.Stream stream);
        int GetLength();
    }


    public enum ImplicitFields
    {
        None,
        AllPublic,
        AllFields
    }


    /// <summary>
    /// How a message length is written ahead of the message: varint, or four bytes in little- or
    /// big-endian order.
    /// </summary>
    public enum PrefixStyle
    {
        None,
        Base128,
        Fixed32,
        Fixed32BigEndian
    }


    /// <summary>
    /// MinMax is pinned at 15 and does not follow Ticks in the sequence.
    /// </summary>
    enum TimeSpanScale
    {
        Days,
        Hours,
        Minutes,
        Seconds,
        Milliseconds,
        Ticks,
        MinMax = 15
    }
}
