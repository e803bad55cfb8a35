using System;
using System.Drawing;
using System.Drawing.Imaging;
using ScreenshotAPI;

// Example: drag a piece of the screen, mark it, then Send or Save; the piece is written to the
// file named on the command line (shot.png by default).
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string description;
        InvalidReturn how;
        Image img = ScreenshotAPI.ScreenshotAPI.MakePieceScreenShot(true, true, out description, out how);
        Console.WriteLine("ended: " + how + ", description: " + description);
        if (img != null)
        {
            string file = args.Length > 0 ? args[0] : "shot.png";
            img.Save(file, ImageFormat.Png);
            Console.WriteLine("saved " + img.Width + "x" + img.Height + " to " + file);
        }
    }
}
