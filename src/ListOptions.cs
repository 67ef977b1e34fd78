using System;
using System.Collections.Generic;

public class ListOptions
{
    /// <summary>
    /// The cell at the matrix's x and y, or null off the board.
    /// </summary>
    public static CellController GetCellWithMatrix(List<CellController> cells, Matrix matrix)
    {
        return cells.Find(c => c.matrixPosition.x == matrix.x && c.matrixPosition.y == matrix.y);
    }

    /// <summary>
    /// Throws on a name that the enum does not have.
    /// </summary>
    public static T ToEnum<T>(string value)
    {
        return (T)Enum.Parse(typeof(T), value);
    }
}
