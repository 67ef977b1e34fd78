/*
 * Builds a runtime palette from PaletteNames data. It copies the name, color id and main color
 * index, and wraps each color entry in a new SpriteColorInfo in the same order.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorPaletteInfo
{
    public string namePalette;
    public int colorId;
    public int mainColorIndex;
    public List<SpriteColorInfo> colors;

    public ColorPaletteInfo(PaletteNames paletteName)
    {
        namePalette = paletteName.namePalette;
        colorId = paletteName.colorId;
        mainColorIndex = paletteName.mainColorIndex;

        colors = new List<SpriteColorInfo>();

        for (var j = 0; j < paletteName.colors.Count; j++)
        {
            colors.Add(new SpriteColorInfo(paletteName.colors[j]));
        }
    }
}
