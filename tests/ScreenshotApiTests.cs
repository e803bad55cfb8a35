/*
 * Calls the screenshot API and the capture form directly while Gui moves the real mouse and keys
 * on another thread. Each capture call blocks the test thread until that input ends it, which is
 * why Gui.Later comes before the call. A plain form of one colour at a known place lets the tests
 * check single pixels of the result.
 */
using System.Linq;
using System.Reflection;
using System.Drawing;
using ScreenshotAPI;
using Xunit;
using Api = ScreenshotAPI.ScreenshotAPI;

public class ScreenshotApiTests
{
    /// <summary>
    /// Pixels are compared by ToArgb, so this exact colour has to come back unchanged.
    /// </summary>
    static readonly Color Green = Color.FromArgb(0, 200, 0);

    [Fact]
    public void FullScreenShotHasTheScreenAndItsPixels()
    {
        using (Gui.Backdrop(new Rectangle(50, 60, 100, 80), Green))
        {
            string description;
            InvalidReturn how;
            Bitmap img = (Bitmap)Api.MakeFullScreenShot(false, false, out description, out how);
            Assert.Equal(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size, img.Size);
            // (100,100) lies inside the backdrop, which covers x 50 to 150 and y 60 to 140, so the
            // pixel must be green.
            Assert.Equal(Green.ToArgb(), img.GetPixel(100, 100).ToArgb());
            Assert.Equal(InvalidReturn.None, how);
        }
    }

    [Fact]
    public void DisposingTheFormKeepsTheShotItReturned()
    {
        FShot shot = new FShot();
        Image img;
        using (shot)
            img = (Image)typeof(FShot).GetMethod("MakeShot", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shot, new object[] { true, false, true });
        Assert.Equal(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size, img.Size);
        Assert.True(shot.IsDisposed);
    }

    [Fact]
    public void DraggedPieceWithoutMarkerIsThatRegion()
    {
        using (Gui.Backdrop(new Rectangle(50, 60, 100, 80), Green))
        {
            // The drag selects 100 by 80 pixels. Image pixel (25,25) is screen (55,65), inside the
            // backdrop; pixel (5,5) is screen (35,45), outside it.
            Gui.Later(() => Gui.Drag(30, 40, 130, 120));
            string description;
            InvalidReturn how;
            Bitmap img = (Bitmap)Api.MakePieceScreenShot(false, true, out description, out how);
            Assert.Equal(new Size(100, 80), img.Size);
            Assert.Equal(Green.ToArgb(), img.GetPixel(25, 25).ToArgb());
            Assert.NotEqual(Green.ToArgb(), img.GetPixel(5, 5).ToArgb());
        }
    }

    [Fact]
    public void EscapeRightClickAndClickWithoutDragReturnNothing()
    {
        string description;
        InvalidReturn how;
        // Escape ends the capture with Cancel, a left click without a drag ends it with
        // OnceLeftClick, and a right click ends it with NotLeftClick, each returning null.
        Gui.Later(() => Gui.X("mousemove 200 200 key Escape"));
        Assert.Null(Api.MakePieceScreenShot(true, true, out description, out how));
        Assert.Equal(InvalidReturn.Cancel, how);

        Gui.Later(() => Gui.X("mousemove 200 200 click 1"));
        Assert.Null(Api.MakePieceScreenShot(true, true, out description, out how));
        Assert.Equal(InvalidReturn.OnceLeftClick, how);

        Gui.Later(() => Gui.X("mousemove 200 200 click 3"));
        Assert.Null(Api.MakePieceScreenShot(true, true, out description, out how));
        Assert.Equal(InvalidReturn.NotLeftClick, how);
        // The form closed on the press, so Mono never saw the release: a right click on another
        // form clears the button it still holds down.
        using (Gui.Backdrop(new Rectangle(0, 0, 50, 50), Color.White))
        {
            Gui.X("mousemove 20 20 click 3");
            System.Windows.Forms.Application.DoEvents();
        }
    }

    [Fact]
    public void PencilStrokesAreSavedAndClearRemovesThem()
    {
        string description;
        InvalidReturn how;
        Gui.Later(() =>
        {
            Gui.Drag(100, 100, 300, 250);
            // The second drag draws a pencil line along x = y from (150,150) to (180,180). Image
            // pixel (70,70) is screen (170,170), which lies on that line, so it must be red.
            Gui.Drag(150, 150, 180, 180);
            Gui.Click(Gui.Open<FShot>().Controls.OfType<WProperties>().First().btnSave);
        });
        Bitmap img = (Bitmap)Api.MakePieceScreenShot(true, true, out description, out how);
        Assert.Equal(InvalidReturn.Save, how);
        Assert.Equal(new Size(200, 150), img.Size);
        Assert.True(Gui.IsRed(img.GetPixel(70, 70)));

        Gui.Later(() =>
        {
            Gui.Drag(100, 100, 300, 250);
            Gui.Drag(150, 150, 180, 180);
            WProperties panel = Gui.Open<FShot>().Controls.OfType<WProperties>().First();
            // Clear removes the stroke, so the same pixel must not be red. Sending returns the
            // typed text as the description, with the result Unknown.
            Gui.Click(panel.btnClear);
            Gui.Click(panel.txtDescription);
            Gui.X("type note");
            Gui.Click(panel.btnSend);
        });
        img = (Bitmap)Api.MakePieceScreenShot(true, true, out description, out how);
        Assert.Equal(InvalidReturn.Unknown, how);
        Assert.Equal("note", description);
        Assert.False(Gui.IsRed(img.GetPixel(70, 70)));
    }
}
