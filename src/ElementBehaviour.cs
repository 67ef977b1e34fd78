using UnityEngine;

/// <summary>
/// An element on a cell.
/// </summary>
public class ElementBehaviour : MonoBehaviour
{
    public TypeName typeElement;
    public bool isTopClikableElement;
    public bool isTopUnClikableElement;
    public bool isDontDetachTopElement;
}
