using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry of the palette strip: its colour or picture, its name, and whether it is chosen.
/// </summary>
public class PaletteColor : MonoBehaviour
{
    [SerializeField] private Image _image;
    [SerializeField] private Text _name;

    public int _id;
    public bool _IsActive;

    public void SetColor(Color color)
    {
        _image.color = color;
    }

    public void SetImage(Sprite sprite)
    {
        _image.sprite = sprite;
    }

    public void SetName(string paletteName)
    {
        _name.text = paletteName;
    }

    public void OnActivate()
    {
        _IsActive = true;
    }

    public void OnDeactivate()
    {
        _IsActive = false;
    }
}
