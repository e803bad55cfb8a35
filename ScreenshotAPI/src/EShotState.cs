namespace ScreenshotAPI
{
    /// <summary>
    /// Stage of a capture: Select while a region is dragged, Edit while the marker draws,
    /// TypeText while typed characters are drawn onto the selection.
    /// </summary>
    public enum EShotState
    {
        Idle,
        Select,
        Edit,
        TypeText
    }
}
