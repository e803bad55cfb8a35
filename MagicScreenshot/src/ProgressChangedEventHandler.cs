/*
 * Delegates for saving settings and upload progress, and the states an upload passes through.
 */
namespace Magic_Screenshot
{
    public delegate void SaveSettingsDelegate();
    public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

    public enum UploadState { Waiting, Running, Completed, Failed, Aborting };
}
