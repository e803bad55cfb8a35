/*
 * Every tip page is a white 350 by 125 control filled by one docked Arial label. The subclasses
 * differ only in which resource strings they pass to the shared constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Magic_Screenshot.ucTips
{
    /// <summary>
    /// One page of frmTips: the text of its tips on white.
    /// </summary>
    public class ucTip : UserControl
    {
        /// <summary>
        /// Protected, so pages are created only through the subclasses.
        /// </summary>
        protected ucTip(params string[] tips)
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Font = new Font("Arial", 10F);
            // Joining with two line breaks leaves a blank line between tips, and a single tip is
            // shown unchanged.
            label.Text = string.Join(Environment.NewLine + Environment.NewLine, tips);
            this.BackColor = Color.White;
            this.Size = new Size(350, 125);
            this.Controls.Add(label);
        }
    }

    public class ucTip1 : ucTip
    {
        public ucTip1() : base(Properties.Resources.Tip1_1, Properties.Resources.Tip1_2) { }
    }

    public class ucTip2 : ucTip
    {
        public ucTip2() : base(Properties.Resources.Tip2) { }
    }

    public class ucTip3 : ucTip
    {
        public ucTip3() : base(Properties.Resources.Tip3) { }
    }

    public class ucTip4 : ucTip
    {
        public ucTip4() : base(Properties.Resources.Tip4) { }
    }

    public class ucTip5 : ucTip
    {
        public ucTip5() : base(Properties.Resources.Tip5) { }
    }

    public class ucTip6 : ucTip
    {
        public ucTip6() : base(Properties.Resources.Tip6, Properties.Resources.Tip7) { }
    }
}
