using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Magic_Screenshot.s.rs;
using Magic_Screenshot.ua.dp.valrilix;

namespace Magic_Screenshot
{
    /// <summary>
    /// Uploads one screenshot to the PelleTix service in chunks on a thread of its own, and ends
    /// with the link where the service serves it. ProgressChanged is raised from that thread after
    /// each chunk and once more when the upload ends, whichever way.
    /// </summary>
    public class ImageSender
    {
        const int ChunkSize = 16384;

        public event ProgressChangedEventHandler ProgressChanged;
        public UploadState State;
        public string Link;

        private byte[] data;
        private string description;
        private ImageType type;

        public ImageSender(Image img, string description)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Encode(img, ms);
                data = ms.ToArray();
            }
            this.description = description;
            type = Settings.Instance.sImageType == "png" ? ImageType.PNG : Settings.Instance.sImageType == "bmp" ? ImageType.BMP : ImageType.JPEG;
        }

        /// <summary>
        /// Starts the upload from its first byte, also after a failure or a stop.
        /// </summary>
        public void Start()
        {
            State = UploadState.Running;
            Link = null;
            Thread t = new Thread(Upload);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            if (State == UploadState.Running)
                State = UploadState.Aborting;
        }

        private void Upload()
        {
            int percent = 0;
            try
            {
                using (PelleTix service = new PelleTix())
                {
                    Link = service.Initialize(type);
                    for (int sent = 0; sent < data.Length; sent += ChunkSize)
                    {
                        if (State == UploadState.Aborting)
                        {
                            service.RemoveInstance(Link);
                            State = UploadState.Waiting;
                            break;
                        }
                        byte[] chunk = new byte[Math.Min(ChunkSize, data.Length - sent)];
                        Array.Copy(data, sent, chunk, 0, chunk.Length);
                        service.AppendChunk(Link, chunk);
                        percent = (int)((sent + chunk.Length) * 100L / data.Length);
                        OnProgressChanged(percent);
                    }
                    if (State != UploadState.Waiting)
                    {
                        if (!string.IsNullOrEmpty(description))
                            service.Description(Link, description);
                        State = UploadState.Completed;
                    }
                }
            }
            catch (Exception ex)
            {
                State = UploadState.Failed;
                ShellFolder.Log("Upload", ex);
            }
            OnProgressChanged(percent);
        }

        private void OnProgressChanged(int percent)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(percent));
        }

        /// <summary>
        /// Writes the image as Settings.sImageType ("jpeg", "png" or "bmp"); a JPEG takes the
        /// quality iQualityImg chooses: 1 low (50), 2 normal (75), 3 high (100).
        /// </summary>
        public static void Encode(Image img, Stream stream)
        {
            switch (Settings.Instance.sImageType)
            {
                case "png":
                    img.Save(stream, ImageFormat.Png);
                    break;
                case "bmp":
                    img.Save(stream, ImageFormat.Bmp);
                    break;
                default:
                    ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                    EncoderParameters quality = new EncoderParameters(1);
                    quality.Param[0] = new EncoderParameter(Encoder.Quality, 25L + 25L * Settings.Instance.iQualityImg);
                    img.Save(stream, jpeg, quality);
                    break;
            }
        }
    }
}
