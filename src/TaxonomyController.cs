/*
 * Keeps its object across scene loads and ties the analytics session to app focus. A session
 * starts on Start and on regaining focus and stops on losing focus, and a second start only logs a
 * debug message.
 */
using UnityEngine;
using System.Xml.Serialization;

using TelreVex.MagicBakery;

public class TaxonomyController : MonoBehaviour
{
    private void Awake()
    {
        StartTaxonomyHandler();
    }
    private void StartTaxonomyHandler()
    {
        DontDestroyOnLoad(gameObject);
    }
    private void Start()
    {
        Taxonomy.StartSession();
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            Taxonomy.StartSession();
        }
        else
        {
            Taxonomy.StopSession();
        }
    }
}
