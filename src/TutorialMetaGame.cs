/// <summary>
/// A single static flag telling whether any tutorial is active, set from outside.
/// </summary>
public class TutorialMetaGame
{
    public static bool IsAnyTutorialActive { get; set; }
}
