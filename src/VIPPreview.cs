public class VIPPreview
{
}
