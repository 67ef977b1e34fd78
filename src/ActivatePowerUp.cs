/*
 * Turns a power-up activation into the list of board cells it clears. Each pattern method builds a
 * list of Matrix coordinates, with the activating cell first, and hands it to GetCells. GetCells
 * resolves each coordinate against MatchManager.Instance.cells, drops cells that cannot be cleared
 * and sets isFreeCell on every cell it keeps. Because that flag is shared board state, a cell
 * claimed by one call is skipped by later calls, apart from the first coordinate of a list.
 * Combination methods join several patterns, and GetSplitPowerUps orders a pair so that
 * GetElementsToDestroy can pick the combined pattern from its first two entries.
 */
using System.Collections.Generic;
using TelreVex.MagicBakery;
using UnityEngine;
using System.Linq;
/// <summary>
/// Методы активации эффекта усилителя.
/// </summary>
public static class ActivatePowerUp
{
    #region PowerUps
    /// <summary>
    /// Активация линии от Y по оси Х.
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateLineVert(Matrix matrixPos)
    {
        // The activating cell goes first so GetCells applies its looser first-entry checks to it.
        // The loop then adds every other x from 0 to 8 on the same y, for example (3,5) gives
        // (3,5) followed by (0,5), (1,5), (2,5), (4,5) and so on up to (8,5).
        List<Matrix> activatedCells = new List<Matrix>();
        activatedCells.Add(matrixPos);
        for (int i = 0; i < 9; i++)
        {
            if (i != matrixPos.x)
                activatedCells.Add(new Matrix(i, matrixPos.y));
        }
        return GetCells(activatedCells);
    }
    /// <summary>
    /// Активация линии от X по оси Y.
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateLineHor(Matrix matrixPos)
    {
        // Mirror of the vertical line: x stays fixed and y runs 0 to 8, skipping the activating y
        // so that position is listed only once.
        List<Matrix> activatedCells = new List<Matrix>();
        activatedCells.Add(matrixPos);
        for (int i = 0; i < 9; i++)
        {
            if (i != matrixPos.y)
                activatedCells.Add(new Matrix(matrixPos.x, i));
        }
        return GetCells(activatedCells);
    }

    /// <summary>
    /// Активация бомбы . 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateBomb(Matrix matrixPos)
    {
        // The centre followed by its eight neighbours. At a board edge some coordinates fall
        // outside 0..8, and GetCells skips any coordinate whose lookup returns null.
        List<Matrix> activatedCells = new List<Matrix>()
        {
            new Matrix(matrixPos.x,matrixPos.y),
            new Matrix(matrixPos.x-1,matrixPos.y),
            new Matrix(matrixPos.x+1,matrixPos.y),
            new Matrix(matrixPos.x,matrixPos.y+1),
            new Matrix(matrixPos.x-1,matrixPos.y+1),
            new Matrix(matrixPos.x+1,matrixPos.y+1),
            new Matrix(matrixPos.x,matrixPos.y-1),
            new Matrix(matrixPos.x-1,matrixPos.y-1),
            new Matrix(matrixPos.x+1,matrixPos.y-1),
        };
        return GetCells(activatedCells);
    }
    /// <summary>
    /// Активация цветной бомбы . 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateColorBomb(Matrix matrixPos)
    {
        List<Matrix> list = new List<Matrix>();
        CellController cell = ListOptions.GetCellWithMatrix(MatchManager.Instance.cells, matrixPos);
        // A missing or empty cell has no colour to match, so nothing is cleared.
        if (cell != null && !cell.isEmptyCell)
        {
            // Claiming the clicked cell here means that when the colour loop meets it again,
            // GetCells skips the repeat through its isFreeCell check, while as the first list
            // entry it is still kept.
            cell.isFreeCell = true;
            list.Add(cell.matrixPosition);
        }
        else
            return new List<CellController>();
        // Colour matching uses Contains, so a cell whose colour string includes this one also
        // matches. Booster-type elements are never added by the loop.
        string color = cell.baseElement.typeElement.color;
        foreach (var item in MatchManager.Instance.cells)
        {
            if (item.baseElement.typeElement.color.Contains(color)
            && !item.baseElement.typeElement.type.Contains("booster"))
            { list.Add(item.matrixPosition); }
        }
        return GetCells(list);
    }
    /// <summary>
    /// Активация магнита. 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateColorMagnet(Matrix matrixPos)
    {
        List<Matrix> list = new List<Matrix>();
        CellController cell = ListOptions.GetCellWithMatrix(MatchManager.Instance.cells, matrixPos);
        // Same setup as the colour bomb; the only difference is the extra AvailableForMagnet
        // filter on the targets.
        if (cell != null && !cell.isEmptyCell)
        {
            cell.isFreeCell = true;
            list.Add(cell.matrixPosition);
        }
        else
            return new List<CellController>();
        string color = cell.baseElement.typeElement.color;
        foreach (var item in MatchManager.Instance.cells)
        {
            if (item.baseElement.typeElement.color.Contains(color)
            && !item.baseElement.typeElement.type.Contains("booster") && AvailableForMagnet(item))
            { list.Add(item.matrixPosition); }
        }
        return GetCells(list);
    }

