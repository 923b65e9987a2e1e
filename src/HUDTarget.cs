/// <summary>
/// An empty class carrying only the Serializable attribute, with no members.
/// </summary>
[System.Serializable]
public class HUDTarget {
}
