// Picks the shader variant for the device's GPU (none here).
public static class Adaptation
{
    public static string GetAdaptionShader()
    {
        return string.Empty;
    }
}
