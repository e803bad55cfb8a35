/*
 * Static entry points that each run one capture on a new FShot, MakeFullScreenShot passing full
 * screen true and MakePieceScreenShot false for region select. Both block until the form closes,
 * then return the image, which may be null, with the outcome and description read from the form.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace ScreenshotAPI
{
    public class ScreenshotAPI
    {
        public static Image MakeFullScreenShot (bool pUseMarkerPaint, bool pUseFlash, out string pDescription, out InvalidReturn invalidReturn)
        {
            FShot shot = new FShot();
            Image img = shot.MakeShot(true, pUseMarkerPaint, pUseFlash);
            invalidReturn = shot.InvalidReturn;
            pDescription = shot.ShotDescription;
            return img;
        }

        public static Image MakePieceScreenShot(bool pUseMarkerPaint, bool pUseFlash, out string pDescription, out InvalidReturn invalidReturn)
        {
            FShot shot = new FShot();
            Image img = shot.MakeShot(false, pUseMarkerPaint, pUseFlash);
            invalidReturn = shot.InvalidReturn;
            pDescription = shot.ShotDescription;
            return img;
        }
    }
}
