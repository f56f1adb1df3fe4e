using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Forms use AutoScaleMode None, so the program sizes them to the screen itself.
    /// </summary>
    public static class FormResize
    {
        /// <summary>
        /// Gives the form a client area of width by height, its designed size. Where that, with the
        /// form's border, does not fit the working area of the form's screen, the form and all its
        /// controls are scaled down together by the smaller of the two ratios, working area over
        /// design size, and the form is placed at the working area's corner, so all of it shows.
        /// </summary>
        public static void Resize2(Form form, int width, int height)
        {
            Rectangle area = Screen.FromControl(form).WorkingArea;
            Size border = form.Size - form.ClientSize;
            form.ClientSize = new Size(width, height);
            float ratio = Math.Min((float)(area.Width - border.Width) / width, (float)(area.Height - border.Height) / height);
            if (ratio < 1)
            {
                form.Scale(new SizeF(ratio, ratio));
                form.Location = area.Location;
            }
        }
    }
}
