/// <summary>
/// One entry of WPManager's links array, set in the inspector.
/// </summary>
[System.Serializable]
public class Link
{
}
