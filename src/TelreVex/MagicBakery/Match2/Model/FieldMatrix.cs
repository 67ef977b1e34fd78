namespace TelreVex.MagicBakery.Match2.Model
{
    /// <summary>
    /// The board's state, handed to each script that draws it through SendMatrixUpdate.
    /// </summary>
    public class FieldMatrix
    {
    }
}
