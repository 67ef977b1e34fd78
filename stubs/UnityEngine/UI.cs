// Stand-in for Unity's UI packages: UnityEngine.UI, UnityEngine.EventSystems, TextMeshPro and the
// UI Extensions' HorizontalScrollSnap. They hold what the scripts set; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public void SetLayoutHorizontal()
        {
        }
    }
}

namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// Pages are the children of this object's transform; Position is where the player left the
    /// scroll, counted in pages.
    /// </summary>
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public float Position { get; set; }
        public int CurrentPage { get; private set; }
        public readonly List<GameObject> ChildObjects = new List<GameObject>();

        public void AddChild(GameObject child)
        {
            child.transform.SetParent(transform);
            ChildObjects.Add(child);
        }

        public void ScrollToClosestElement()
        {
            CurrentPage = Mathf.Clamp(Mathf.RoundToInt(Position), 0, transform.childCount - 1);
            Position = CurrentPage;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text { get; set; }
    }
}
