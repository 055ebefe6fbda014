// Stands in for the missing SERVER_STATUS: the server states that the login screen checks.
public static class SERVER_STATUS
{
    public const ServerItem.State CLOSE = ServerItem.State.Close;
}
