namespace ScreenshotAPI
{
    /// <summary>
    /// How a capture ended. Unknown is a Send and Save a Save; the others come with no image.
    /// </summary>
    public enum InvalidReturn
    {
        None,
        Unknown,
        Save,
        Cancel,
        NotLeftClick,
        OnceLeftClick
    }
}
