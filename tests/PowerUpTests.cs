/*
 * Fills MatchManager.Instance.cells with a 9x9 board of plain cubes coloured by (x + y) mod 3 and
 * turns chosen cells into boosters. The tests then check which cells each ActivatePowerUp query
 * returns: the booster's own cell first, with no off-board, freed, goal or covered cells. They
 * also check how a combo's boosters are ordered and scored. Each query marks the cells it returns
 * as freed, so FreeAll must run between queries that should see the whole board.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerUpTests : Game
{
    private static readonly string[] Colors = { "red", "green", "blue" };

    /// <summary>
    /// A 9x9 board of plain pieces, coloured by (x + y) mod 3.
    /// </summary>
    public PowerUpTests()
    {
        for (var x = 0; x < 9; x++)
            for (var y = 0; y < 9; y++)
                MatchManager.Instance.cells.Add(Cell(x, y, Colors[(x + y) % 3], "cube", ""));
    }

    private static CellController Cell(int x, int y, string color, string type, string sub)
    {
        // Each cell gets its own GameObject and a base element holding the given type, colour and
        // sub.
        var cell = new GameObject().AddComponent<CellController>();
        cell.matrixPosition = new Matrix(x, y);
        cell.baseElement = new GameObject().AddComponent<ElementBehaviour>();
        cell.baseElement.typeElement = new TypeName { type = type, color = color, sub = sub };
        return cell;
    }

    private static CellController At(int x, int y)
    {
        // Linear search by position; returns null when no cell is at (x, y).
        return MatchManager.Instance.cells.Find(c => c.matrixPosition.x == x && c.matrixPosition.y == y);
    }

    private static CellController Booster(int x, int y, string sub)
    {
        // Boosters are always coloured red here, so a colour bomb counts as a red cell.
        At(x, y).baseElement.typeElement = new TypeName { type = "booster", color = "red", sub = sub };
        return At(x, y);
    }

    private static void FreeAll()
    {
        // Clears the freed flag that earlier queries leave on the cells they returned.
        MatchManager.Instance.cells.ForEach(c => c.isFreeCell = false);
    }

    [Fact]
    public void EachBoosterClearsItsCellsWithItsOwnCellFirst()
    {
        // A vertical line returns all nine cells sharing the booster's y, starting with the
        // booster's own cell.
        var line = ActivatePowerUp.GetCellActivateLineVert(new Matrix(4, 2));
        Assert.Equal(9, line.Count);
        Assert.Same(At(4, 2), line[0]);
        Assert.All(line, c => Assert.Equal(2, c.matrixPosition.y));

        FreeAll();
        var bomb = ActivatePowerUp.GetCellActivateBomb(new Matrix(4, 4));
        Assert.Same(At(4, 4), bomb[0]);
        // A bomb in the middle returns its 3x3 block, 9 cells.
        Assert.Equal(9, bomb.Count);

        FreeAll();
        var colorBomb = Booster(3, 3, "colorBomb");
        var red = ActivatePowerUp.GetCellActivateColorBomb(new Matrix(3, 3));
        Assert.Same(colorBomb, red[0]);
        // Red cells are those with (x + y) mod 3 equal to 0, which is 27 of the 81 and includes
        // the colour bomb at (3, 3). The bomb comes first and the other 26 follow.
        Assert.Equal(27, red.Count);
        Assert.All(red.Skip(1), c => Assert.Equal("red", c.baseElement.typeElement.color));

        FreeAll();
        var lineBooster = Booster(5, 5, "lineVert");
        var pair = ActivatePowerUp.GetSplitPowerUps(new List<CellController> { lineBooster, colorBomb });
        // GetSplitPowerUps puts the colour bomb ahead of the line booster whatever order it
        // receives them in.
        Assert.Equal(new[] { colorBomb, lineBooster }, pair);
        var combo = ActivatePowerUp.GetElementsToDestroy(pair, new Matrix(3, 3), out _);
        Assert.Contains(colorBomb, combo);
        Assert.Contains(lineBooster, combo);
        // The combined list holds no cell twice.
        Assert.Equal(combo.Count, combo.Distinct().Count());
    }

    [Fact]
    public void GetCellsSkipsOffBoardFreedGoalAndBlockedCells()
    {
        // A corner bomb keeps only the 2x2 part that lies on the board.
        Assert.Equal(4, ActivatePowerUp.GetCellActivateBomb(new Matrix(0, 0)).Count);
        // Positions one past the board's edge return nothing.
        Assert.Empty(ActivatePowerUp.GetCellActivateColorBomb(new Matrix(9, 4)));
        Assert.Empty(ActivatePowerUp.GetCellActivateColorMagnet(new Matrix(4, 9)));

        // No FreeAll here: the corner bomb freed (0, 0) and (0, 1), so the horizontal line through
        // column 0 returns the other 7.
        var column = ActivatePowerUp.GetCellActivateLineHor(new Matrix(0, 4));
        Assert.DoesNotContain(At(0, 0), column);
        Assert.DoesNotContain(At(0, 1), column);
        Assert.Equal(7, column.Count);

        FreeAll();
        // The goal cell is skipped, and so is a cleared base cell whose top element is not
        // clickable. A cleared cell whose top element is clickable is kept, so the row has 7
        // cells.
        At(2, 1).isGoal = true;
        At(3, 1).isClearBaseCell = true;
        At(3, 1).topElement = new GameObject().AddComponent<ElementBehaviour>();
        At(4, 1).isClearBaseCell = true;
        At(4, 1).topElement = new GameObject().AddComponent<ElementBehaviour>();
        At(4, 1).topElement.isTopClikableElement = true;
        var row = ActivatePowerUp.GetCellActivateLineVert(new Matrix(0, 1));
        Assert.DoesNotContain(At(2, 1), row);
        Assert.DoesNotContain(At(3, 1), row);
        Assert.Contains(At(4, 1), row);
        Assert.Equal(7, row.Count);
    }

    [Fact]
    public void ACombosOrderSetsItsNumPowerUp()
    {
        var colorBomb = Booster(1, 1, "colorBomb");
        var bomb = Booster(7, 7, "bomb");
        var line = Booster(7, 1, "lineHor");

        var withBomb = ActivatePowerUp.GetSplitPowerUps(new List<CellController> { line, bomb, colorBomb });
        // With three boosters the order is colour bomb, then bomb, then line.
        Assert.Equal(new[] { colorBomb, bomb, line }, withBomb);
        ActivatePowerUp.GetElementsToDestroy(withBomb, new Matrix(1, 1), out var numPowerUp);
        // This three-booster combination sets numPowerUp to 7.
        Assert.Equal(7, numPowerUp);

        FreeAll();
        ActivatePowerUp.GetElementsToDestroy(ActivatePowerUp.GetSplitPowerUps(new List<CellController> { line, colorBomb }), new Matrix(1, 1), out numPowerUp);
        // Colour bomb with line alone gives 5.
        Assert.Equal(5, numPowerUp);

        FreeAll();
        // Two bombs passed straight in, without GetSplitPowerUps, give numPowerUp 0 and 25 cells.
        var bombs = ActivatePowerUp.GetElementsToDestroy(new List<CellController> { bomb, Booster(6, 6, "bomb") }, new Matrix(7, 7), out numPowerUp);
        Assert.Equal(0, numPowerUp);
        Assert.Equal(25, bombs.Count);
    }
}
