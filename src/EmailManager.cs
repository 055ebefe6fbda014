public static class EmailManager
{
}
