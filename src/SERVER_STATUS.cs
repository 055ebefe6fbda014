// The server states that the login screen checks.
public static class SERVER_STATUS
{
    public const ServerItem.State CLOSE = ServerItem.State.Close;
}
