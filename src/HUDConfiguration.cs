using UnityEngine;

[System.Serializable]
public class HUDConfiguration
{
    public string[] targetTags;           // Tags aus Unity
    public int maxItemsToShow = 1;        // Maximal anzuzeigende HUD-Items

    public bool isInvisibleHUDAvailable = true;
    /// <summary>
    /// Static, so one value shared by every configuration; Unity never saves it with inspector
    /// data.
    /// </summary>
    [System.NonSerialized]
    public static bool isVisibleHUDAvailable = true;

    public HUDTarget targetVisible;       // Ziel für sichtbares HUD
    public HUDTarget targetInvisible;     // Ziel für unsichtbares HUD

    public HUDObject[] targetObjects;
}
