/*
 * Shows a scanned image zoomed and panned inside the control, with a thumbnail navigation panel
 * whose white rectangle (selectedArea) marks the part of the image currently on screen. Setting
 * BackgroundImage fits the image to the control height, resets the pan and builds the thumbnail
 * through SetupNavigationWindow. Dragging on the canvas, clicking or dragging on the thumbnail,
 * and pinch gestures that drive the Zoom setter all change the shared pan offset (currentX,
 * currentY) and zoomFactor, and each path then recomputes selectedArea from those values. Painting
 * draws the image and a scale bar into bufferImage, copies that into frameBitmap, then blits
 * frameBitmap to the screen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using TorvaRo.Utils;

namespace TorvaRo.Controls
{
    public partial class ScanCanvas : UserControl
    {
        /// <summary>
        /// Created only on Windows 6.1 or later; on older systems both touch fields stay null and
        /// only the mouse paths work.
        /// </summary>
        readonly Windows7.Multitouch.TouchHandler _touchHandler;
        readonly Windows7.Multitouch.Manipulation.ManipulationProcessor _processor;
        bool undoRedoMouseUpFlag;
        private PointF pinchCenter = PointF.Empty;
        /// <summary>
        /// Anchor of the current pinch in control coordinates; Point.Empty means no pinch has
        /// started, and ManipulationCompleted resets it to that.
        /// </summary>
        private Point multiTouchPoint = Point.Empty;
        private float lastResizePointDiameter = float.NaN;
        private long lastPinch;
        /// <summary>
        /// True while a manipulation delta is being handled; Control_MouseMove returns early while
        /// it is set.
        /// </summary>
        private bool processingMultiTouch;
        private float lastScaleDelta;
        private bool pinchCenterLoaded;

        #region transparent panel creator
        /// <summary>
        /// Plain rectangle holder in thumbnail pixel coordinates rather than a real control;
        /// picThumbnail_Paint draws it as the white viewport outline.
        /// </summary>
        public class TransparentPanel
        {
            public int Height;
            public int Width;
            public int Left;
            public int Top;
            /// <summary>
            /// Builds a new Point on every read, so changing the returned Point does not move the
            /// rectangle; assign the property instead.
            /// </summary>
            public Point Location
            {
                get { return new Point(Left, Top); }
                set { Left = value.X; Top = value.Y; }
            }
            public Size Size
            {
                get { return new Size(Width, Height); }
                set { Height = value.Height; Width = value.Width; }
            }
        }
        #endregion

        // for moving it
        public float currentX;
        /// <summary>
        /// currentX and currentY form the pan offset in image pixels. They are zero or negative
        /// once the view moves into the image, because the image is drawn at currentX * zoomFactor,
        /// currentY * zoomFactor.
        /// </summary>
        public float currentY;
        /// <summary>
        /// Viewport rectangle expressed in thumbnail pixels, recomputed whenever the pan or zoom
        /// changes.
        /// </summary>
        public TransparentPanel selectedArea;
        /// <summary>
        /// Rebuilt by SetupNavigationWindow; Control_MouseMove does nothing while it is null.
        /// </summary>
        public Bitmap thumbnailImage;
        public Bitmap originalThumbnailImage;

        /// <summary>
        /// Set on thumbnail mouse-down and cleared on mouse-up; thumbnail moves only pan while it
        /// is set.
        /// </summary>
        private bool thumbnailMouseDown;
        /// <summary>
        /// Pan offset captured at mouse-down, so a drag is applied relative to where it started
        /// rather than accumulating per move.
        /// </summary>
        private int mouseDownCurrentX;
        private int mouseDownCurrentY;
        /// <summary>
        /// Set by a pinch so that the following MouseMove and MouseUp events produced by lifting
        /// fingers are not treated as a pan; MouseUp clears it.
        /// </summary>
        public bool wasMultiTouch;

        private Image imgT;
        /// <summary>
        /// Control-sized bitmap that ManuallyPaint renders the whole view into; frameBitmap is
        /// sized to the painted clip extent.
        /// </summary>
        private Bitmap bufferImage;
        private Bitmap frameBitmap;
        private Graphics bufferGraphics;
        /// <summary>
        /// Extra pixels by which the navigation panel is moved left from its 25 px right margin.
        /// </summary>
        public int NavigationWindowOffset = 0;
        private double lastLastZoomFactor;
        /// <summary>
        /// Control-space point that the Zoom setter keeps fixed on the image while zooming.
        /// </summary>
        private Point cursorPos;
        private double oldZoom;
        public bool SnapToGrid;
        public bool ShowGrid;

        private bool skip;
        /// <summary>
        /// When true, mouse moves still update cursorPos but never pan.
        /// </summary>
        public bool IgnoreMouse;

        private bool mShowNavWindow = true;

        /// <summary>
        /// Field initializers run first, so zoomFactor is still 1 here and the initial selectedArea
        /// is 10% of the control size, e.g. 79x69 for the designer's 790x695.
        /// </summary>
        public ScanCanvas()
        {
            InitializeComponent();

            selectedArea = new TransparentPanel();
            selectedArea.Size = new Size((int)(this.Size.Width * .1 / zoomFactor), (int)(this.Size.Height * .1 / zoomFactor));

            try
            {
                // Matches Windows version 6.1 and every later major version.
                if (Environment.OSVersion.Version.Major > 6 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 1))
                {
                    // Create Windows7.Multitouch.Manipulation TouchHandler & ManipulationProcessor
                    _touchHandler = Windows7.Multitouch.WinForms.Factory.CreateHandler<Windows7.Multitouch.TouchHandler>(this);
                    _processor = new Windows7.Multitouch.Manipulation.ManipulationProcessor(
                        Windows7.Multitouch.Manipulation.ProcessorManipulations.TranslateX |
                        Windows7.Multitouch.Manipulation.ProcessorManipulations.TranslateY |
                        Windows7.Multitouch.Manipulation.ProcessorManipulations.Scale);

                    // Setup hooks
                    _touchHandler.TouchDown += (s, e) => { _processor.ProcessDown((uint)e.Id, e.Location); };
                    _touchHandler.TouchUp += (s, e) => { _processor.ProcessUp((uint)e.Id, e.Location); };
                    _touchHandler.TouchMove += (s, e) => { _processor.ProcessMove((uint)e.Id, e.Location); };
                    _processor.ManipulationDelta += ProcessManipulationDelta;
                    _processor.PivotRadius = 2;
                    _processor.ManipulationCompleted += new EventHandler<Windows7.Multitouch.Manipulation.ManipulationCompletedEventArgs>(_processor_ManipulationCompleted);
                }
            }
            catch (Exception ex)
            {
                // Any exception while creating the touch objects is reported once; the control
                // then works with the mouse only.
                MessageBox.Show("Error loading multitouch DLL.  Pinch-to-Zoom, etc. will not function.");
            }

            // MouseDown for the thumbnail is wired in the designer; only move and up are wired
            // here.
            picThumbnail.MouseMove += new MouseEventHandler(picThumbnail_MouseMove);
            picThumbnail.MouseUp += new MouseEventHandler(picThumbnail_MouseUp);
        }

        void picThumbnail_MouseUp(object sender, MouseEventArgs e)
        {
            thumbnailMouseDown = false;
        }

        void picThumbnail_MouseMove(object sender, MouseEventArgs e)
        {
            if (thumbnailMouseDown)
            {
                // to fix  slow drag-throughs because PictureBoxes lose mouse-move events during those.
                UpdateThumbnail(e.Location);
            }
        }

        /// <summary>
        /// Ends a pinch by clearing its anchors, so the next gesture captures a fresh
        /// multiTouchPoint.
        /// </summary>
        private void _processor_ManipulationCompleted(object sender, Windows7.Multitouch.Manipulation.ManipulationCompletedEventArgs e)
        {
            pinchCenterLoaded = false;
            multiTouchPoint = Point.Empty;
            lastResizePointDiameter = float.NaN;
            lastMovePoint = Point.Empty;
        }

        private Point getScreenPointWithOffset(PointF aPoint)
        {
            Point p = new Point((int)aPoint.X, (int)aPoint.Y);
            p.Offset((int)(currentX * Zoom) * -1, (int)(currentY * Zoom) * -1);
            return p;

        }

        /// <summary>
        /// Converts screen to image coordinates by dividing by Zoom, without the pan offset; e.g.
        /// Zoom 2 maps (100,50) to (50,25).
        /// </summary>
        private PointF getImagePos(PointF aScreenPos)
        {
            return new PointF((float)((aScreenPos.X) * (1 / Zoom)), (float)((aScreenPos.Y) * (1 / Zoom)));
        }

        /// <summary>
        /// Only the expansion (pinch) part of the manipulation is used; translation deltas are
        /// ignored.
        /// </summary>
        private void ProcessManipulationDelta(object sender, Windows7.Multitouch.Manipulation.ManipulationDeltaEventArgs e)
        {
            processingMultiTouch = true;

            if (e.ExpansionDelta != 0)
            {
                // On the first delta of a gesture, the anchor becomes the touch location shifted
                // by the cumulative expansion, and it also becomes the zoom anchor in cursorPos.
                if (multiTouchPoint == Point.Empty)
                {
                    multiTouchPoint = new Point((int)(e.Location.X + e.CumulativeExpansion), (int)(e.Location.Y + e.CumulativeExpansion));

                    this.cursorPos = multiTouchPoint; // this is needed because when you first start a pinching gesture, the vector renders on the wrong half of the screen
                }

                wasMultiTouch = true;
                // Both branches compute Zoom * (1 + 0.01 * ExpansionDelta); e.g. Zoom 1 with delta
                // 5 gives 1.05, and with delta -5 gives 0.95. The Zoom setter can still reject the
                // new value.
                if (e.ExpansionDelta >= 0)
                {
                    Zoom += (((Zoom * .1) * (e.ExpansionDelta / 10f)));
                }
                else
                {
                    Zoom -= (((Zoom * .1) * ((e.ExpansionDelta * -1f) / 10f)));
                }

            }

            processingMultiTouch = false;
        }

        /// <summary>
        /// A non-null image sets zoomFactor so the image height fills the control, e.g. Height 695
        /// with a scanner height of 1390 gives 0.5. It also resets the pan and rebuilds the
        /// thumbnail. Null disposes the current image, hides the panel and disables the control,
        /// which stops panning through the Enabled check in Control_MouseMove.
        /// </summary>
        public override Image BackgroundImage
        {
            set
            {
                if (value != null)
                {
                    base.BackgroundImage = value;
                    // Height comes from the scanner for ScanDPI, not from the image itself.
                    int height = Scanner.Shared.getHeight(ScanDPI);
                    this.zoomFactor = (float)this.Height / height;
                    currentX = 0;
                    currentY = 0;
                    SetupNavigationWindow();
                    if (mShowNavWindow)
                        pnlPreview.Visible = true;
                    this.Enabled = true;
                } else
                {
                    if (base.BackgroundImage != null)
                        base.BackgroundImage.Dispose();
                    base.BackgroundImage = null;
                    this.thumbnailImage = null;
                    pnlPreview.Visible = false;

                    this.Enabled = false;
                }
            }
            get
            {
                return base.BackgroundImage;
            }
        }

        public Image ZoomPreviewImage
        {
            get
            {
                return picThumbnail.Image;
            }
            set
            {
                picThumbnail.Image = value;
                picThumbnail.Invalidate();
            }
        }

        /// <summary>
        /// Also decides whether the BackgroundImage setter shows the panel again when a new image
        /// arrives.
        /// </summary>
        public bool ShowNavWindow
        {
            get
            {
                return mShowNavWindow;
            }
            set
            {
                mShowNavWindow = value;
                pnlPreview.Visible = mShowNavWindow;
            }
        }

        private void picThumbnail_MouseDown(object sender, MouseEventArgs e)
        {
            thumbnailMouseDown = true;
            // to fix one-block drag-throughs because PictureBoxes lose mouse-move events during those.
            UpdateThumbnail(e.Location);
        }

        /// <summary>
        /// Maps a point on the thumbnail to a pan offset that centers the viewport on that point,
        /// or, with SnapToGrid, puts its top-left at the containing grid cell. With an image 4000
        /// wide, picThumbnail 400 wide, selectedArea 80 wide and mouse X 200: newX = 160, so
        /// currentX = -1600.
        /// </summary>
        private void UpdateThumbnail(Point aMousePos)
        {
            if (this.BackgroundImage == null)
                return;

            // selectedArea.Width / 2 is integer division, done before the conversion to double.
            double newX = aMousePos.X - selectedArea.Width / 2;
            double newY = aMousePos.Y - selectedArea.Height / 2;
            if (SnapToGrid)
            {
                Point p = getPointSnappedToGrid(new Point(aMousePos.X, aMousePos.Y));
                newX = p.X;
                newY = p.Y;
            }

            // Scales by picThumbnail size, not thumbnailImage size, because the PictureBox
            // stretches the image to fit.
            this.currentX = (int)(((newX) * ((double)this.BackgroundImage.Width / (double)picThumbnail.Width))) * -1;
            this.currentY = (int)(((newY) * ((double)this.BackgroundImage.Height / (double)picThumbnail.Height))) * -1;
            // The control width in image pixels (Width / zoomFactor) scaled to the thumbnail; e.g.
            // Width 790, zoom 0.5 and a 400/4000 thumbnail give 1580 * 0.1 = 158.
            selectedArea.Width = (int)((this.Width * ((double)thumbnailImage.Width / (double)(this.BackgroundImage.Width))) / zoomFactor);
            selectedArea.Height = (int)((this.Height * ((double)thumbnailImage.Height / (double)(this.BackgroundImage.Height))) / zoomFactor);
            selectedArea.Location = new Point((int)(((currentX) * ((double)thumbnailImage.Width / (double)(this.BackgroundImage.Width)))) * -1, (int)(((currentY) * ((double)thumbnailImage.Height / (double)(this.BackgroundImage.Height)))) * -1);

            picThumbnail.Invalidate();
            // Refresh repaints immediately so the rectangle keeps up with a drag.
            picThumbnail.Refresh();
            this.Invalidate();
        }

        /// <summary>
        /// Records the start point and start offset that Control_MouseMove measures the drag from.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            processingMultiTouch = false;
            mouseDownCurrentX = (int)currentX;
            mouseDownCurrentY = (int)currentY;
            firstPoint = e.Location;
            secondPoint = Point.Empty;
        }

        private void Control_MouseUp(object sender, MouseEventArgs e)
        {

            // Mouse-up events that end a pinch leave cursorPos at the pinch anchor.
            if (!wasMultiTouch)
            {
                cursorPos = new Point(e.Location.X, e.Location.Y);

                secondPoint = e.Location;
                undoRedoMouseUpFlag = true;
            }
            wasMultiTouch = false;
        }

        /// <summary>
        /// Left empty so the background is not erased; OnPaint covers the whole area from the
        /// buffer, which avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// With no image, both the screen and the buffer are cleared to SlateGray. Otherwise
        /// ManuallyPaint fills frameBitmap, base.OnPaint lets Paint handlers draw on top, and the
        /// result is blitted. Exceptions are only written to the console, so a failed paint leaves
        /// the previous screen contents.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (e.ClipRectangle.Width == 0) return;
            if (this.BackgroundImage == null)
            {
                pnlPreview.Visible = false;
                e.Graphics.ResetClip();
                e.Graphics.Clear(Color.SlateGray);
                if (bufferImage != null)
                {
                    if (bufferGraphics != null) bufferGraphics.Dispose();
                    bufferGraphics = Graphics.FromImage(bufferImage);
                    bufferGraphics.ResetClip();
                    bufferGraphics.Clear(Color.SlateGray);
                }
            }
            else
            {
                // Spans from the origin to the clip's bottom-right corner; e.g. a 200x100 clip at
                // (100,50) gives 300x150.
                Rectangle r = new Rectangle(0, 0, e.ClipRectangle.Width + e.ClipRectangle.Left, e.ClipRectangle.Height + e.ClipRectangle.Top);

                // create buffer
                // It takes the screen's resolution from e.Graphics; the ruler and the zoom limit read it.
                if (bufferImage == null || bufferImage.Width != this.Width || bufferImage.Height != this.Height)
                {
                    if (bufferImage != null) bufferImage.Dispose();
                    bufferImage = new Bitmap(this.Width, this.Height, e.Graphics);
                }

                // Reallocated whenever the clip extent changes, which can happen on partial
                // invalidations as well as on resize.
                if (frameBitmap == null || r.Width != frameBitmap.Width || r.Height != frameBitmap.Height)
                {
                    if (frameBitmap != null) frameBitmap.Dispose();
                    frameBitmap = new Bitmap(r.Width, r.Height, e.Graphics);
                }
                try
                {
                    using (Graphics g = Graphics.FromImage(frameBitmap))
                    {
                        ManuallyPaint(g);

                        try
                        {
                            base.OnPaint(new PaintEventArgs(g, e.ClipRectangle));
                        }
                        catch (Exception ex1)
                        {
                            Console.WriteLine(ex1.ToString());
                        }
                    }

                    e.Graphics.DrawImageUnscaled(frameBitmap, 0, 0);

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Scale-bar drawing objects, created once with the control and reused on every paint.
        /// </summary>
        Font rulerFont = new Font("Segoe UI", 18, FontStyle.Bold);
        Brush rulerBrush = new SolidBrush(Color.FromArgb(200, Color.White));
        Pen rulerPen = new Pen(Color.FromArgb(200, Color.White), 3);
        Pen rulerPen2 = new Pen(Color.FromArgb(200, Color.White), 6);
        private double lastZoomFactor = 0.5;

        /// <summary>
        /// Needs bufferImage and BackgroundImage to be set, as they are when OnPaint calls it. The
        /// navigation panel area is excluded from the clip so the image is not painted under it.
        /// The image is drawn at the pan offset scaled by zoomFactor, and the scale bar is drawn
        /// last.
        /// </summary>
        public void ManuallyPaint(Graphics g)
        {
            if (bufferGraphics != null) bufferGraphics.Dispose();
            bufferGraphics = Graphics.FromImage(bufferImage);

            // exclude regions where forms are shown
            if (mShowNavWindow && pnlPreview.Visible)
            {
                bufferGraphics.ExcludeClip(new Rectangle(pnlPreview.Left, pnlPreview.Top, pnlPreview.Width, pnlPreview.Height));
                pnlPreview.Invalidate();
            }

            // Screen position and size are truncated to whole pixels.
            int left = (int)(this.currentX * zoomFactor);
            int top = (int)(this.currentY * zoomFactor);
            int width = (int)(this.BackgroundImage.Width * zoomFactor);
            int height = (int)(this.BackgroundImage.Height * zoomFactor);

            Rectangle destRect = new Rectangle(left, top, width, height);
            Rectangle srcRect = new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height);
            bufferGraphics.Clear(Color.SlateGray);

            // Nearest-neighbour sampling shows enlarged scan pixels as sharp blocks; the other
            // branch uses default interpolation.
            if (showPixels)
            {
                bufferGraphics.CompositingQuality = CompositingQuality.AssumeLinear;
                bufferGraphics.SmoothingMode = SmoothingMode.None;
                bufferGraphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                bufferGraphics.PixelOffsetMode = PixelOffsetMode.Half;
                
                bufferGraphics.DrawImage(BackgroundImage, destRect, srcRect, GraphicsUnit.Pixel);
            } else
            {
                bufferGraphics.SmoothingMode = SmoothingMode.Default;
                bufferGraphics.InterpolationMode = InterpolationMode.Default;
                bufferGraphics.PixelOffsetMode = PixelOffsetMode.Default;

                bufferGraphics.PixelOffsetMode = PixelOffsetMode.Half;
                bufferGraphics.DrawImage(BackgroundImage, destRect, srcRect, GraphicsUnit.Pixel);
            }
            bufferGraphics.CompositingQuality = CompositingQuality.Default;

            // Screen resolution is normalised to 96 DPI; e.g. 96 DPI, system DPI 96 and zoomFactor
            // 0.5 pass 192 to PixelsToMM along with DPIWidth.
            float sysDPIScale = 96f / Program.SystemDpi().X;
            float mmVal = GraphicsUtil.PixelsToMM((float)(bufferImage.HorizontalResolution / zoomFactor) * sysDPIScale, DPIWidth);
            
            // The "##.##" format drops the leading zero, so 0.5 prints as ".5".
            string txt = mmVal.ToString("##.##") + " mm";

            // Moves the whole scale bar 70 px further left.
            int thumbnailOffset = 0;
            thumbnailOffset += 70;

            // The caption is centred at Width - 130 under the bar; the vertical bar between the
            // two horizontal ticks is 100 px tall.
            bufferGraphics.DrawString(txt, rulerFont, rulerBrush, this.Width - 60 - thumbnailOffset - bufferGraphics.MeasureString(txt, rulerFont).Width / 2, this.Height - 70);
            bufferGraphics.DrawLine(rulerPen, this.Width - 90 - thumbnailOffset, this.Height - 80, this.Width - 25 - thumbnailOffset, this.Height - 80);
            bufferGraphics.DrawLine(rulerPen2, this.Width - 59 - thumbnailOffset, this.Height - 79, this.Width - 59-thumbnailOffset, this.Height - 179);
            bufferGraphics.DrawLine(rulerPen, this.Width - 90-thumbnailOffset, this.Height - 180, this.Width - 25-thumbnailOffset, this.Height - 180);

            bufferGraphics.Flush();

            g.DrawImage(this.bufferImage, 0, 0);
        }

        /// <summary>
        /// Keeps the panel's Top and places its right edge 25 px plus NavigationWindowOffset from
        /// the control's right edge.
        /// </summary>
        public void updatePreviewLocation()
        {
            this.pnlPreview.Location = new Point(this.Width - (pnlPreview.Width + 25) - this.NavigationWindowOffset, pnlPreview.Top);
        }

        /// <summary>
        /// The thumbnail box side is ClientSize.Height / 2.2 clamped to 50–600, e.g. 695 gives
        /// about 315.9. The image is scaled by the fit factor to build the thumbnail, and the panel
        /// is resized to match it. Needs BackgroundImage to be set.
        /// </summary>
        public void SetupNavigationWindow()
        {
            float value = Math.Max(Math.Min(this.ClientSize.Height / 2.2f, 600), 50);
            double fit = GeometryUtil.GetAspectRatio(value, value, this.BackgroundImage.Width, this.BackgroundImage.Height);
            if (thumbnailImage != null) thumbnailImage.Dispose();
            // GetThumbnailImage requires an abort callback and a data pointer; null and a zero
            // IntPtr are passed.
            thumbnailImage = (Bitmap)(BackgroundImage.GetThumbnailImage((int)(this.BackgroundImage.Width * fit), (int)(this.BackgroundImage.Height * fit), null, new IntPtr()));
            selectedArea.Width = (int)((this.Width * ((double)thumbnailImage.Width / (double)(this.BackgroundImage.Width))) / zoomFactor);
            selectedArea.Height = (int)((this.Height * ((double)thumbnailImage.Height / (double)(this.BackgroundImage.Height))) / zoomFactor);
            selectedArea.Location = new Point((int)(((currentX) * ((double)thumbnailImage.Width / (double)(this.BackgroundImage.Width)))) * -1, (int)(((currentY) * ((double)thumbnailImage.Height / (double)(this.BackgroundImage.Height)))) * -1);
            pnlPreview.Size = thumbnailImage.Size;
            pnlPreview.Location = new Point(this.Width - (pnlPreview.Width + 25) - this.NavigationWindowOffset, pnlPreview.Top);
            
            picThumbnail.Image = thumbnailImage;
        }

        /// <summary>
        /// Recomputes selectedArea for the current size and zoom; the Zoom setter also calls it
        /// with null arguments. Any exception is swallowed.
        /// </summary>
        private void Control_Resize(object sender, EventArgs e)
        {
            try
            {
                if (this.BackgroundImage != null && this.thumbnailImage != null)
                {

                    selectedArea.Width = (int)((this.Width * ((double)(thumbnailImage.Width) / (double)(this.BackgroundImage.Width))) / zoomFactor);
                    selectedArea.Height = (int)((this.Height * ((double)(thumbnailImage.Height) / (double)(this.BackgroundImage.Height))) / zoomFactor);
                    selectedArea.Location = new Point((int)(((currentX) * ((double)(thumbnailImage.Width) / (double)(this.BackgroundImage.Width)))) * -1, (int)(((currentY) * ((double)(thumbnailImage.Height) / (double)(this.BackgroundImage.Height)))) * -1);

                }
                this.Text = ((double)picThumbnail.Height / this.Height).ToString();
                if (zoomFactor != lastLastZoomFactor)
                {
                    lastLastZoomFactor = zoomFactor;
                }
                picThumbnail.Invalidate();
                this.Invalidate();
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Acts as a click in the thumbnail centre; with SnapToGrid it selects the cell that
        /// contains the centre.
        /// </summary>
        public void SetCursorInCenter()
        {
            this.UpdateThumbnail(new Point(picThumbnail.Width / 2, picThumbnail.Height / 2));
        }

        /// <summary>
        /// Zoom is rejected when there is no image, when the image would be under 100 screen pixels
        /// wide (e.g. 4000 wide at 0.02 is 80), or when PixelsToMM of the screen resolution / zoom
        /// is at or below 0.5. It reads bufferImage, which OnPaint creates.
        /// </summary>
        public double Zoom
        {
            get
            {
                return zoomFactor;
            }
            set
            {
                if (this.BackgroundImage == null)
                    return;

                if (this.BackgroundImage.Width * value < 100)
                    return;

                if (GraphicsUtil.PixelsToMM((float)(bufferImage.HorizontalResolution / value), DPIWidth) <= 0.5f)
                    return;

                oldZoom = zoomFactor;
                zoomFactor = value;

                // zoom in on the cursor pos
                currentX += cursorPos.X / (float)zoomFactor - cursorPos.X / (float)oldZoom;
                // Keeps the image point under cursorPos fixed: cursor X 400 with zoom going from 1
                // to 2 adds 200 - 400 = -200 to currentX, so 400/2 - (-200) = 400 before and
                // after.
                currentY += cursorPos.Y / (float)zoomFactor - cursorPos.Y / (float)oldZoom;

                if (this.BackgroundImage != null)
                {
                    if (this.zoomFactor != oldZoom)
                    {
                        // Resizes the viewport rectangle to match the new zoom.
                        this.Control_Resize(null, null);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// The panel's back colour is SlateGray while there is no image and black otherwise. Grid
        /// cells match the viewport size and are drawn only when the average side exceeds 30 px;
        /// that average, capped at 255, is the pen alpha, so the grid fades as cells shrink.
        /// </summary>
        private void picThumbnail_Paint(object sender, PaintEventArgs e)
        {
            if (this.BackgroundImage == null)
            {
                e.Graphics.Clear(Color.SlateGray);
                this.pnlPreview.BackColor = Color.SlateGray;
                return;
            } else if (this.pnlPreview.BackColor == Color.SlateGray)
            {
                this.pnlPreview.BackColor = Color.Black;
            }

            using (SolidBrush shade = new SolidBrush(Color.FromArgb(10, Color.Black)))
                e.Graphics.FillRectangle(shade, 0, 0, picThumbnail.Width, picThumbnail.Height);

            if (ShowGrid)
            {
                // Integer division: 158x139 gives 148, which is also the grid alpha.
                double averageAxes = (selectedArea.Height + selectedArea.Width) / 2;
                if (averageAxes > 30)
                {
                    int gridX = 0;
                    int gridY = 0;

                    using (Pen gridPen = new Pen(Color.FromArgb(Math.Min((int)averageAxes, 255), 96, 96, 96), 1))
                    {
                        float verticalCount = (float)picThumbnail.Height / (float)selectedArea.Height;
                        float horizontalCount = (float)picThumbnail.Width / (float)selectedArea.Width;

                        // Counts are fractional, so a partial cell is drawn too; e.g. 400 / 158 =
                        // 2.53 gives three columns.
                        for (gridY = 0; gridY < verticalCount; gridY++)
                        {
                            for (gridX = 0; gridX < horizontalCount; gridX++)
                            {
                                e.Graphics.DrawRectangle(gridPen, new Rectangle(gridX * selectedArea.Width, gridY * selectedArea.Height, selectedArea.Width, selectedArea.Height));
                            }
                        }
                    }
                }
            }
            // At least 1 px, so the outline stays visible when zoomed far out.
            int height = Math.Max(selectedArea.Height, 1);
            int width = Math.Max(selectedArea.Width, 1);

            using (Pen outline = new Pen(Color.White, 3f))
                e.Graphics.DrawRectangle(outline, new Rectangle(selectedArea.Left, selectedArea.Top, width, height));
        }

        /// <summary>
        /// Scans cells row by row and returns the top-left of the first cell whose closed bounds
        /// hold the point, so boundary points go to the earlier cell; e.g. 158x139 cells map
        /// (200,150) to (158,139). A zero-size cell returns the point unchanged, because the loop
        /// would not advance. A point outside the scanned range yields (0,0).
        /// </summary>
        private Point getPointSnappedToGrid(Point aActualPoint)
        {
            Point result = Point.Empty;
            int correctX = 0;
            int correctY = 0;

            if ((selectedArea.Height == 0) || (selectedArea.Width == 0))
                return aActualPoint;
            
            for (correctY = 0; correctY < picThumbnail.Height + this.selectedArea.Height; correctY += selectedArea.Height)
            {
                correctX = 0;
                for (correctX = 0; correctX < picThumbnail.Width + this.selectedArea.Width; correctX += this.selectedArea.Width)
                {
                    if (aActualPoint.X >= correctX && aActualPoint.X <= correctX + this.selectedArea.Width &&
                        aActualPoint.Y >= correctY && aActualPoint.Y <= (correctY + selectedArea.Height))
                        return new Point(correctX, correctY);
                }
            }
            return result;
        }
        /// <summary>
        /// Tick resets the interval to 10, so a value set here lasts only until the first tick.
        /// </summary>
        public int RefreshDelay
        {
            get
            {
                return refreshTimer.Interval;
            }
            set
            {
                refreshTimer.Interval = value;
            }
        }

        /// <summary>
        /// One-shot throttle: pan moves enable the timer, many moves merge into one repaint, and
        /// the tick disables the timer again. DoEvents then processes the queued paints.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            refreshTimer.Interval = 10;
            refreshTimer.Enabled = false;
            picThumbnail.Invalidate();
            this.Invalidate();

            Application.DoEvents();
        }

        private Point lastMovePoint = Point.Empty;
        private Point firstPoint = Point.Empty;
        private Point secondPoint = Point.Empty;
        /// <summary>
        /// Screen pixels per image pixel; also scales selectedArea.
        /// </summary>
        private double zoomFactor = 1;
        
        /// <summary>
        /// The wasMultiTouch check runs first so that finger lifts after a pinch do not move
        /// cursorPos. cursorPos is updated before the other checks, so the zoom anchor follows the
        /// mouse even when panning is blocked. Left or middle drags pan by start offset + movement
        /// / zoom, e.g. 100 px right at zoom 0.5 adds 200 image px.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (wasMultiTouch)
            {
                lastMovePoint = e.Location;
                return;
            }
            cursorPos = e.Location;
            if (IgnoreMouse)
                return;
            if (processingMultiTouch)
                return;
            if (!this.Enabled)
                return;

            if (this.thumbnailImage == null)
                return;

            if (this.BackgroundImage != null)
            {
                if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Middle)
                {
                    if (PanMode)
                    {
                        if (!skip)
                        {
                            // move the image with the right relation to the navpreview
                            currentX = (int)(mouseDownCurrentX + (e.X - firstPoint.X) / zoomFactor);
                            currentY = (int)(mouseDownCurrentY + (e.Y - firstPoint.Y) / zoomFactor);
                            // update selection box
                            selectedArea.Width = (int)((this.Width * ((double)(thumbnailImage.Width) / (double)(this.BackgroundImage.Width))) / zoomFactor);
                            selectedArea.Height = (int)((this.Height * ((double)(thumbnailImage.Height) / (double)(this.BackgroundImage.Height))) / zoomFactor);
                            selectedArea.Location = new Point((int)(((currentX) * ((double)(thumbnailImage.Width) / (double)(this.BackgroundImage.Width)))) * -1, (int)(((currentY) * ((double)(thumbnailImage.Height) / (double)(this.BackgroundImage.Height)))) * -1);
                            this.refreshTimer.Enabled = true;
                            return;
                        }
                    }

                    skip = false;
                }
            }
        }

        /// <summary>
        /// Refresh repaints the control and the thumbnail at once, so the grid appears without
        /// waiting for the message loop.
        /// </summary>
        private void mnuView_ShowNavigationGrid_Click(object sender, EventArgs e)
        {
            mnuShowGrid.Checked = !mnuShowGrid.Checked;
            this.ShowGrid = mnuShowGrid.Checked;
            this.Invalidate();
            this.Refresh();
        }

        private void mnuView_SnapToGrid_Click(object sender, EventArgs e)
        {
            mnuSnapToGrid.Checked = !mnuSnapToGrid.Checked;
            this.SnapToGrid = mnuSnapToGrid.Checked;
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// When false, drags on the canvas do not pan.
        /// </summary>
        public bool PanMode = true;

        private void mnuShowGrid_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ShowGrid and SnapToGrid are public fields that can change elsewhere, so the checkmarks
        /// are synced each time the menu opens.
        /// </summary>
        private void mnuZoomThumbnailOptions_Opening(object sender, CancelEventArgs e)
        {
            mnuShowGrid.Checked = this.ShowGrid;
            mnuSnapToGrid.Checked = this.SnapToGrid;
        }

        private void hideNavigationWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowNavWindow = false;
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Selects nearest-neighbour drawing in ManuallyPaint.
        /// </summary>
        public bool showPixels = true;
        /// <summary>
        /// DPIWidth feeds PixelsToMM for the scale bar and zoom limit; ScanDPI selects the scanner
        /// height used to fit new images.
        /// </summary>
        public int DPIWidth = 100;
        public int ScanDPI = 100;
        public string scaleUOM = "mm";
        public double scaleText = 10;
    }
}
