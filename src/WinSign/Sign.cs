using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace WinSign
{
    /// <summary>
    /// Signature Component
    /// </summary>
    public class Sign : UserControl
    {
        private BackgroundWorker worker = new BackgroundWorker();
        private string xvalue = string.Empty;
        private string yvalue = string.Empty;
        private bool paintevent;
        private ImageFormat imgformat = ImageFormat.Bmp;
        private Bitmap newimg;
        private Bitmap backimg;
        private Color pencolor = Color.Blue;
        private int penwidth = 4;
        private int reqpoints = 20;

        /// <summary>
        /// Constructor
        /// </summary>
        public Sign()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.FixedSingle;
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            this.worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Sets and gets image file format
        /// </summary>
        public ImageFormat FileFormat
        {
            get { return this.imgformat; }
            set { this.imgformat = value; }
        }

        /// <summary>
        /// Get signature bitmap
        /// </summary>
        public Bitmap SignatureBitmap
        {
            get { return this.newimg; }
        }

        /// <summary>
        /// Sets and gets Color for Signature Pen
        /// </summary>
        public Color PenColor
        {
            get { return this.pencolor; }
            set { this.pencolor = value; }
        }

        /// <summary>
        /// Sets and gets Signature Pen width 
        /// </summary>
        public int PenWidth
        {
            get { return this.penwidth; }
            set { this.penwidth = value; }
        }

        /// <summary>
        /// Sets and gets validation points
        /// </summary>
        public int RequiredPoints
        {
            get { return this.reqpoints; }
            set { this.reqpoints = value; }
        }

        /// <summary>
        /// Sets and gets background image bitmap
        /// </summary>
        public Bitmap BackgroundImageBitmap
        {
            get { return this.backimg; }
            set { this.backimg = value;}
        }

        /// <summary>
        /// Determines whether the signature is valid based on the validation points
        /// </summary>
        public bool IsValid
        {
            get
            {
                return (this.xvalue.Replace("#", string.Empty).Trim().Length >= this.reqpoints);
            }
        }

        /// <summary>
        /// Background Worker Event Handling to render Signature bitmap
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_DoWork(Object sender, DoWorkEventArgs e)
        {
            e.Result = this.drawimg((string[])e.Argument);
        }

        /// <summary>
        /// Background worker completion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            //drop a render that ClearSignature has cleared
            if (this.xvalue == string.Empty)
                return;
            this.BackgroundImage = this.newimg = (e.Result as Bitmap);
            this.Refresh();
        }

        /// <summary>
        /// Keep track of X values of image
        /// </summary>
        /// <param name="value"></param>
        private void savexvalue(string value)
        {
            this.xvalue += value;
        }

        /// <summary>
        /// Keep track of Y values of image
        /// </summary>
        /// <param name="value"></param>
        private void saveyvalue(string value)
        {
            this.yvalue += value;
        }

        /// <summary>
        /// On MouseDown event trigger
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseDownEvent(Object sender, MouseEventArgs e)
        {
            this.paintevent = true;
            this.timer1.Start();            
            this.savexvalue(e.X.ToString() + ",");
            this.saveyvalue(e.Y.ToString() + ",");
        }

        /// <summary>
        /// On MouseLeave, ends the current stroke
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseLeaveEvent(Object sender, EventArgs e)
        {
            this.paintevent = false;
            this.timer1.Stop();
            this.savexvalue("#");
            this.saveyvalue("#");
        }

        /// <summary>
        /// On MouseMove, keep track of the co-ordinates of the image during SignPad Mouse down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseMoveEvent(Object sender, MouseEventArgs e)
        {
            if (this.paintevent == true)
            {
                this.saveyvalue(e.Y + ",");
                this.savexvalue(e.X + ",");
            }
        }

        /// <summary>
        /// Start background worker
        /// </summary>
        private void runworker()
        {
            if (!this.worker.IsBusy)
                this.worker.RunWorkerAsync(new string[] { this.xvalue, this.yvalue });
        }

        /// <summary>
        /// Clears signature values from pad and image
        /// </summary>
        public void ClearSignature()
        {
            this.xvalue = string.Empty;
            this.yvalue = string.Empty;
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage = null;
            }
            this.newimg = null;
            if (this.backimg != null)
            {
                this.BackgroundImage = this.backimg;
            }
            this.Refresh();
        }

        /// <summary>
        /// On MouseUp, ends the current stroke and renders the Signature image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseUpEvent(Object sender, MouseEventArgs e)
        {
            this.paintevent = false;
            this.timer1.Stop();
            this.runworker();
            this.savexvalue("#");
            this.saveyvalue("#");
        }

        /// <summary>
        /// On timer tick, a background worker begins to render Signature image file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerTick(Object sender, EventArgs e)
        {
            this.runworker();
        }

        /// <summary>
        /// Draw image based on x and y values
        /// </summary>
        /// <param name="values">x and y values, read on the UI thread</param>
        /// <returns></returns>
        private Bitmap drawimg(string[] values)
        {
            //create a image object
            Bitmap myimg = new Bitmap(this.Width, this.Height);
            //create graphics object to draw
            Graphics gxImage = Graphics.FromImage(myimg);
            //smoothing mode
            gxImage.SmoothingMode = SmoothingMode.Default;
            //draw the signature over the background image
            if (this.backimg != null)
                gxImage.DrawImage(this.backimg, 0, 0, this.backimg.Width, this.backimg.Height);
            //glow value during paint
            Pen glowPen = new Pen(Color.LightBlue, 8);
            //solid pen 
            Pen solidPen = new Pen(this.pencolor, this.penwidth);
            //fix point x
            string x_value = values[0];
            //fix point y
            string y_value = values[1];
            string[] y_strokes = y_value.Split(new char[] { '#' });
            int stroke = 0;
            //split the x value based on separator and split x and y position to points and draw
            foreach (string point in x_value.Split(new char[] { '#' }))
            {
                string[] strArray = point.Split(new char[] { ',' });
                Point[] points = new Point[strArray.Length - 1];
                for (int intX = 0; intX < (strArray.Length - 1); intX++)
                {
                    points[intX] = new Point(Convert.ToInt16(strArray[intX]), Convert.ToInt16(y_strokes[stroke].Split(new char[] { ',' })[intX]));
                }
                //if there are at least two points draw line with points
                if (points.Length > 1)
                {
                    gxImage.DrawLines(glowPen, points);
                    gxImage.DrawLines(solidPen, points);
                }
                stroke++;
            }
            //dispose graphics and pens
            gxImage.Dispose();
            glowPen.Dispose();
            solidPen.Dispose();
            //return image
            return myimg;
        }

       

        /// <summary>
        /// Clean memory
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // Sign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Sign";
            this.Size = new System.Drawing.Size(429, 244);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDownEvent);
            this.MouseLeave += new System.EventHandler(this.MouseLeaveEvent);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MouseMoveEvent);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUpEvent);
            this.ResumeLayout(false);

        }


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;

        #endregion
    }
}
