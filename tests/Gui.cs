using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Real input under Xvfb: xdotool moves, clicks and types on another thread while a modal
/// form's loop runs on the test's thread.
/// </summary>
static class Gui
{
    public static void Later(Action steps)
    {
        Thread t = new Thread(() => { Thread.Sleep(1500); steps(); });
        t.IsBackground = true;
        t.Start();
    }

    public static void X(string args)
    {
        Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false });
        p.WaitForExit();
        Thread.Sleep(250);
    }

    public static void Drag(int x1, int y1, int x2, int y2)
    {
        X("mousemove " + x1 + " " + y1 + " mousedown 1");
        X("mousemove " + (x1 + x2) / 2 + " " + (y1 + y2) / 2);
        X("mousemove " + x2 + " " + y2);
        X("mouseup 1");
    }

    public static void Click(Control c)
    {
        Point p = (Point)c.Invoke(new Func<Point>(() => c.PointToScreen(new Point(c.Width / 2, c.Height / 2))));
        X("mousemove " + p.X + " " + p.Y + " click 1");
    }

    public static T Open<T>() where T : Form
    {
        for (int i = 0; i < 100; i++)
        {
            T f = Application.OpenForms.OfType<T>().FirstOrDefault();
            if (f != null && f.IsHandleCreated) return f;
            Thread.Sleep(100);
        }
        throw new TimeoutException(typeof(T).Name + " did not open");
    }

    /// <summary>Clicks the button of an open message box that gives this answer.</summary>
    public static void Answer(DialogResult answer)
    {
        for (int i = 0; i < 100; i++)
        {
            Button b = Application.OpenForms.Cast<Form>().ToList().SelectMany(f => f.Controls.OfType<Button>()).FirstOrDefault(c => c.Text == answer.ToString() && c.FindForm().Modal);
            if (b != null)
            {
                Click(b);
                return;
            }
            Thread.Sleep(100);
        }
    }

    /// <summary>Runs this thread's messages until the condition holds.</summary>
    public static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        Assert.True(condition());
    }

    /// <summary>A plain form of one colour at a known place, for the capture to find.</summary>
    public static Form Backdrop(Rectangle bounds, Color color)
    {
        Form f = new Form();
        f.FormBorderStyle = FormBorderStyle.None;
        f.StartPosition = FormStartPosition.Manual;
        f.Bounds = bounds;
        f.BackColor = color;
        f.Show();
        for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(50); }
        return f;
    }

    public static bool IsRed(Color c)
    {
        return c.R > 200 && c.G < 60 && c.B < 60;
    }
}