    /// <summary>
    /// Условия доступности целей для магнита. 
    /// </summary>
    /// <param name="cell">Цель</param>
    private static bool AvailableForMagnet(CellController cell)
    {
        // A cell without a top element is always a target. With one, the cell qualifies only when
        // the top is unclickable or the base is clear, and the top is neither flying to goals nor
        // marked as not detachable.
        if (cell.topElement == null)
            return true;
        if (cell.topElement.isTopUnClikableElement || cell.isClearBaseCell)
        {
            if (!cell.topIsFlyToGoals && !cell.topElement.isDontDetachTopElement)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Активация линии + линии. 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateLineToLine(Matrix matrixPos)
    {
        List<CellController> list = new List<CellController>();
        list = GetCellActivateLineVert(matrixPos);
        list.AddRange(GetCellActivateLineHor(matrixPos));
        // Both line calls put the centre cell first, and GetCells keeps a first entry even when it
        // is already marked free, so the centre appears twice; Distinct removes such repeats.
        list = list.Distinct().ToList();
        return list;
    }


    /// <summary>
    /// Активация линии + Бомба. 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateLineToBomb(Matrix matrixPos)
    {
        List<CellController> list = new List<CellController>();
        // Three horizontal and three vertical lines centred on matrixPos form a cross three cells
        // wide; Distinct removes the cells where they overlap.
        list.AddRange(GetCellActivateRollerPinHorisontal(matrixPos));
        list.AddRange(GetCellActivateRollerPinVertical(matrixPos));
        list = list.Distinct().ToList();
        return list;
    }

    /// <summary>
    /// Активация скалки по горизонтали. 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateRollerPinHorisontal(Matrix matrixPos)
    {
        List<CellController> list = new List<CellController>();

        // The centre line plus the lines at x+1 and x-1 where they stay inside 0..8, so x = 0
        // gives only the lines at x 0 and 1.
        list = GetCellActivateLineHor(matrixPos);
        if (matrixPos.x + 1 < 9)
        {
            list.AddRange(GetCellActivateLineHor(new Matrix(matrixPos.x + 1, matrixPos.y)));
        }
        if (matrixPos.x - 1 >= 0)
            list.AddRange(GetCellActivateLineHor(new Matrix(matrixPos.x - 1, matrixPos.y)));
        return list;
    }

    /// <summary>
    /// Активация скалки по вертикали. 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateRollerPinVertical(Matrix matrixPos)
    {
        List<CellController> list = new List<CellController>();

        list = GetCellActivateLineVert(matrixPos);
        // Vertical counterpart: lines at y, y-1 and y+1, with the side lines added only while y-1
        // >= 0 or y+1 < 9.
        if (matrixPos.y - 1 >= 0)
        {
            list.AddRange(GetCellActivateLineVert(new Matrix(matrixPos.x, matrixPos.y - 1)));
        }
        if (matrixPos.y + 1 < 9)
            list.AddRange(GetCellActivateLineVert(new Matrix(matrixPos.x, matrixPos.y + 1)));
        return list;
    }

    /// <summary>
    /// Активация Бомба + Бомба. 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateBombToBomb(Matrix matrixPos)
    {
        List<Matrix> matrixList = new List<Matrix>();
        // The bomb's own cell first, then a 7x7 square from x-3,y-3 to x+3,y+3 around it, for
        // example centre (4,4) gives (1,1) to (7,7).
        matrixList.Add(matrixPos);
        Matrix start = new Matrix(matrixPos.x - 3, matrixPos.y - 3);
        for (int j = 0; j < 7; j++)
        {
            for (int i = 0; i < 7; i++)
            {
                // The centre appears again inside the square; if it was kept as the first entry,
                // its isFreeCell flag makes GetCells skip the repeat.
                matrixList.Add(new Matrix(start.x + j, start.y + i));
            }
        }
        return GetCells(matrixList);
    }
    /// <summary>
    /// Активация цветная бомба + цветная бомба. 
    /// </summary>
    /// <param name="matrixPos">Матрица позиции</param>
    public static List<CellController> GetCellActivateColorBombToColorBomb(Matrix matrixPos)
    {
        List<Matrix> list = new List<Matrix>();
        // Every board position is listed, so the whole board is cleared apart from cells GetCells
        // filters out; the first cell in the collection takes the first-entry role.
        for (int i = 0; i < MatchManager.Instance.cells.Count; i++)
        {
            list.Add(MatchManager.Instance.cells[i].matrixPosition);
        }
        return GetCells(list);
    }

    /// <summary>
    /// Проверяем ячейки на возможность активации.
    /// </summary>
    private static List<CellController> GetCells(List<Matrix> matrix)
    {
        List<CellController> list = new List<CellController>();
        CellController cell;
        // The first coordinate is the activating cell. It is kept unless it is missing, empty, or
        // a goal cell with no top element, and it is not tested for isFreeCell, isWaitToRemove or
        // isDestroing, so an activator claimed earlier is still returned.
        cell = ListOptions.GetCellWithMatrix(MatchManager.Instance.cells, matrix[0]);
        if (cell != null && !cell.isEmptyCell)
        {
            if (!cell.isGoal || cell.topElement != null)
            {
                cell.isFreeCell = true;
                list.Add(cell);
            }
        }

        // Every other coordinate must pass all the skips below. Setting isFreeCell on a kept cell
        // stops later coordinates, and later calls, from returning it again.
        for (int i = 1; i < matrix.Count; i++)
        {
            cell = ListOptions.GetCellWithMatrix(MatchManager.Instance.cells, matrix[i]);
            if (cell == null || cell.isEmptyCell) continue;
            if (cell.isWaitToRemove) continue;
            if (cell.isFreeCell) continue;
            if (cell.isDestroing) continue;
            if (cell.topElement == null && cell.isGoal) continue;
            if (cell.isClearBaseCell)
            {
                // On a clear base cell, a top element blocks the cell unless that top is
                // clickable.
                if (cell.topElement != null && !cell.topElement.isTopClikableElement) continue;
            }
            cell.isFreeCell = true;
            list.Add(cell);
        }
        return list;
    }
    #endregion 

    /// <summary>
    /// With two or more entries, returns them regrouped as colour bombs, then exact "bomb" entries,
    /// then lines, so the higher-ranked power-up comes first. An entry matching none of the three
    /// is left out. Lists with fewer than two entries are returned unchanged.
    /// </summary>
    public static List<CellController> GetSplitPowerUps(List<CellController> splitPowerUp)
    {
        if (splitPowerUp.Count >= 2)
        {
            List<CellController> list = new List<CellController>();
            List<CellController> colorBomb = splitPowerUp.FindAll(x => x.baseElement.typeElement.sub.Contains("colorBomb"));
            List<CellController> bomb = splitPowerUp.FindAll(x => x.baseElement.typeElement.sub == "bomb");
            List<CellController> line = splitPowerUp.FindAll(x => x.baseElement.typeElement.sub.Contains("line"));
            list.AddRange(colorBomb);
            list.AddRange(bomb);
            list.AddRange(line);
            return list;
        }
        return splitPowerUp;
    }
    public static List<CellController> GetElementsToDestroy(List<CellController> splitPowerUp, Matrix matrixPos, out int numPowerUp)
    {
        List<CellController> elementToDestroy = new List<CellController>();
        numPowerUp = 0;
        // Reads indexes 0 and 1, so the list needs at least two entries, ordered as
        // GetSplitPowerUps returns them. numPowerUp stays 0 except for 7 with colour bomb plus
        // bomb and 5 with colour bomb plus line.
        if (splitPowerUp[0].baseElement.typeElement.sub.Contains("colorBomb")
        && splitPowerUp[1].baseElement.typeElement.sub.Contains("colorBomb"))
        {
            elementToDestroy = GetCellActivateColorBombToColorBomb(matrixPos);
        }
        else if (splitPowerUp[0].baseElement.typeElement.sub.Contains("colorBomb")
        && splitPowerUp[1].baseElement.typeElement.sub == "bomb")
        {
            elementToDestroy = GetCellActivateColorBomb(splitPowerUp[0].matrixPosition);
            // The partner power-up's own cell is looked up by its coordinates and added, because
            // the colour loop may have excluded it as a booster-type element.
            elementToDestroy.Add(MatchManager.Instance.cells
            .Find(x => x.matrixPosition.x == splitPowerUp[1].matrixPosition.x
            && x.matrixPosition.y == splitPowerUp[1].matrixPosition.y));
            numPowerUp = 7;
        }
        else if (splitPowerUp[0].baseElement.typeElement.sub.Contains("colorBomb")
        && splitPowerUp[1].baseElement.typeElement.sub.Contains("line"))
        {
            elementToDestroy = GetCellActivateColorBomb(splitPowerUp[0].matrixPosition);
            elementToDestroy.Add(MatchManager.Instance.cells
            .Find(x => x.matrixPosition.x == splitPowerUp[1].matrixPosition.x
            && x.matrixPosition.y == splitPowerUp[1].matrixPosition.y));
            numPowerUp = 5;
        }
        else if (splitPowerUp[0].baseElement.typeElement.sub == "bomb"
        && splitPowerUp[1].baseElement.typeElement.sub == "bomb")
        {
            elementToDestroy = GetCellActivateBombToBomb(splitPowerUp[0].matrixPosition);
        }
        else if (splitPowerUp[0].baseElement.typeElement.sub == "bomb"
        && splitPowerUp[1].baseElement.typeElement.sub.Contains("line"))
        {
            // Unlike the other branches, this one centres on matrixPos rather than on the first
            // power-up's position.
            elementToDestroy = GetCellActivateLineToBomb(matrixPos);
        }
        else if (splitPowerUp[0].baseElement.typeElement.sub.Contains("line")
        && splitPowerUp[1].baseElement.typeElement.sub.Contains("line"))
        {
            elementToDestroy = GetCellActivateLineToLine(splitPowerUp[0].matrixPosition);
        }
        // The power-ups themselves are always included; if no branch matched, the result is just
        // these cells with repeats removed.
        elementToDestroy.AddRange(splitPowerUp);
        elementToDestroy = elementToDestroy.Distinct().ToList();
        return elementToDestroy;
    }
}
