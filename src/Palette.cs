/*
 * Loads the palettes once, when the instance is first used, by deserializing the "Palettes" data
 * into PaletteNames and wrapping each in ColorPaletteInfo; the getters then index that list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The painter's palettes, from the shipped palette file, and the colours used lately.
/// </summary>
public class Palette
{
    private static Palette _instance;

    public static Palette Instance
    {
        get { return _instance ?? (_instance = new Palette()); }
    }

    private List<ColorPaletteInfo> _palettes;
    private List<SpriteColorInfo> _recentColors = new List<SpriteColorInfo>();

    private Palette()
    {
        _palettes = LocalDataManager.Deserialize<List<PaletteNames>>(LocalDataManager.LoadData("Palettes", false))
            .ConvertAll(p => new ColorPaletteInfo(p));
    }

    public int GetPalettesCount()
    {
        return _palettes.Count;
    }

    /// <summary>
    /// The index must be below GetPalettesCount(); the palette's mainColorIndex picks which of its
    /// colours comes back.
    /// </summary>
    public Color GetMainColorOfPalette(int index)
    {
        return _palettes[index].colors[_palettes[index].mainColorIndex].color;
    }

    public string GetPalleteName(int index)
    {
        return _palettes[index].namePalette;
    }

    public List<SpriteColorInfo> GetRecentColors()
    {
        return _recentColors;
    }
}
