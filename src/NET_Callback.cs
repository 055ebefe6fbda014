// A raw reply stream handed to a sender, and a typed reply handed to game code.
public static partial class NET
{
    public delegate void Callback_Request(System.IO.MemoryStream stream);
    public delegate void Callback_Request<T>(T msg);
}
