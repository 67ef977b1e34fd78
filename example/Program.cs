// The start: loads the main screen, runs its first frames, then passes on a few of the player's
// actions, as Unity would, printing what the game logs and where each action left it.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Say("The main screen loads");
        var scene = MainScene.Load();
        Host.Frames(3);
        Show(scene, "coins " + scene.Coins.text);

        Say("The player taps the Workshop tab");
        scene.Buttons[(int)MapEnums.ScreenName.Workshop].OnScreenTap();
        Show(scene, "");

        Say("The player taps the workshop's Finished category");
        scene.Tabs[(int)MapEnums.ContentType.Finished].ChangeTab();
        Show(scene, "boards showing " + string.Join(", ", scene.Pictures.Where(p => p.activeSelf).Select(p => p.name)));

        Say("The player opens picture_1, then presses Back, then returns to the menu");
        PaintController.Instance.OpenPainting(new PaintSettings { paintId = "picture_1" });
        Show(scene, "content at x " + scene.Content.anchoredPosition3D.x);
        Host.Frame(KeyCode.Escape);
        PaintController.Instance.OpenMenu();
        Show(scene, "content at x " + scene.Content.anchoredPosition3D.x);

        Say("The player taps the coin panel");
        Host.Click(scene.CoinPanel.gameObject);
        Show(scene, "");

        Say("The game loses focus, then comes back");
        Host.Focus(false);
        Host.Focus(true);
        Host.Frames(3);
        Show(scene, "");
    }

    private static void Say(string action)
    {
        Console.WriteLine();
        Console.WriteLine("> " + action);
    }

    private static void Show(MainScene scene, string more)
    {
        Console.WriteLine("= " + scene.Showing() + (more == "" ? "" : "; " + more));
    }
}
