public class VIPRecord
{
}
