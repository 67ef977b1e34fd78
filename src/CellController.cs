using UnityEngine;

/// <summary>
/// One cell of the board: its place, its base and top elements, and the flags of its turn.
/// </summary>
public class CellController : MonoBehaviour
{
    public Matrix matrixPosition;
    public ElementBehaviour baseElement;
    public ElementBehaviour topElement;
    public bool isEmptyCell;
    public bool isFreeCell;
    public bool isClearBaseCell;
    public bool topIsFlyToGoals;
    public bool isGoal;
    public bool isWaitToRemove;
    public bool isDestroing;
}
