/// <summary>
/// An empty class whose only content is the Serializable attribute.
/// </summary>
[System.Serializable]
public class HUDObject {
}
