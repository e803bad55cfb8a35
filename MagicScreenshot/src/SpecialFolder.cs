namespace Magic_Screenshot
{
    /// <summary>
    /// Shell folder ids (CSIDL values) that SHGetFolderPath takes.
    /// </summary>
    public enum SpecialFolder
    {
        Personal = 0x0005
    }
}
