/// <summary>
/// Holds the inspiration screen's state in one static property that any code may set.
/// </summary>
public class InspirationViewer
{
    public static InspirationState CurrentInspirationState { get; set; }
}
