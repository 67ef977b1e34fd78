/*
 * Builds the palette strip from a prefab entry and a HorizontalScrollSnap, then checks several
 * things. PalletSelectorController must spawn one PaletteColor per palette under the scroll and
 * keep one entry active at a time. A recent entry must appear when recent colours exist, and
 * SpriteColorInfo must parse hex colours. The constructor wires the selector's fields before any
 * test, and Entries reads back whatever children the scroll's transform holds at that moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class PaletteTests : Game
{
    private readonly PalletSelectorController _selector;
    private readonly HorizontalScrollSnap _scroll;
    /// <summary>
    /// A 1x1 sprite whose identity the recent-entry test checks.
    /// </summary>
    private readonly Sprite _recent = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

    /// <summary>
    /// The palette strip as its scene holds it: the entry prefab, and a scroll whose pages are the entries.
    /// </summary>
    public PaletteTests()
    {
        var prefab = new GameObject("PaletteEntry");
        // Fill sets the named private fields on the PaletteColor to an Image and a Text on the
        // same prefab object and returns the entry, so the calls chain.
        var entry = prefab.AddComponent<PaletteColor>().Fill("_image", prefab.AddComponent<Image>()).Fill("_name", prefab.AddComponent<Text>());
        _scroll = Host.Load<HorizontalScrollSnap>("Scroll", null);
        // Arguments after null come in pairs of field name and value; contentParent is the
        // scroll's transform, which is why spawned entries show up in Entries.
        _selector = Host.Load<PalletSelectorController>("PaletteSelector", null, "palletPrefab", entry, "recentSprite", _recent,
            "contentParent", _scroll.transform, "_paletteScroll", _scroll);
    }

    private PaletteColor[] Entries()
    {
        return Enumerable.Range(0, _scroll.transform.childCount).Select(i => _scroll.transform.GetChild(i).gameObject.GetComponent<PaletteColor>()).ToArray();
    }

    [Fact]
    public void EachPaletteGetsAnEntryAndOneIsActiveAtATime()
    {
        // A position of 1.4 set before spawning is expected to end as page 1.
        _scroll.Position = 1.4f;
        _selector.SpawnPallets();

        var entries = Entries();
        Assert.Equal(new[] { 0, 1, 2 }, entries.Select(e => e._id));
        Assert.Equal(new[] { "Berries", "Cream", "Mint" }, entries.Select(e => e.GetComponent<Text>().text));
        Assert.Equal(Palette.Instance.GetMainColorOfPalette(2), entries[2].GetComponent<Image>().color);
        // Pins the exact string form of the third palette's main colour, not only its equality
        // with the palette.
        Assert.Equal("RGBA(0.180, 0.490, 0.196, 1.000)", entries[2].GetComponent<Image>().color.ToString());
        Assert.Equal(1, _scroll.CurrentPage);

        _selector.ActivatePalette(1);
        // Activating palette 2 after palette 1 leaves only the third entry active.
        _selector.ActivatePalette(2);
        Assert.Equal(new[] { false, false, true }, entries.Select(e => e._IsActive));
    }

    [Fact]
    public void TheRecentEntryComesOnlyWithRecentColoursAndOnlyOnce()
    {
        _selector.SpawnPallets();
        Assert.Equal(3, Entries().Length);

        // Adding one recent colour is what lets SpawnRecent add an entry.
        Palette.Instance.GetRecentColors().Add(new SpriteColorInfo(0, new Color(1f, 0f, 0f)));
        _selector.SpawnPallets();
        _selector.SpawnRecent();

        var recent = Entries().Last();
        // Seven children: the second SpawnPallets adds three more to the first three, plus the
        // single recent entry.
        Assert.Equal(7, Entries().Length);
        // The scroll's ChildObjects list holds only the recent entry, checked by its object name.
        Assert.Equal(new[] { "RecentPalette" }, _scroll.ChildObjects.Select(o => o.name));
        // The recent entry's id is 3, one past the last palette index.
        Assert.Equal(3, recent._id);
        Assert.Same(_recent, recent.GetComponent<Image>().sprite);
        Assert.Equal("Recent", recent.GetComponent<Text>().text);
    }

    [Fact]
    public void ActivatingBeforeSpawningDoesNothingAndABadHexLeavesTheDefaultColour()
    {
        // Activating with no entries spawned creates none and does not throw.
        _selector.ActivatePalette(0);
        Assert.Empty(Entries());

        // A hex string of five digits leaves the colour at default(Color).
        Assert.Equal(default(Color), new SpriteColorInfo(new NuanceColor { hexColor = "#12345" }).color);
        // Eight digits carry alpha: hex 33 is 51, and 51 / 255 is 0.2.
        Assert.Equal(new Color(1f, 0f, 0f, 0.2f), new SpriteColorInfo(new NuanceColor { hexColor = "#FF000033" }).color);
    }
}
