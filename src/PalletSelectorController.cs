/*
 * Creates one palette button under the content parent for each palette the Palette singleton
 * reports, using the palette index as the button's id. When recent colors exist it adds a single
 * extra Recent button, then snaps the scroll. ActivatePalette deactivates every active button and
 * activates the one at the given index.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;

public class PalletSelectorController : MonoBehaviour
{
    [SerializeField]
    private PaletteColor palletPrefab;
    [SerializeField]
    private Sprite recentSprite;
    [SerializeField]
    private Transform contentParent;

    [SerializeField]
    private HorizontalScrollSnap _paletteScroll;

    private List<PaletteColor> pallets;

    private bool isRecentSpawned = false;

    public void SpawnPallets()
    {
        pallets = new List<PaletteColor>();

        // The loop index is both the palette index and the list position, so _id always matches
        // the button's place in the list.
        for (var i = 0; i < Palette.Instance.GetPalettesCount(); i++)
        {
            pallets.Add(Instantiate(palletPrefab, contentParent));

            var pallet = pallets.Last().GetComponent<PaletteColor>();

            pallet.SetColor(Palette.Instance.GetMainColorOfPalette(i));
            pallet.SetName(Palette.Instance.GetPalleteName(i));

            pallets.Last()._id = i;
        }

        // SpawnRecent is public and guarded by a flag, so the Recent button appears at most once,
        // whether it is added here or later.
        if (Palette.Instance.GetRecentColors().Count > 0)
        {
            SpawnRecent();
        }
        _paletteScroll.ScrollToClosestElement();
    }
    public void SpawnRecent()
    {
        if (!isRecentSpawned)
        {
            var spawnedPallet = Instantiate(palletPrefab, contentParent);
            // Unlike the loop above, the Recent button is also registered with the scroll snap
            // through AddChild.
            _paletteScroll.AddChild(spawnedPallet.gameObject);
            pallets.Add(spawnedPallet);
            pallets.Last().gameObject.name = "RecentPalette";

            var pallet = pallets.Last().GetComponent<PaletteColor>();
            pallet.SetImage(recentSprite);
            pallet.SetName("Recent");

            // The Recent id is its list index; for example, with 5 palettes it gets id 5.
            pallets.Last()._id = pallets.Count - 1;

            isRecentSpawned = true;
        }
    }


    public void ActivatePalette(int newPalette)
    {
        // Before SpawnPallets has run, the list is null and the call is ignored.
        if(pallets == null)
        {
            return;
        }

        foreach (var pallet in pallets.Where(x => x._IsActive))
        {
            pallet.OnDeactivate();
        }

        // newPalette is used directly as a list index, so an out-of-range value throws.
        pallets[newPalette].OnActivate();

    }
}
