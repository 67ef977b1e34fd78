/*
 * Holds one color shade with its nuance id, color, material and recent flag. It can be built from
 * values, copied from another instance, or read from a nuance's hex string.
 */
using UnityEngine;

/// <summary>
/// Соответствие цветов теням и материалам
/// </summary>
public class SpriteColorInfo
{
    public int nuancesID;
    public Color color;
    public Material material;

    public bool isRecent;

    public SpriteColorInfo(int nuances, Color color)
    {
        nuancesID = nuances;
        this.color = color;
    }
    
    public SpriteColorInfo(SpriteColorInfo s)
    {
        nuancesID = s.nuancesID;
        // isRecent is not copied, so a copy starts with it false.
        color = s.color;
        material = s.material;

    }
    public SpriteColorInfo(NuanceColor nuance)
    {
        nuancesID = nuance.nuancesID;
        material = nuance.material;
        // If the hex string fails to parse, TryParseHtmlString leaves color at its default value.
        ColorUtility.TryParseHtmlString(nuance.hexColor, out color);
    }

    public override string ToString()
    {
        return $"NuanceID: {nuancesID}; Color: {color}; IsRecent: {isRecent}";
    }
}
