/*
 * Drives a Sign subclass with synthetic left-button mouse events along the row y = 50, then checks
 * the rendered pixels, the IsValid rule and clearing, always waiting for the bitmap through
 * Rendered first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinSign;
using Xunit;

namespace WinSign.Tests
{
    public class SignTests
    {
        /// <summary>
        /// A Sign whose mouse events a test can raise, as the pad would on a form
        /// </summary>
        private class Pad : Sign
        {
            /// <summary>
            /// Presses at the first x and moves through every x, including the first, all at y =
            /// 50. It then either raises MouseLeave or releases the button at the last x.
            /// </summary>
            public void Stroke(bool leave, params int[] xs)
            {
                this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, xs[0], 50, 0));
                foreach (int x in xs)
                    this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, 50, 0));
                if (leave)
                    this.OnMouseLeave(EventArgs.Empty);
                else
                    this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, xs[xs.Length - 1], 50, 0));
            }

            /// <summary>
            /// Pumps the message loop with Application.DoEvents for up to ten seconds until
            /// SignatureBitmap is set, so a missing bitmap fails the assertion instead of hanging
            /// the test.
            /// </summary>
            public Bitmap Rendered()
            {
                DateTime end = DateTime.Now.AddSeconds(10);
                while (this.SignatureBitmap == null && DateTime.Now < end)
                    Application.DoEvents();
                Assert.NotNull(this.SignatureBitmap);
                return this.SignatureBitmap;
            }
        }

        [Fact]
        public void StrokeIsRenderedInPenColor()
        {
            using (Pad pad = new Pad { PenColor = Color.Red })
            {
                // Pixels 60 and 150 lie on the segments 20 to 100 and 100 to 200, so both must
                // take the pen colour.
                pad.Stroke(false, 20, 100, 200);
                Bitmap bmp = pad.Rendered();
                Assert.Same(bmp, pad.BackgroundImage);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(60, 50).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(150, 50).ToArgb());
            }
        }

        [Fact]
        public void MouseLeaveEndsStroke()
        {
            using (Pad pad = new Pad { PenColor = Color.Red })
            {
                // The first stroke ends by leaving the pad at x = 100 and the second starts at x =
                // 200, so pixel 150 must stay fully transparent; any segment joining the two
                // strokes would colour it.
                pad.Stroke(true, 20, 100);
                pad.Stroke(false, 200, 300);
                Bitmap bmp = pad.Rendered();
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(60, 50).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(250, 50).ToArgb());
                Assert.Equal(0, bmp.GetPixel(150, 50).A);
            }
        }

        [Fact]
        public void IsValidNeedsRequiredPoints()
        {
            using (Pad pad = new Pad())
            {
                Assert.False(pad.IsValid);
                // Two points alone leave IsValid false, while six more points make it true.
                pad.Stroke(true, 10, 20);
                Assert.False(pad.IsValid);
                pad.Stroke(true, 30, 40, 50, 60, 70, 80);
                Assert.True(pad.IsValid);
            }
        }

        [Fact]
        public void ClearSignatureRestoresBackground()
        {
            using (Bitmap back = new Bitmap(10, 10))
            using (Pad pad = new Pad { BackgroundImageBitmap = back })
            {
                // The green pixel is set after the pad takes the background and lies off the
                // stroke row, so finding it in the render shows the background is read at drawing
                // time.
                back.SetPixel(5, 5, Color.Green);
                pad.Stroke(false, 20, 100, 200, 300, 350);
                Assert.Equal(Color.Green.ToArgb(), pad.Rendered().GetPixel(5, 5).ToArgb());
                Assert.True(pad.IsValid);
                pad.ClearSignature();
                Assert.False(pad.IsValid);
                Assert.Null(pad.SignatureBitmap);
                Assert.Same(back, pad.BackgroundImage);
            }
        }
    }
}
