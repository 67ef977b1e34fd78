/*
 * Builds textures pixel by pixel and has ShareManager lay a logo over a background and share the
 * result. The saved PNG is read back with BigGustave, and the Android intent calls recorded on
 * AndroidJavaObject are inspected. The share test needs one frame after ShareScreenshot before the
 * file and intent can be checked.
 */
using System.IO;
using System.Linq;
using BigGustave;
using UnityEngine;
using Xunit;

public class ShareTests : Game
{
    private static readonly Color Red = new Color(1f, 0f, 0f);
    private static readonly Color Blue = new Color(0f, 0f, 1f);

    private static Texture2D Filled(int width, int height, System.Func<int, int, Color> color)
    {
        // Pixels are set through the callback row by row, with y counted from the texture's bottom
        // row as Texture2D does.
        var texture = new Texture2D(width, height);
        for (var y = 0; y < height; y++)
            for (var x = 0; x < width; x++)
                texture.SetPixel(x, y, color(x, y));
        return texture;
    }

    [Fact]
    public void ASharedPictureIsARealPngInAStartedSendIntent()
    {
        var picture = ShareManager.instance.CombineTexture(Filled(4, 4, (x, y) => Blue), Filled(2, 2, (x, y) => Red));
        ShareManager.instance.ShareScreenshot(picture);
        // Sharing twice is expected to start only one activity, as the Single checks below
        // require.
        ShareManager.instance.ShareScreenshot(picture);
        Host.Frame();

        string path = Path.Combine(Application.persistentDataPath, "SharePicture.png");
        var png = Png.Open(File.ReadAllBytes(path));
        // PNG rows run top to bottom while texture rows run bottom to top. So PNG pixel (3, 3) is
        // the bottom-right corner where the red logo sits, and (0, 0) is blue background.
        Assert.Equal(255, png.GetPixel(3, 3).R);
        Assert.Equal(255, png.GetPixel(0, 0).B);
        var activity = Assert.Single(AndroidJavaObject.Created, o => o.ClassName == "com.unity3d.player.UnityPlayer.currentActivity");
        var intent = (AndroidJavaObject)Assert.Single(activity.Calls, c => c.Key == "startActivity").Value[0];
        Assert.Contains(intent.Calls, c => c.Key == "setAction" && (string)c.Value[0] == "android.content.Intent.ACTION_SEND");
        Assert.Contains(intent.Calls, c => c.Key == "setType" && (string)c.Value[0] == "image/*");
        var stream = Assert.Single(intent.Calls, c => c.Key == "putExtra" && (string)c.Value[0] == "android.content.Intent.EXTRA_STREAM");
        // The stream extra is an object built from a file object, and that file's first argument
        // must be the saved path.
        var file = (AndroidJavaObject)((AndroidJavaObject)stream.Value[1]).Arguments[0];
        Assert.Equal(path, file.Arguments[0]);
    }

    [Fact]
    public void TheLogoLandsWholeInTheCornerOfAnyBackground()
    {
        // A gradient makes every logo pixel different, so a shifted or flipped copy would fail.
        var logo = Filled(2, 3, (x, y) => new Color(x / 4f, y / 4f, 0f));
        var picture = ShareManager.instance.CombineTexture(Filled(5, 7, (x, y) => Blue), logo);

        for (var y = 0; y < 7; y++)
            for (var x = 0; x < 5; x++)
                Assert.Equal(x >= 3 && y < 3 ? logo.GetPixel(x - 3, y) : Blue, picture.GetPixel(x, y));
    }
}
