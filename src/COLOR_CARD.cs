// Colours and titles by item quality (1 white .. 6 gold).
using UnityEngine;

public static class COLOR_CARD
{
    /// <summary>
    /// Index 0 belongs to quality 1.
    /// </summary>
    private static readonly string[] QualityCodes = { "[ffffff]", "[648c5d]", "[4b83a6]", "[7c72b0]", "[b36e4a]", "[b59120]" };

    public static string NQualityColor(int quality)
    {
        // The clamp keeps any input in range: quality 0 or below gives the first code, and 7 or
        // above gives the last.
        return QualityCodes[Mathf.Clamp(quality - 1, 0, QualityCodes.Length - 1)];
    }

    public static Color GetQualityColor(int quality, bool isJewel = false, bool light = false)
    {
        // Substring(1, 6) drops the opening bracket and keeps six hex digits, which are split into
        // bytes and divided by 255; "[ffffff]" becomes (1, 1, 1).
        int rgb = System.Convert.ToInt32(NQualityColor(quality).Substring(1, 6), 16);
        return new Color((rgb >> 16) / 255f, ((rgb >> 8) & 0xff) / 255f, (rgb & 0xff) / 255f);
    }

    public static string GetJewelGrade(int level)
    {
        return NQualityColor(level);
    }

    public static string GetQualityTipTitle(int quality, bool isJewel = false)
    {
        // The suffix is clamped to 1..6, e.g. quality 9 gives "quality_title_6".
        return (isJewel ? "jewel_title_" : "quality_title_") + Mathf.Clamp(quality, 1, QualityCodes.Length);
    }

    public static string GetJewelTipTitle(int level)
    {
        return GetQualityTipTitle(level, true);
    }

    public static string GetPetQualiyStr(int quality)
    {
        return NQualityColor(quality) + "{0}";
    }

    public static string GetEquipStarStr(int stars, bool withColor)
    {
        // Every five stars raise the quality by one, e.g. 7 stars uses quality 2 and 12 stars uses
        // quality 3, and COLOR.NEnd closes the colour code.
        return withColor ? NQualityColor(stars / 5 + 1) + stars + COLOR.NEnd : stars.ToString();
    }

    /// <summary>Pet stars pack a tier in steps of 40: quality is the tier, index the value within it.</summary>
    public static string GetPetStarStr(int stars, out int quality, out int index, bool withColor)
    {
        // For example 85 gives quality 2 and index 5, coloured with the code of quality 3.
        quality = stars / 40;
        index = stars % 40;
        return withColor ? NQualityColor(quality + 1) + index + COLOR.NEnd : index.ToString();
    }
}
