using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Magic_Screenshot.s.rs;
using Magic_Screenshot.ua.dp.valrilix;

namespace Magic_Screenshot
{
    public class ImageSender
    {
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
