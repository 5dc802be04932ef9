/*
 * Draws a 3D scatter plot inside a WinForms control. On each paint it works out or reuses the axis
 * limits, lays out margins, and draws the edges of the limit box with ticks, labels and grid
 * lines. It then projects every data point to a pixel and marks it. Points and axes go through one
 * projection: it normalises each coordinate to the axis limits, views the resulting unit cube from
 * an azimuth and an elevation in radians, and scales the result by the drawing area's size.
 * Callers fill the public vectors, set m_plot and choose m_plotType before a repaint, because
 * OnPaint draws nothing until m_plot is true. A mouse click stores its position and forces an
 * immediate repaint, during which the plotting pass labels the nearest projected point and clears
 * the click flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DrabeNo;
using System.Linq;

namespace DrabeNo
{
    /// <summary>
    /// The paint pass, the axis drawing and the projection share state through fields. The limit
    /// arrays and m_drawingArea must be current before any projection runs, and OnPaint ensures
    /// this by calling Calculate_limits and then AddChartStyle before either Plot overload.
    /// </summary>
    public class Chart3D : UserControl
    {
        #region Public Attributes

        /// <summary>
        /// Refreshed from ClientRectangle at every paint, so the margins derived from it follow
        /// resizes.
        /// </summary>
        private Rectangle m_chartArea;      //Rectangle encompasssing the Form.
        private Rectangle m_drawingArea;    //Rectangle encompassing the entire drawing region (including colorbar etc.)
        /// <summary>
        /// Comes out with the same bounds as m_drawingArea because m_drawingMargin is set equal to
        /// m_plotMargin; only its outline is drawn.
        /// </summary>
        public Rectangle m_plotArea;       //Rectangle encompassing the actual plotting region on which numbers are displayed.
        private int m_topMargin;            //Size of margin above the chart that will contain the chart title.
        private int m_bottomMargin;         //Size of margin above the chart that will contain the x-axis.
        private int m_leftMargin;           //Size of margin left of the chart that will contain the y-axis.
        private int m_plotMargin;           //Margin to the right of chart that will contian the label.
        private int m_drawingMargin;        //Size of margin between plotting region and colorbar.
        private bool m_colorbar;            //Boolean true if colorbar desired, false otherwise.
        private Vector m_screenAxesOrigin;   //Origin of the axes.
        /// <summary>
        /// The Azimuth and Elevation setters never touch these flags; callers set them, and
        /// axes_to_be_drawn clears both on every call.
        /// </summary>
        public bool m_elevationChanged=false; // Did elevation change?
        public bool m_azimuthChanged=false;   // Did azimuth change?
 
        /// <summary>
        /// Consumed in order by axes_to_be_drawn: its first two calls return true whatever the
        /// other state is.
        /// </summary>
        public bool m_firstInvocation = true;
        public bool m_secondInvocation = true;

        private Graphics m_g;
        private Color m_backgroundColour;
        
        /// <summary>
        /// OnPaint draws nothing until this is true and the coordinate vectors are set;
        /// m_YVectorToPlot and m_ZVectorToPlot must hold at least m_XVectorToPlot.Dim entries.
        /// </summary>
        public bool m_plot = false;
        /// <summary>
        /// 0 colours each point from m_StrengthToPlot; any other value paints every point in
        /// m_colorToPlot.
        /// </summary>
        public int m_plotType = 0;
        
        public Vector m_XVectorToPlot;
        public Vector m_YVectorToPlot;
        public Vector m_ZVectorToPlot;
        public Vector m_StrengthToPlot;
        public Color m_colorToPlot;

        /// <summary>
        /// Set by a mouse click and cleared by the plotting pass once the nearest point has been
        /// labelled; m_mouseCoordinates holds the click pixel as (x, y).
        /// </summary>
        public bool m_mouseEvent = false;
        public Vector m_mouseCoordinates = new Vector(2);

        private System.ComponentModel.IContainer components;

        #endregion

        #region Private Attributes
        /// <summary>
        /// Number of intervals per axis, so Update_axes2 places numberOfTicks + 1 tick positions on
        /// each axis; each step divides by it, so it must be positive.
        /// </summary>
        private int m_numberOfTicks = 6;
        /// <summary>
        /// Both angles are radians: the projection feeds them to Math.Sin and Math.Cos, and the
        /// axis methods convert the azimuth to degrees to pick a quadrant.
        /// </summary>
        private double m_elevation = 0.5235987755982988;    //Elevation viewpoint
        private double m_azimuth = 0.5235987755982988;     //Azimuth viewpoint
        private Vector m_axesLength = new Vector(3);        //Relative lengths of the X, Y and Z axes
        private double[] m_xlims = new double[2];           //x axis limits
        private double[] m_ylims = new double[2];           //y axis limits
        private double[] m_zlims = new double[2];           //z axis limits
        /// <summary>
        /// One flag per axis in x, y, z order. A flag becomes true once an Add*AxisLimits call
        /// fixes that axis, and from then on Calculate_limits leaves the axis alone.
        /// </summary>
        private bool[] m_limitsProvided = new bool[3];

        private bool m_drawGrid = true;
        private bool m_drawAxes = true;

        #endregion

        #region Public Methods
        /// <summary>
        /// Layout is computed here from the designer size and again by AddChartStyle on every
        /// paint, so these first rectangles hold only until the control is painted.
        /// </summary>
        public Chart3D()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Location = new Point(0, 0);
            m_colorbar = false;
            m_chartArea = ClientRectangle;
            // The click handler forces a synchronous repaint so the plotting pass can mark the
            // point nearest the click.
            MouseDown += new System.Windows.Forms.MouseEventHandler(this.Chart3D1_MouseDown);
            Calculate_plotting_region_parameters();
            // Every axis starts in automatic mode, so the first paint takes its limits from the
            // data.
            for (int i = 0; i < 3; i++)
            {
                m_limitsProvided[i] = false;
            }
        }
        //Paint method
        //*******************************************************************************
        //
        protected override void OnPaint(PaintEventArgs e)
        {
            // m_g is the screen surface for this paint only; the Graphics from PaintEventArgs is
            // valid only until this method returns.
            m_g = e.Graphics;
            m_chartArea = ClientRectangle; 
 
            // All drawing goes to a bitmap the size of the client area. A zero width or height
            // makes the Bitmap constructor throw ArgumentException.
            var Bitmap = new Bitmap(m_chartArea.Width, m_chartArea.Height);
            var g = System.Drawing.Graphics.FromImage(Bitmap);
            

            // With m_plot false, the blank bitmap is discarded and only the background shows.
            // base.OnPaint is not called, so handlers attached to the Paint event never run.
            if (m_plot)
            {
                // Limits are recomputed first because the axis drawing and every projection
                // normalise by them; when all three axes are fixed this call changes nothing.
                Calculate_limits(m_XVectorToPlot, m_YVectorToPlot, m_ZVectorToPlot);
                //Write the chart style: 
                AddChartStyle(g);
                //Plot the data to the memory buffer
                if (m_plotType == 0)
                {
                    Plot(m_XVectorToPlot, m_YVectorToPlot, m_ZVectorToPlot, m_StrengthToPlot, g);
                }
                else
                {
                    Plot(m_XVectorToPlot, m_YVectorToPlot, m_ZVectorToPlot, m_colorToPlot, g);
                }
                //Blit image to screen:
                m_g.DrawImage(Bitmap, 0, 0); //Print picture on screen
            }
            g.Dispose();
            Bitmap.Dispose();
        }
        //*******************************************************************************
        private void Draw_tooltip_position(Graphics g)
        {
            // Writes the last click position as "(x,y)" with the text's top-left corner at that
            // same pixel; a click at (40, 25) prints "(40,25)" starting there.
            SolidBrush brush = new SolidBrush(Color.Black);
            Pen gridpen = new Pen(Color.Black);
            Font drawFont = new Font("Times New Roman", 10);
            g.DrawString("(" + Convert.ToString(m_mouseCoordinates[0]) + "," + Convert.ToString(m_mouseCoordinates[1]) + ")"
                            , drawFont, brush, (float)m_mouseCoordinates[0], (float)m_mouseCoordinates[1]);
        }
        //*******************************************************************************
        private bool data_limits_to_be_calculated()
        {
            // True as soon as any axis still has automatic limits; false only when all three were
            // fixed through Add*AxisLimits.
            bool result = false;
            for (int i = 0; i < 3; i++)
            {
                if(!m_limitsProvided[i])
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        //*******************************************************************************
        private bool axes_to_be_drawn()
        {
            // Returns true on the first and second calls, then whenever some limit is automatic
            // (it may move with the data) or a view angle changed.
            bool result = false;
            if (m_firstInvocation)
            {
                result = true;
                m_firstInvocation = false;

            }
            else if (m_secondInvocation)
            {
                result = true;
                m_secondInvocation = false;
            }
            else if (data_limits_to_be_calculated())
            {
                result = true;
            }
            else if (m_elevationChanged || m_azimuthChanged)
            {
                result = true;
            }
            // Both change flags are cleared on every call, whichever branch ran, so each change is
            // reported only once.
            m_azimuthChanged = false;
            m_elevationChanged = false;
            return result;
        }
        //*******************************************************************************
        private void Calculate_limits(Vector x, Vector y, Vector z)
        {
            #region Calculate limits of X axis
            // The sentinels start the minimum above and the maximum below any data within ±1E12,
            // so the first value replaces both. For x = {3, -1, 7} the result is m_xlims = {-1,
            // 7}. An empty vector leaves the inverted range {1E12, -1E12}.
            if (!m_limitsProvided[0])
            {
                m_xlims[0] = 1E12;
                m_xlims[1] = -1E12;
                for (int i = 0; i < x.Dim; i++)
                {
                    if (x[i] > m_xlims[1])
                    {
                        m_xlims[1] = x[i];
                    }
                    if (x[i] < m_xlims[0])
                    {
                        m_xlims[0] = x[i];
                    }
                }
            }
 
            #endregion
            #region Calculate limits for Y Axis
            // Same minimum/maximum scan as for x, applied to the y data unless y limits were
            // fixed.
            if (!m_limitsProvided[1])
            {
                m_ylims[0] = 1E12;
                m_ylims[1] = -1E12;
                for (int i = 0; i < y.Dim; i++)
                {
                    if (y[i] > m_ylims[1])
                    {
                        m_ylims[1] = y[i];
                    }
                    if (y[i] < m_ylims[0])
                    {
                        m_ylims[0] = y[i];
                    }
                }
       
            }
            #endregion
            #region Calculate limits for Z Axis
            // Same scan for z. When all values are equal, minimum and maximum coincide and the
            // normalisation in ViewplaneCoordinates divides by zero.
            if (!m_limitsProvided[2])
            {
                m_zlims[0] = 1E12;
                m_zlims[1] = -1E12;
                for (int i = 0; i < z.Dim; i++)
                {
                    if (z[i] > m_zlims[1])
                    {
                        m_zlims[1] = z[i];
                    }
                    if (z[i] < m_zlims[0])
                    {
                        m_zlims[0] = z[i];
                    }
                }
            }
            #endregion
        }
        //*******************************************************************************
        public Color CalculateColor(int c, int cy)
        {
            Color color;
            // A cy of zero returns pure blue instead of dividing by zero.
            if (cy == 0)
            {
                color = Color.FromArgb(0, 0, 255);
            }
            else
            {
                // Linear blend from blue at c = 0 to yellow at c = cy: red and green rise with
                // c/cy while blue falls. For c = 57 and cy = 100 the raw values 145.35 and 109.65
                // round to (145, 145, 110). A c below 0 or above cy pushes a channel outside
                // 0–255, and Convert.ToByte then throws OverflowException.
                color = Color.FromArgb(Convert.ToByte((255.0) * Convert.ToDouble(c) / cy),
                                        Convert.ToByte((255.0) * Convert.ToDouble(c) / cy),
                                        Convert.ToByte((255.0) * (cy - Convert.ToDouble(c)) / cy));
            }

            return color;
        }
        #endregion

        #region Private Methods
        //Method to calculate chart areas
        private void Calculate_plotting_region_parameters()
        {
            //Calculate margins:
            m_leftMargin = (int)(m_chartArea.Width / 15.0);
            // Example for a 200×185 client area: left margin 13, top and bottom 18, right 20. That
            // gives a 167×149 region whose corner is at (13, 18).
            m_bottomMargin = (int)(m_chartArea.Height / 10.0);
            m_topMargin = (int)(m_chartArea.Height / 10.0);
          
            m_plotMargin = (int)(m_chartArea.Width / 10.0);
            m_drawingMargin = m_plotMargin;
            
            //Calculate plotting region parameters of the Plot Area
            int X0 = m_chartArea.X + m_leftMargin;
            // The region's top edge is offset by m_bottomMargin; it is computed the same way as
            // m_topMargin, so the two are equal.
            int Y0 = m_chartArea.Y + m_bottomMargin;

            int Width;
            int Height = m_chartArea.Height - m_topMargin - m_bottomMargin;

            //Calculate plotting region parameters of the Drawing Area
            int W, H;
            H = Height;
            Width = m_chartArea.Width - m_leftMargin - m_plotMargin;
            // m_drawingMargin equals m_plotMargin, so W equals Width and both rectangles come out
            // identical.
            W = m_chartArea.Width - m_leftMargin - m_drawingMargin;
            m_plotArea = new Rectangle(X0, Y0, Width, Height);
            m_drawingArea = new Rectangle(X0, Y0, W, H);
        }
        //Method to Draw the Rectangle in which the chart is displayed

        private void write_plotting_region_to_memory(Graphics offscreenGraphics)
        { 
            //Clear Screen
            SolidBrush Brush = new SolidBrush(Color.Beige);
            // The whole control is cleared to beige and outlined in black before the drawing area
            // is filled, so each paint starts from a blank frame.
            Pen RedPen = new Pen(Color.Black);
            offscreenGraphics.FillRectangle(Brush, m_chartArea);
            offscreenGraphics.DrawRectangle(RedPen, m_chartArea);

            // Until SetBackgroundColour is called, m_backgroundColour is the default Color, which
            // is fully transparent, so the beige shows through.
            Brush = new SolidBrush(m_backgroundColour);
            offscreenGraphics.FillRectangle(Brush, m_drawingArea);
            offscreenGraphics.DrawRectangle(RedPen, m_drawingArea);
            offscreenGraphics.DrawRectangle(RedPen, m_plotArea);
        }

        //*******************************************************************************
        //
        public void AddChartStyle(Graphics offscreenGraphics)
        {
            //Calculate chart areas
            Calculate_plotting_region_parameters();
            //Draw Border  & Plot Area
            write_plotting_region_to_memory(offscreenGraphics);
            //Update the axes.
            Update_axes2(offscreenGraphics);
        }
     
        //OUTDATED (USING DRAW LINE METHOD TO REFLECT THE COORDINATES INSTEAD OF COORDINATES - WRONG )
        //*******************************************************************************
        //
        public void Update_axes(Graphics g)
        {
            // Projects edges of the limit box through ViewplaneCoordinates and draws three axes
            // with ticks, labels and grid lines; AddChartStyle calls Update_axes2 instead of this
            // method.
            Color X_axis_color = Color.Red;
            Color Y_axis_color = Color.Green;
            Color Z_axis_color = Color.Blue;

            //Define pens with which the major axes will be Drawn
            Pen XPen = new System.Drawing.Pen(X_axis_color, 2);
            Pen YPen = new System.Drawing.Pen(Y_axis_color, 2);
            Pen ZPen = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
            
            //Pen used for the horizontal gridlines of frame axes.
            System.Drawing.Pen GridPen = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1);
            Brush XBrush = new SolidBrush(X_axis_color);
            Brush YBrush = new SolidBrush(Y_axis_color);
            Brush ZBrush = new SolidBrush(Z_axis_color);

            //Font used to paint text of the axis
            Font drawFont = new System.Drawing.Font("Times New Roman", 10);

            Vector vp_xc = new Vector(3);
            Vector vp_xcend = new Vector(3);
            Vector vp_yc = new Vector(3);
            Vector vp_yend = new Vector(3);
            Vector v_xc = new Vector(3);
            Vector v_xcend = new Vector(3);
            Vector piend = new Vector(3);
            Vector p = new Vector(3);
            // The eight corners of the limit box. Corners 0–3 lie at zmin in the order
            // (xmin,ymin), (xmax,ymin), (xmax,ymax), (xmin,ymax), and corners 4–7 repeat them at
            // zmax.
            Vector[] points = new Vector[8];
            points[0] = new Vector(3);  
            points[0][0] = m_xlims[0]; points[0][1] = m_ylims[0]; points[0][2] = m_zlims[0];
            points[1] = new Vector(3);
            points[1][0] = m_xlims[1]; points[1][1] = m_ylims[0]; points[1][2] = m_zlims[0];
            points[2] = new Vector(3);
            points[2][0] = m_xlims[1]; points[2][1] = m_ylims[1]; points[2][2] = m_zlims[0];
            points[3] = new Vector(3);
            points[3][0] = m_xlims[0]; points[3][1] = m_ylims[1]; points[3][2] = m_zlims[0];
            points[4] = new Vector(3);
            points[4][0] = m_xlims[0]; points[4][1] = m_ylims[0]; points[4][2] = m_zlims[1];
            points[5] = new Vector(3);
            points[5][0] = m_xlims[1]; points[5][1] = m_ylims[0]; points[5][2] = m_zlims[1];
            points[6] = new Vector(3);
            points[6][0] = m_xlims[1]; points[6][1] = m_ylims[1]; points[6][2] = m_zlims[1];
            points[7] = new Vector(3);
            points[7][0] = m_xlims[0]; points[7][1] = m_ylims[1]; points[7][2] = m_zlims[1];

            // The azimuth in degrees selects one of four quadrants, and each quadrant assigns
            // different corners to the edge vectors.
            double deg = (Azimuth*180.0)/ Math.PI;


            if ((deg >= 0) && (deg < 90))
            {
                vp_yc = new Vector(points[3]);
                vp_yend = new Vector(points[2]);
                vp_xc = new Vector(points[1]);
                vp_xcend = new Vector(points[2]);
                v_xc = new Vector(points[1]);
                v_xcend = new Vector(points[5]);
                p = new Vector(points[0]);
                piend = new Vector(points[4]);
            }
            else if ((deg >= 90 ) && (deg <= 180))
            {
                vp_yc = new Vector(points[0]);
                vp_yend = new Vector(points[1]);
                vp_xc = new Vector(points[1]);
                vp_xcend = new Vector(points[2]);
                v_xc = new Vector(points[0]);
                v_xcend = new Vector(points[4]);
                p = new Vector(points[3]);
                piend = new Vector(points[7]);
                
            }
            else if ((deg >= -90) && (deg < 0))
            {

                vp_yc = new Vector(points[3]);
                vp_yend = new Vector(points[2]);
                vp_xc = new Vector(points[0]);
                vp_xcend = new Vector(points[3]);
                v_xc = new Vector(points[2]);
                v_xcend = new Vector(points[6]);
                p = new Vector(points[1]);
                piend = new Vector(points[5]);
            }
            else if ((deg >= -180) && (deg < -90))
            {
                vp_yc = new Vector(points[0]);
                vp_yend = new Vector(points[1]);
                vp_xc = new Vector(points[0]);
                vp_xcend = new Vector(points[3]);
                v_xc = new Vector(points[3]);
                v_xcend = new Vector(points[7]);
                p = new Vector(points[2]);
                piend = new Vector(points[6]);
            }

            // Whichever branch ran, these assignments put all three axis edges at the (xmin, ymin,
            // zmin) corner: the z edge rises to zmax, the x edge runs to xmax and the y edge runs
            // to ymax.
            v_xc[0] = m_xlims[0];
            v_xc[1] = m_ylims[0];
            v_xc[2] = m_zlims[0];
            v_xcend[0] = m_xlims[0];
            v_xcend[1] = m_ylims[0];
            v_xcend[2] = m_zlims[1];
            vp_yc[0] = m_xlims[0];
            vp_yc[1] = m_ylims[0];
            vp_yc[2] = m_zlims[0];
            vp_yend[0] = m_xlims[1];
            vp_yend[1] = m_ylims[0];
            vp_yend[2] = m_zlims[0];
            vp_xc[0] = m_xlims[0];
            vp_xc[1] = m_ylims[0];
            vp_xc[2] = m_zlims[0];
            vp_xcend[0] = m_xlims[0];
            vp_xcend[1] = m_ylims[1];
            vp_xcend[2] = m_zlims[0];

         
            #region Draw z-axis
            Vector vp_startz = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_xc);
            Vector vp_endz = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_xcend);
            g.DrawLine(ZPen, (int) vp_startz[0], (int) vp_startz[1], (int) vp_endz[0], (int) vp_endz[1]);
            #endregion Draw z-axis
            #region Draw x-axis
            Vector vp_startx = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_yc);
            Vector vp_endx = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_yend);
            g.DrawLine(XPen, (int) vp_startx[0], (int) vp_startx[1], (int) vp_endx[0], (int) vp_endx[1]);
            #endregion Draw x-axis
            #region Draw y-axis
            Vector vp_starty = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_xc);
            Vector vp_endy = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_xcend);


            g.DrawLine(YPen, (int) vp_starty[0], (int) vp_starty[1], (int) vp_endy[0], (int) vp_endy[1]);
            #endregion Draw y-axis

            #region Draw z-axis ticks
            // The tick points along y, so its length is a thirtieth of the y range.
            double tickwidth = (m_ylims[1] -m_ylims[0])/30;

            // Steps k = 0..numberOfTicks up the z edge at (xmin, ymin). With z limits {0, 12} and
            // 6 ticks, the ticks sit at z = 0, 2, …, 12, and each tick extends toward smaller y.
            for (int k = 0; k <= numberOfTicks; k++)
            {
                Vector v1 = new Vector(3);
                Vector v2 = new Vector(3);
                Vector v3 = new Vector(3);
              
                v1[0] = m_xlims[0];
                v1[1] = m_ylims[0];
                v1[2] = m_zlims[0] + ((m_zlims[1] - m_zlims[0]) * k) / numberOfTicks;
       
                v2[0] = m_xlims[0];
                v2[1] = m_ylims[0];
                v2[2] = m_zlims[0] + ((m_zlims[1] - m_zlims[0])*k)/numberOfTicks;

                v3[2] = v2[2];
                v3[0]=v2[0];
                v3[1] = v2[1] - tickwidth;
                    

                Vector vp_v2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2);
                Vector vp_v3 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v3);
                Vector vp_v1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v1);
                g.DrawLine(ZPen, (int) vp_v2[0], (int) vp_v2[1], (int) vp_v3[0], (int) vp_v3[1]);

                // Two grid lines per level run from the tick base to the (xmax, ymin) and (xmin,
                // ymax) positions at the same height.
                if (m_drawGrid)
                {
                    Vector grid1 = new Vector(3);
                    Vector grid2 = new Vector(3);
                    grid1[2] = v1[2];
                    grid1[0] = vp_yend[0];
                    grid1[1] = vp_xc[1];
                    grid2[2] = v1[2];
                    grid2[1] = vp_xcend[1];
                    grid2[0] = vp_yc[0];
                    Vector gridp1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid1);
                    Vector gridp2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid2);
                    g.DrawLine(GridPen, (int) vp_v1[0], (int) vp_v1[1], (int) gridp1[0], (int) gridp1[1]);
                    g.DrawLine(GridPen, (int) vp_v1[0], (int) vp_v1[1], (int) gridp2[0], (int) gridp2[1]);
                }
                double dbtick = m_zlims[0] + (Convert.ToDouble(k) / numberOfTicks) * (m_zlims[1] - m_zlims[0]);
                string print = dbtick.ToString("F");
                StringFormat format = new StringFormat();
                // Right alignment, chosen when the azimuth is positive, makes the label text end
                // at the tick point instead of starting there.
                if (Azimuth > 0.0) format.Alignment = StringAlignment.Far;
                g.DrawString(print, drawFont, ZBrush, (float) vp_v3[0], (float) vp_v3[1], format);
            }
            #endregion Draw z-axis ticks
            
            #region Draw y-axis ticks
            double tickwidth1 = (m_ylims[1] - m_ylims[0])/30.0;
            // Starts at k = 1, so the corner shared with the z axis gets no second tick. Labels
            // give x values along the edge at ymin, zmin, and ticks point toward smaller y with a
            // length of one thirtieth of the y range.
            for (int k = 1; k <= numberOfTicks; k++)
            {
                Vector v1 = new Vector(3);
                Vector v2 = new Vector(3);
                Vector v3 = new Vector(3);
                v1[0] = m_xlims[0] + ((m_xlims[1] - m_xlims[0]) * k) / numberOfTicks;
                v1[1] = vp_xc[1];
                v1[2] = v_xc[2];

                v2[0] = v1[0];
                v2[1] = v1[1] - tickwidth1;
                v2[2] = v_xc[2];


                v3[0] = m_xlims[0] + ((m_xlims[1] - m_xlims[0]) * k) / numberOfTicks; 
                v3[1] = vp_xc[1];
                v3[2] = v_xc[2];

 

                Vector vp_v2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v1);
                Vector vp_v3 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2);
                Vector vp_v1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v3);
                //Draw tick on y-axis
                g.DrawLine(XPen, (int) vp_v2[0], (int) vp_v2[1], (int) vp_v3[0], (int) vp_v3[1]);

                if (m_drawGrid)
                {
                    Vector grid1 = new Vector(3);
                    Vector grid2 = new Vector(3);
                    // Grid lines go from the tick base up to zmax and across to ymax, both at the
                    // tick's x.
                    grid1[0] = v3[0];
                    grid1[1] = vp_xc[1];
                    grid1[2] = v_xcend[2];
                    grid2[0] = v3[0];
                    grid2[1] = vp_xcend[1];
                    grid2[2] = v_xc[2];


                    Vector gridp1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid1);
                    Vector gridp2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid2);
                    g.DrawLine(GridPen, (int) vp_v1[0], (int) vp_v1[1], (int) gridp1[0], (int) gridp1[1]);
                    g.DrawLine(GridPen, (int) vp_v1[0], (int) vp_v1[1], (int) gridp2[0], (int) gridp2[1]);
                }

                double dbtick =m_xlims[0] + (Convert.ToDouble(k) / numberOfTicks) * (m_xlims[1] - m_xlims[0]);
                string print = dbtick.ToString("F");
                StringFormat format = new StringFormat();
                if (Azimuth < 0.0) format.Alignment = StringAlignment.Far;
                g.DrawString(print, drawFont, XBrush, (float) vp_v3[0], (float) vp_v3[1], format);
            }
            #endregion Draw y-axis ticks
            
            #region Draw x-axis ticks
            // Ticks for y values along the edge at xmin, zmin. They point toward smaller x with a
            // length of one thirtieth of the x range, and their labels are drawn in the y colour.
            double tickwidth2 = (m_xlims[1] - m_xlims[0])/30.0;
            for (int k = 1; k <= numberOfTicks; k++)
            {
                Vector v1 = new Vector(3);
                Vector v2 = new Vector(3);
                v1[0] = points[0][0];
                v1[1] = m_ylims[0] + ((m_ylims[1] - m_ylims[0])*k)/numberOfTicks;
                v1[2] = v_xc[2];
                
                v2[0] = v1[0] - tickwidth2;
                v2[1] = v1[1];
                v2[2] = v1[2];

                Vector p3 = new Vector(v1);

                Vector vp_v2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v1);
                Vector vp_v3 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2);
                Vector vp_v1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, p3);
                g.DrawLine(YPen, (int) vp_v2[0], (int) vp_v2[1], (int) vp_v3[0], (int) vp_v3[1]);
                
                if (m_drawGrid)
                {
                    Vector grid1 = new Vector(3);
                    Vector grid2 = new Vector(3);
                    grid1[0] = v1[0];
                    grid1[1] = v1[1];
                    grid1[2] = v_xcend[2];
                    grid2[0] = vp_yend[0];
                    grid2[1] = v1[1];
                    grid2[2] = v_xc[2];

                    Vector gridp1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid1);
                    Vector gridp2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid2);
                    g.DrawLine(GridPen, (int) vp_v1[0], (int) vp_v1[1], (int) gridp1[0], (int) gridp1[1]);
                    g.DrawLine(GridPen, (int) vp_v1[0], (int) vp_v1[1], (int) gridp2[0], (int) gridp2[1]);
                }

                double dbtick = m_ylims[0] + (Convert.ToDouble(k) / numberOfTicks) * (m_ylims[1] - m_ylims[0]);
                string print = dbtick.ToString("F");
                StringFormat format = new StringFormat();
                if (Azimuth > 0.0) format.Alignment = StringAlignment.Far;
                g.DrawString(print, drawFont, YBrush, (float) vp_v3[0], (float) vp_v3[1], format);
            }
            #endregion Draw x-axis ticks
        }
        //*******************************************************************************
        //

        //NEW IMPORVED AXIS DRAWING METHODS, COMFORTMING WITH THE MATHEMATICAL DEFINITIONS OF PLANE/LINE INTERSECTIONS AND CONVERSION OF 3D COORDINATES
        //TO 2D PLANE COORDINATES
        public void Update_axes2(Graphics g)
        {
            // Draws the box axes on edges chosen by the azimuth quadrant, so the labelled edges
            // move as the view turns. When drawAxes is off, only a small corner icon is drawn.
            Color X_axis_color = Color.Red;
            Color Y_axis_color = Color.Green;
            Color Z_axis_color = Color.Blue;

            //Define pens with which the major axes will be Drawn
            Pen XPen = new System.Drawing.Pen(X_axis_color, 2);
            Pen YPen = new System.Drawing.Pen(Y_axis_color, 2);
            Pen ZPen = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);

            //Pen used for the horizontal gridlines of frame axes.
            System.Drawing.Pen GridPen = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1);
            Brush XBrush = new SolidBrush(X_axis_color);
            Brush YBrush = new SolidBrush(Y_axis_color);
            Brush ZBrush = new SolidBrush(Z_axis_color);

            //Font used to paint text of the axis
            Font drawFont = new System.Drawing.Font("Times New Roman", 10);

            // Roles of the edge vectors: vp_yc→vp_yend carries the x labels, vp_xc→vp_xcend the y
            // labels, and v_xc→v_xcend the z labels. p→piend is the vertical edge where z grid
            // lines start, while vp_yc_z/vp_yend_z and v_yc/v_yend are bottom edges that supply
            // grid start and end positions.
            Vector vp_xc = new Vector(3);
            Vector vp_xcend = new Vector(3);
            Vector vp_yc = new Vector(3);
            Vector vp_yend = new Vector(3);
            Vector vp_yc_z = new Vector(3);
            Vector vp_yend_z=new Vector(3);

            Vector v_xc = new Vector(3);
            Vector v_xcend = new Vector(3);
            Vector v_yc = new Vector(3);
            Vector v_yend = new Vector(3);
            
            Vector piend = new Vector(3);
            Vector p = new Vector(3);

            Vector[] points = new Vector[8];
            points[0] = new Vector(3);
            points[0][0] = m_xlims[0]; points[0][1] = m_ylims[0]; points[0][2] = m_zlims[0];
            points[1] = new Vector(3);
            points[1][0] = m_xlims[1]; points[1][1] = m_ylims[0]; points[1][2] = m_zlims[0];
            points[2] = new Vector(3);
            points[2][0] = m_xlims[1]; points[2][1] = m_ylims[1]; points[2][2] = m_zlims[0];
            points[3] = new Vector(3);
            points[3][0] = m_xlims[0]; points[3][1] = m_ylims[1]; points[3][2] = m_zlims[0];
            points[4] = new Vector(3);
            points[4][0] = m_xlims[0]; points[4][1] = m_ylims[0]; points[4][2] = m_zlims[1];
            points[5] = new Vector(3);
            points[5][0] = m_xlims[1]; points[5][1] = m_ylims[0]; points[5][2] = m_zlims[1];
            points[6] = new Vector(3);
            points[6][0] = m_xlims[1]; points[6][1] = m_ylims[1]; points[6][2] = m_zlims[1];
            points[7] = new Vector(3);
            points[7][0] = m_xlims[0]; points[7][1] = m_ylims[1]; points[7][2] = m_zlims[1];

            // An azimuth outside -180..180 degrees matches no branch below, so every edge vector
            // keeps the value it was created with.
            double deg = (Azimuth * 180.0) / Math.PI;

            #region Select Correct Axis Drawing
            // Example at 30 degrees: x labels run along the ymax edge, y labels along the xmax
            // edge, and z labels up the (xmax, ymin) edge. Grid lines start from the xmin and ymin
            // sides.
            if ((deg >= 0) && (deg < 90))
            {
                vp_yc = new Vector(points[3]);
                vp_yend = new Vector(points[2]);
                vp_xc = new Vector(points[1]);
                vp_xcend = new Vector(points[2]);
                v_xc = new Vector(points[1]);
                v_xcend = new Vector(points[5]);
                vp_yc_z = new Vector(points[0]);
                vp_yend_z = new Vector(points[1]);

                v_yc = new Vector(points[0]);
                v_yend = new Vector(points[3]);
                p = new Vector(points[0]);
                 piend = new Vector(points[4]);
            }
            else if ((deg >= 90) && (deg <= 180))
            {
                vp_yc = new Vector(points[0]);
                vp_yend = new Vector(points[1]);
                vp_xc = new Vector(points[1]);
                vp_xcend = new Vector(points[2]);
                v_xc = new Vector(points[0]);
                v_xcend = new Vector(points[4]);
                vp_yc_z = new Vector(points[3]);
                vp_yend_z = new Vector(points[2]);
                v_yc = new Vector(points[3]);
                v_yend = new Vector(points[0]);
                p = new Vector(points[3]);
                piend = new Vector(points[7]);
            }
            else if ((deg >= -90) && (deg < 0))
            {
                vp_yc = new Vector(points[3]);
                vp_yend = new Vector(points[2]);
                vp_xc = new Vector(points[0]);
                vp_xcend = new Vector(points[3]);
                v_xc = new Vector(points[2]);
                v_xcend = new Vector(points[6]);
                vp_yc_z = new Vector(points[1]);
                vp_yend_z = new Vector(points[0]);
                v_yc = new Vector(points[1]);
                v_yend = new Vector(points[2]);
                p = new Vector(points[1]);
                piend = new Vector(points[5]);
            }
            else if ((deg >= -180) && (deg < -90))
            {
                vp_yc = new Vector(points[0]);
                vp_yend = new Vector(points[1]);
                vp_xc = new Vector(points[0]);
                vp_xcend = new Vector(points[3]);
                v_xc = new Vector(points[3]);
                v_xcend = new Vector(points[7]);
                vp_yc_z = new Vector(points[2]);
                vp_yend_z = new Vector(points[3]);
                v_yc = new Vector(points[2]);
                v_yend = new Vector(points[1]);
                p = new Vector(points[2]);
                piend = new Vector(points[6]);
            }
            #endregion

            // With axes off, the fixed edges from corner 0 go through the icon projection, which
            // shrinks the box toward the lower left. The method then returns before drawing any
            // tick, label or grid.
            if (!drawAxes)
            {

                #region Omit Axes Drawing

                vp_yc = new Vector(points[0]);
                vp_yend = new Vector(points[1]);
                vp_xc = new Vector(points[0]);
                vp_xcend = new Vector(points[3]);
                v_xc = new Vector(points[0]);
                v_xcend = new Vector(points[4]);


                Vector vp_startz2 = ViewplaneCoordinates_axesicon(Azimuth, Elevation, m_screenAxesOrigin, v_xc);
                Vector vp_endz2 = ViewplaneCoordinates_axesicon(Azimuth, Elevation, m_screenAxesOrigin, v_xcend);
                g.DrawLine(ZPen, (int)vp_startz2[0], (int)vp_startz2[1], (int)vp_endz2[0], (int)vp_endz2[1]);

                Vector vp_startx2 = ViewplaneCoordinates_axesicon(Azimuth, Elevation, m_screenAxesOrigin, vp_yc);
                Vector vp_endx2 = ViewplaneCoordinates_axesicon(Azimuth, Elevation, m_screenAxesOrigin, vp_yend);
                g.DrawLine(XPen, (int)vp_startx2[0], (int)vp_startx2[1], (int)vp_endx2[0], (int)vp_endx2[1]);


                Vector vp_starty2 = ViewplaneCoordinates_axesicon(Azimuth, Elevation, m_screenAxesOrigin, vp_xc);
                Vector vp_endy2 = ViewplaneCoordinates_axesicon(Azimuth, Elevation, m_screenAxesOrigin, vp_xcend);
                g.DrawLine(YPen, (int)vp_starty2[0], (int)vp_starty2[1], (int)vp_endy2[0], (int)vp_endy2[1]);
                #endregion

                return;
            }
            #region Draw z-axis
            Vector vp_startz = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_xc);
            Vector vp_endz = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_xcend);
            g.DrawLine(ZPen, (int)vp_startz[0], (int)vp_startz[1], (int)vp_endz[0], (int)vp_endz[1]);
            #endregion Draw z-axis
            #region Draw x-axis
            Vector vp_startx = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_yc);
            Vector vp_endx = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_yend);
            g.DrawLine(XPen, (int)vp_startx[0], (int)vp_startx[1], (int)vp_endx[0], (int)vp_endx[1]);
            #endregion Draw x-axis
            #region Draw y-axis
            Vector vp_starty = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_xc);
            Vector vp_endy = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, vp_xcend);


            g.DrawLine(YPen, (int)vp_starty[0], (int)vp_starty[1], (int)vp_endy[0], (int)vp_endy[1]);
            #endregion Draw y-axis

            #region Draw z-axis ticks
            // Tick length is one thirtieth of the y range, along which the tick points, so it
            // scales with the data rather than with pixels.
            double tickwidth = (m_ylims[1] - m_ylims[0]) / 30;

            // Gives numberOfTicks + 1 evenly spaced points from v_xc to v_xcend. Every quadrant's
            // vertical edge runs from zmin to zmax, so label k matches the point at fraction k.
            for (int k = 0; k <= numberOfTicks; k++)
            {
                Vector v_z = v_xc + (v_xcend - v_xc) * k / numberOfTicks;
                
                Vector v2 = new Vector(v_z);
              

                // Flipping the tick's y direction with the azimuth's sign makes it point out of
                // the box, since the chosen vertical edge sits on the ymin side for positive
                // azimuths and on the ymax side otherwise.
                if (Azimuth < 0)
                {
                    v2[1] = v_z[1] + tickwidth;
                }
                else
                {
                    v2[1] = v_z[1] - tickwidth;
                }

                Vector vp_v2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_z);
                Vector vp_v3 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2);
                g.DrawLine(ZPen, (int)vp_v2[0], (int)vp_v2[1], (int)vp_v3[0], (int)vp_v3[1]); // tick

                if (m_drawGrid)
                {
                    Vector grid1 = new Vector(3);
                    Vector grid2 = new Vector(3);
                    // For level k, the two wall lines at that height meet at the matching point on
                    // the p–piend edge and run to the far ends of the two bottom edges.
                    Vector v_grid = p + (piend - p) * k / numberOfTicks;
                    
                    grid1[2] = v_grid[2];
                    grid1[0] = vp_yend_z[0];
                    grid1[1] = v_yc[1];
                    grid2[2] = v_grid[2];
                    grid2[1] = v_yend[1];
                    grid2[0] = vp_yc_z[0];
                    Vector gridp1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid1);
                    Vector gridp2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid2);
                    Vector v_v = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_grid);
                   
                    g.DrawLine(GridPen, (int)v_v[0], (int)v_v[1], (int)gridp1[0], (int)gridp1[1]);
                    g.DrawLine(GridPen, (int)v_v[0], (int)v_v[1], (int)gridp2[0], (int)gridp2[1]);
                }
                double dbtick = m_zlims[0] + (Convert.ToDouble(k) / numberOfTicks) * (m_zlims[1] - m_zlims[0]);
                string print = dbtick.ToString("F");
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Far;
               
                // The label at k = 0 is skipped, so only heights above the floor get text,
                // right-aligned at the tick's outer end.
                if (k > 0) g.DrawString(print, drawFont, ZBrush, (float)vp_v3[0], (float)vp_v3[1], format);
            }
            #endregion Draw z-axis ticks

            #region Draw y-axis ticks
            double tickwidth1 = (m_ylims[1] - m_ylims[0]) / 30.0;
            
          
            for (int k = 0; k <= numberOfTicks; k++)
            {
                // In every quadrant this edge runs from xmin to xmax, so the point at fraction k
                // matches the label value computed below.
                Vector v_Y = vp_yc + (vp_yend - vp_yc) * k / numberOfTicks;

                Vector v2 = new Vector(v_Y);

                // The tick steps along y: +y when |deg| < 90, where the edge lies at ymax, and −y
                // otherwise, where it lies at ymin, so it points out of the box.
                if (Math.Abs(deg) < 90)
                {
                    v2[1] = v2[1] + tickwidth1;
                }
                else
                {
                    v2[1] = v_Y[1] - tickwidth1;
                }

                Vector vp_v2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_Y);
                Vector vp_v3 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2);
             
                g.DrawLine(XPen, (int)vp_v2[0], (int)vp_v2[1], (int)vp_v3[0], (int)vp_v3[1]);

                if (m_drawGrid)
                {
                    Vector grid1 = new Vector(3);
                    Vector grid2 = new Vector(3);
                    // Grid lines start at the same x on the other bottom edge and run up to
                    // piend's height and across to v_yend's y.
                    Vector v_grid = vp_yc_z + (vp_yend_z - vp_yc_z) * k / numberOfTicks; 
                    grid1[0] = v_grid[0];
                    grid1[1] = v_yc[1];
                    grid1[2] = piend[2];
                    grid2[0] = v_grid[0];
                    grid2[1] = v_yend[1];
                    grid2[2] = p[2];

                    Vector gridp1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid1);
                    Vector gridp2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid2);
                    Vector v_v = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_grid);

                    g.DrawLine(GridPen, (int)v_v[0], (int)v_v[1], (int)gridp1[0], (int)gridp1[1]);
                    g.DrawLine(GridPen, (int)v_v[0], (int)v_v[1], (int)gridp2[0], (int)gridp2[1]);
                }

                double dbtick = m_xlims[0] + (Convert.ToDouble(k) / numberOfTicks) * (m_xlims[1] - m_xlims[0]);
                string print = dbtick.ToString("F");
                StringFormat format = new StringFormat();
                // The label is right-aligned for -90 < deg < 0 and for deg ≥ 90. At 45 degrees it
                // starts at the tick; at -45 or 120 degrees it ends there.
                if (Math.Abs(deg) < 90) 
                {
                    if (deg <0.0) format.Alignment = StringAlignment.Far;
                }
                else
                {
                    if (deg > 0.0) format.Alignment = StringAlignment.Far;
                }
                g.DrawString(print, drawFont, XBrush, (float)vp_v3[0], (float)vp_v3[1], format);
            }
            #endregion Draw y-axis ticks

            #region Draw x-axis ticks
            double tickwidth2 = (m_xlims[1] - m_xlims[0]) / 30.0;
            for (int k = 0; k <= numberOfTicks; k++)
            {
                // This edge runs from ymin to ymax in every quadrant, so the y label at fraction k
                // matches this point.
                Vector v_x = vp_xc + (vp_xcend - vp_xc) * k / numberOfTicks;
                Vector v2 = new Vector(v_x);

                // Positive azimuths put this edge at xmax and negative ones at xmin, so the tick
                // steps +x or −x to stay outside the box.
                if (deg > 0)
                {
                    v2[0] = v_x[0] + tickwidth2;
                }
                else
                {
                    v2[0] = v_x[0] - tickwidth2;
                }

                Vector vp_v2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_x);

                g.DrawLine(YPen, (int)vp_v2[0], (int)vp_v2[1], (int)ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2)[0],
                    (int)ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2)[1]);

                if (m_drawGrid)
                {
                    Vector grid1 = new Vector(3);
                    Vector grid2 = new Vector(3);
                    // Grid lines start on the v_yc–v_yend bottom edge at the same y and run up to
                    // piend's height and across to vp_yend_z's x.
                    Vector v_grid = v_yc + (v_yend - v_yc) * k / numberOfTicks; 
                    grid1[0] = v_grid[0];
                    grid1[1] = v_grid[1];
                    grid1[2] = piend[2];
                    grid2[0] = vp_yend_z[0];
                    grid2[1] = v_grid[1];
                    grid2[2] = p[2];

                    Vector gridp1 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid1);
                    Vector gridp2 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, grid2);
                    Vector v_v = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v_grid);
                    g.DrawLine(GridPen, (int)v_v[0], (int)v_v[1], (int)gridp1[0], (int)gridp1[1]);
                    g.DrawLine(GridPen, (int)v_v[0], (int)v_v[1], (int)gridp2[0], (int)gridp2[1]);
                }

                double dbtick = m_ylims[0] + (Convert.ToDouble(k) / numberOfTicks) * (m_ylims[1] - m_ylims[0]);
                string print = dbtick.ToString("F");
                StringFormat format = new StringFormat();
                if (Math.Abs(deg) < 90)
                {
                   if (deg > 0.0) format.Alignment = StringAlignment.Far;
                   
                }
                else
                {
                    if (deg < 0.0) format.Alignment = StringAlignment.Far;
                }
                // Each label sits at the outer end of its tick, projected again from v2.
                g.DrawString(print, drawFont, YBrush,
                    (float)ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2)[0],
                    (float)ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, v2)[1], format);
            }
            #endregion Draw x-axis ticks
        }
        //*******************************************************************************
        /// <summary>
        /// Method to draw contour ellipses in the z=0 plane
        /// </summary>
        /// <param name="g">Graphics object on which the ellipses will be displayed</param>
        private void Draw_ground_plane_ellipses(Graphics g)
        {
            // Uses the same light grey as the axis grid lines.
            Pen GridPen = new System.Drawing.Pen(System.Drawing.Color.LightGray, 1);
            //Draw ellipses
            double a, b;
            int X, Y;
            int W, H;

            double k = 0.45;
            double k1 = 0.5;
            // Draws three ellipses, for i = 0, 1, 2. Each top-left corner lies at xmin + i/5 of
            // the x range and ymax − i/5 of the y range on z = 0, and the size factor (5 − 2i)/5
            // gives 1, 0.6 and 0.2 of the ranges.
            for (int i = 0; i <= 2; i++)
            {
                // Convert.ToInt32 rounds the corner to whole data units before it is projected.
                X = Convert.ToInt32(m_xlims[0] + Convert.ToDouble(i) / 5.0 * (m_xlims[1] - m_xlims[0]));
                a = Convert.ToDouble((5 - 2 * i) / 5.0) * (m_xlims[1] - m_xlims[0]);
                Y = Convert.ToInt32(m_ylims[1] - Convert.ToDouble(i) / 5.0 * (m_ylims[1] - m_ylims[0]));
                b = Convert.ToDouble((5 - 2 * i) / 5.0) * (m_ylims[1] - m_ylims[0]);

                // Size comes from drawing-area pixels rather than the projection, so the ellipses
                // stay axis-aligned on screen whatever the view angles. With a 167-pixel-wide area
                // the widths are 84, 50 and 17.
                W = Convert.ToInt32(k1 * (a / (m_xlims[1] - m_xlims[0])) * m_drawingArea.Width);
                H = Convert.ToInt32(k * (b / (m_ylims[1] - m_ylims[0])) * m_drawingArea.Height);

                Vector X0 = new Vector(3);
                X0[0] = X;
                X0[1] = Y;
                X0[2] = 0.0;

                Vector vp_X0 = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, X0);
                Rectangle Z1 = new Rectangle((int)vp_X0[0], (int)vp_X0[1], W, H);
                g.DrawEllipse(GridPen, Z1);
            }
        }

        //*******************************************************************************
        /// <summary>
        /// Method to Plot
        /// </summary>
        /// <param name="x">X Axis coordinates of data points</param>
        /// <param name="y">Y Axis coordinates of data points</param>
        /// <param name="z">Z Axis coordinates of data points</param>
        public void Plot(Vector x, Vector y, Vector z,Color color, System.Drawing.Graphics g)
        {
           Pen blackcross = new Pen(Color.Black);
           SolidBrush MeasurementDots = new SolidBrush(Color.Black);
           // Holds the squared pixel distance. Starting at 1e12 means a point more than 1,000,000
           // pixels from the click can never be picked.
           double mindistance = 1e12;
           Vector P_mose = new Vector(3);
           Vector vp_mouse = new Vector(2);

           // x.Dim sets the point count; y and z are indexed the same way, so they must be at
           // least that long.
           for (int i = 0; i < x.Dim; i++)
            {
                Vector P = new Vector(3);
                P[0] = x[i];
                P[1] = y[i];
                P[2] = z[i];

                Vector vp_point = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, P);
                if (m_mouseEvent)
                {
                    //Determine closest datapoint to cursor:
                    double distance = ((vp_point[0] - m_mouseCoordinates[0]) * (vp_point[0] - m_mouseCoordinates[0])
                        + (vp_point[1] - m_mouseCoordinates[1]) * (vp_point[1] - m_mouseCoordinates[1]));
                    if (distance < mindistance)
                    {
                        mindistance = distance;
                        P_mose[0] = P[0];
                        P_mose[1] = P[1];
                        P_mose[2] = P[2];
                        vp_mouse[0] = vp_point[0];
                        vp_mouse[1] = vp_point[1];
                    }
                }
                MeasurementDots.Dispose();
                MeasurementDots = new SolidBrush(color);
                // A dot is drawn only when its projected pixel lies strictly inside m_drawingArea.
                // Each dot is a 2×2 square starting at that pixel, and the brush is replaced for
                // every point.
                if ((vp_point[0] > m_drawingArea.X) &&
                    (vp_point[0] < m_drawingArea.X + m_drawingArea.Width) &&
                    (vp_point[1] > m_drawingArea.Y) &&
                    (vp_point[1] < m_drawingArea.Y + m_drawingArea.Height))
                {
                    g.FillRectangle(MeasurementDots, (int)vp_point[0], (int)vp_point[1], 2, 2);
                }
            }
            // The marker is drawn after all dots so none of them covers it: a cross with 5-pixel
            // arms at the nearest point, then its data coordinates to two decimals.
            if (m_mouseEvent)
            {
                SolidBrush blackbrush = new SolidBrush(Color.Black);
                SolidBrush beigebrush = new SolidBrush(Color.Beige);
                Font drawFont = new System.Drawing.Font("Times New Roman", 10, FontStyle.Bold);

                //Draw cross at nearest position:
                g.DrawLine(blackcross, (int)vp_mouse[0] - 5, (int)vp_mouse[1], (int)vp_mouse[0] + 5, (int)vp_mouse[1]);
                g.DrawLine(blackcross, (int)vp_mouse[0], (int)vp_mouse[1] - 5, (int)vp_mouse[0], (int)vp_mouse[1] + 5);
                string s = "(" + P_mose[0].ToString("F2") + "," + P_mose[1].ToString("F2") + "," + P_mose[2].ToString("F2") + ")";
                // The measured text size sets the beige box. The box is shifted 2 pixels right and
                // down from where the text starts.
                System.Drawing.SizeF size = g.MeasureString(s, drawFont);
              

                //Clear the Area:
                g.FillRectangle(beigebrush, (int)vp_mouse[0]+2, (int)vp_mouse[1]+2, (float)size.Width, (float)size.Height);
                g.DrawString(s, drawFont, blackbrush, (float)vp_mouse[0], (float)vp_mouse[1]);
                // Clearing the flag here limits the label to this paint; any later repaint without
                // a new click drops it.
                m_mouseEvent = false;
            }
        }
        /// <summary>
        /// Same pass as the single-colour overload, except that each dot's colour comes from
        /// strength[i]; strength must be indexable for every point.
        /// </summary>
        public void Plot(Vector x, Vector y, Vector z, Vector strength, System.Drawing.Graphics g) 
        {
            Pen blackcross = new Pen(Color.Black);
            SolidBrush MeasurementDots = new SolidBrush(Color.Black);
            double mindistance = 1e12;
            Vector P_mose = new Vector(3);
            Vector vp_mouse = new Vector(2);

            for (int i = 0; i < x.Dim; i++)
            {
                Vector P = new Vector(3);
                P[0] = x[i];
                P[1] = y[i];
                P[2] = z[i];

                Vector vp_point = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, P);
                if (m_mouseEvent)
                {
                    //Determine closest datapoint to cursor:
                    double distance = ((vp_point[0] - m_mouseCoordinates[0]) * (vp_point[0] - m_mouseCoordinates[0])
                        + (vp_point[1] - m_mouseCoordinates[1]) * (vp_point[1] - m_mouseCoordinates[1]));
                    if (distance < mindistance)
                    {
                        mindistance = distance;
                        P_mose[0] = P[0];
                        P_mose[1] = P[1];
                        P_mose[2] = P[2];
                        vp_mouse[0] = vp_point[0];
                        vp_mouse[1] = vp_point[1];
                    }
                }
                MeasurementDots.Dispose();
                // Strength is capped at 100 and truncated to int before colouring, so 57.9 becomes
                // 57 and gives (145, 145, 110). A negative strength makes CalculateColor throw
                // OverflowException.
                MeasurementDots = new SolidBrush(CalculateColor((int)Math.Min(100.0,strength[i]) , 100));
                if ((vp_point[0] > m_drawingArea.X) &&
                    (vp_point[0] < m_drawingArea.X + m_drawingArea.Width) &&
                    (vp_point[1] > m_drawingArea.Y) &&
                    (vp_point[1] < m_drawingArea.Y + m_drawingArea.Height))
                {
                    g.FillRectangle(MeasurementDots, (int)vp_point[0], (int)vp_point[1], 2, 2);
                }
            }
            if (m_mouseEvent)
            {
                SolidBrush blackbrush = new SolidBrush(Color.Black);
                SolidBrush beigebrush = new SolidBrush(Color.Beige);
                Font drawFont = new System.Drawing.Font("Times New Roman", 10, FontStyle.Bold);

                //Draw cross at nearest position:
                g.DrawLine(blackcross, (int)vp_mouse[0] - 5, (int)vp_mouse[1], (int)vp_mouse[0] + 5, (int)vp_mouse[1]);
                g.DrawLine(blackcross, (int)vp_mouse[0], (int)vp_mouse[1] - 5, (int)vp_mouse[0], (int)vp_mouse[1] + 5);
                string s = "(" + P_mose[0].ToString("F2") + "," + P_mose[1].ToString("F2") + "," + P_mose[2].ToString("F2") + ")";
                System.Drawing.SizeF size = g.MeasureString(s, drawFont);

                //Clear the Area:
                g.FillRectangle(beigebrush, (int)vp_mouse[0] + 2, (int)vp_mouse[1] + 2, (float)size.Width, (float)size.Height);
                g.DrawString(s, drawFont, blackbrush, (float)vp_mouse[0], (float)vp_mouse[1]);

                // Clearing the flag here limits the marker to this paint, as in the other
                // overload.
                m_mouseEvent = false;
            }
        }

        /// <summary>
        /// Method to invalidate the positions of a data point display on the Chart after the Azimuth or Elevation is changed.
        /// </summary>
        public void invalidateData()
        {
            // Covers each point with a 4×4 white square projected with the current Azimuth and
            // Elevation. It therefore hides only the dots drawn for those angles, on the chart as
            // it stands on the screen.
            Graphics g = CreateGraphics();
            // Reads the three plot vectors directly, so they must be set. The squares go onto the
            // control's surface, not into the paint bitmap.
            for (int i = 0; i < m_XVectorToPlot.Dim; i++)
            {
                Vector P = new Vector(3);
                P[0] = m_XVectorToPlot[i];
                P[1] = m_YVectorToPlot[i];
                P[2] = m_ZVectorToPlot[i];

                Vector vp_point = ViewplaneCoordinates(Azimuth, Elevation, m_screenAxesOrigin, P);
                SolidBrush MeasurementDots = new SolidBrush(Color.White);
                g.FillRectangle(MeasurementDots, (int)vp_point[0], (int)vp_point[1], 4, 4);
                
            }
            g.Dispose();
        }

        #region Viewplane Methods
        /// <summary>
        /// Method to find coordinates on the screen of a point (x',y',z') that are mapped by the view plane
        /// jointly defined by the Azimuth and Elevation angles
        /// </summary>
        /// <param name="theta">Azimuth Angle</param>
        /// <param name="omega">Elevation Angle</param>
        /// <param name="S"></param>
        /// <param name="point">A 3D coordinate to be mapped to the plane. </param>
        /// <returns>Vector holding 2D coordinates of the point on the viewplane.</returns>
        private Vector ViewplaneCoordinates2(double theta, double omega, Vector S, Vector point)
        {
            // Returns unscaled coordinates. Screen x is the point's dot product with (cos θ, sin
            // θ, 0), the x unit vector turned by θ about z, and screen y its dot product with (0,
            // sin ω, cos ω). No limit normalisation or pixel scaling is applied, and the third
            // entry is left as created.
            Vector vp = new Vector(3);


            Vector z = new Vector(3); //Normal vector to viewing plane
            Vector VP1 = new Vector(3);

            Vector v1 = new Vector(3);
            Vector v2 = new Vector(3);
            Vector v3 = new Vector(3);

            Vector vp_X = new Vector(3);

            Vector Rotx = new Vector(3);
            Vector Roty = new Vector(3);
            Vector E = new Vector(3);
            v1[0] = 1;
            v2[1] = 1;
            v3[2] = 1;

            E[0] = Math.Cos(theta) * v1[0] - Math.Sin(theta) * v1[1];
            E[1] = Math.Sin(theta) * v1[0] + Math.Cos(theta) * v1[1];
            E[2] = v1[2];

            Rotx[0] = Math.Cos(theta) * v2[0] - Math.Sin(theta) * v2[1];
            Rotx[1] = Math.Sin(theta) * v2[0] + Math.Cos(theta) * v2[1];
            Rotx[2] = v2[2];

            Roty[0] = v3[0];
            Roty[1] = v3[1];
            Roty[2] = v3[2];


            //Build view plane:
            vp_X[1] = Math.Cos(omega) * Roty[1] + Math.Sin(omega) * Roty[2];
            vp_X[2] = -Math.Sin(omega) * Roty[1] + Math.Cos(omega) * Roty[2];
            vp_X[0] = Roty[0];
            VP1[0] = Rotx[0];
            VP1[1] = Rotx[1];
            VP1[2] = Rotx[1];

            Vector vp_x0 = new Vector(E);
            Vector vp_y0 = new Vector(vp_X);

            //Calculate Screen coordinates
            vp[0] = point[0] * vp_x0[0] + point[1] * vp_x0[1] + point[2] * vp_x0[2];
            vp[1] = point[0] * vp_y0[0] + point[1] * vp_y0[1] + point[2] * vp_y0[2];

            return vp;
        }
        /// <summary>
        /// Method to find coordinates on the screen of a point (x',y',z') that are mapped by the view plane
        /// jointly defined by the Azimuth and Elevation angles
        /// </summary>
        /// <param name="theta">Azimuth Angle</param>
        /// <param name="omega">Elevation Angle</param>
        /// <param name="S"></param>
        /// <param name="point">A 3D coordinate to be mapped to the plane. </param>
        /// <returns>Vector holding 2D coordinates of the point on the viewplane.</returns>
        private Vector ViewplaneCoordinates(double theta, double omega, Vector S, Vector point)
        {
            // Each coordinate is first mapped into -0.5..0.5 within its axis limits, making the
            // box a unit cube centred on 0; x = 7 with limits {-1, 7} gives 0.5. Equal limits
            // divide by zero here.
            Vector vp = new Vector(3);
            Vector uz = new Vector(3);//Unit vector z
            uz[2] = 1;
            Vector pointshift = new Vector(3);
            pointshift[0] = (point[0] - m_xlims[0]) / (m_xlims[1] - m_xlims[0]) - 0.5;
            pointshift[1] = (point[1] - m_ylims[0]) / (m_ylims[1] - m_ylims[0]) - 0.5;
            pointshift[2] = (point[2] - m_zlims[0]) / (m_zlims[1] - m_zlims[0]) - 0.5;


            Vector v = new Vector(3); // x"
            Vector v3 = new Vector(3); // x'
            Vector v4 = new Vector(3); // y'

            // v is the unit view direction: θ turns it in the x–y plane from +y toward +x, and ω
            // lifts it toward +z.
            v[0] = Math.Cos(omega) * Math.Sin(theta);
            v[1] = Math.Cos(omega) * Math.Cos(theta);
            v[2] = Math.Sin(omega);

            // Looking straight down, with v almost equal to +z, leaves no up direction to derive.
            // In that case a fixed pair of in-plane axes turned by θ is used, and
            // Matrix.ZeroTolerance sets how close counts as straight down.
            if (uz.Dot(v) >= 1.0 - Matrix.ZeroTolerance)
            {
                v3[0] = -Math.Sin(theta);
                v3[1] = -Math.Cos(theta);
                v3[2] = 0.0;
                v4[0] = -Math.Cos(theta);
                v4[1] = Math.Sin(theta);
                v4[2] = 0.0;
            }
            else
            {
                // Screen-up v3 is +z with its component along v removed, then normalised;
                // screen-right v4 is v3 × v. For θ = 0 and ω = 0: v = (0, 1, 0), v3 = (0, 0, 1)
                // and v4 = (−1, 0, 0), so larger x moves left on screen.
                v3 = uz - uz.Dot(v) * v;
                v3 = v3.UnitVector;
                v4[0] = (v3[1] * v[2] - v[1] * v3[2]);
                v4[1] = (v3[2] * v[0] - v[2] * v3[0]);
                v4[2] = (v3[0] * v[1] - v[0] * v3[1]);
            }


            Vector vp_x0 = new Vector(v4);
            Vector vp_y0 = new Vector(v3);
            Vector vp_New = new Vector(2);
            // The 2D view coordinates are the shifted point's components along v4 and v3.
            vp_New[0] = pointshift[0] * vp_x0[0] + pointshift[1] * vp_x0[1] + pointshift[2] * vp_x0[2];
            vp_New[1] = pointshift[0] * vp_y0[0] + pointshift[1] * vp_y0[1] + pointshift[2] * vp_y0[2];


            double X0 = 0.525; //X0 coordinates of y-axis on 0 plane
            double ai1 = 0.5; //ai - x if vp_New - UNIT vector is perpendicular to y0 COORDINATE.
            double Yo = 0.525; // Y0 coordinates of x-axis on 0 plane
            double di1 = 0.45; //Control the CHART position

            // Scales to pixels with the box centre at 0.525 of the drawing area's width and
            // height. Screen y is subtracted because pixel rows grow downward. Only Width and
            // Height are used, so positions count from the control's top-left corner. For a
            // 167×149 area the centre lands near (87.7, 78.2), and with θ = ω = 0 a point at the x
            // upper limit lands at x ≈ 45.9.
            vp[0] = ((X0) + ai1 * vp_New[0]) * m_drawingArea.Width;
            vp[1] = ((Yo) - di1 * vp_New[1]) * m_drawingArea.Height;

            return vp;
        }

        //Converts the 3D coordinates of a point to 2D coordinates of a
        //viewplane.  These points contain PLOT COORDINATES
        private Vector ViewplaneCoordinates_axesicon(double theta, double omega, Vector S, Vector point)
        {
            // Same projection as ViewplaneCoordinates, with the box centre anchored at (0.25, 0.9)
            // of the drawing area and a unit step spanning 0.2 of it. For a 167×149 area the
            // centre falls at (41.75, 134.1).
            Vector vp = new Vector(3);
            Vector uz = new Vector(3);//Unit vector z
            uz[2] = 1;
            Vector pointshift = new Vector(3);
            pointshift[0] = (point[0] - m_xlims[0]) / (m_xlims[1] - m_xlims[0]) - 0.5;
            pointshift[1] = (point[1] - m_ylims[0]) / (m_ylims[1] - m_ylims[0]) - 0.5;
            pointshift[2] = (point[2] - m_zlims[0]) / (m_zlims[1] - m_zlims[0]) - 0.5;


            Vector v = new Vector(3); // x"
            Vector v3 = new Vector(3); // x'
            Vector v4 = new Vector(3); // y'

            v[0] = Math.Cos(omega) * Math.Sin(theta);
            v[1] = Math.Cos(omega) * Math.Cos(theta);
            v[2] = Math.Sin(omega);

            if (uz.Dot(v) >= 1.0 - Matrix.ZeroTolerance)
            {
                v3[0] = -Math.Sin(theta);
                v3[1] = -Math.Cos(theta);
                v3[2] = 0.0;
                v4[0] = -Math.Cos(theta);
                v4[1] = Math.Sin(theta);
                v4[2] = 0.0;
            }
            else
            {
                v3 = uz - uz.Dot(v) * v;
                v3 = v3.UnitVector;
                v4[0] = (v3[1] * v[2] - v[1] * v3[2]);
                v4[1] = (v3[2] * v[0] - v[2] * v3[0]);
                v4[2] = (v3[0] * v[1] - v[0] * v3[1]);
            }


            Vector vp_x0 = new Vector(v4);
            Vector vp_y0 = new Vector(v3);
            Vector vp_New = new Vector(2);
            vp_New[0] = pointshift[0] * vp_x0[0] + pointshift[1] * vp_x0[1] + pointshift[2] * vp_x0[2];
            vp_New[1] = pointshift[0] * vp_y0[0] + pointshift[1] * vp_y0[1] + pointshift[2] * vp_y0[2];


            double X0 = 0.25; //X0 coordinates of y-axis on 0 plane
            double ai1 = 0.2; //ai - x if vp_New - UNIT vector is perpendicular to y0 COORDINATE.

            double Yo = 0.9; // Y0 coordinates of x-axis on 0 plane
            double di1 = 0.2; //Control the CHART position SIZE

            vp[0] = ((X0) + ai1 * vp_New[0]) * m_drawingArea.Width;
            vp[1] = ((Yo) - di1 * vp_New[1]) * m_drawingArea.Height;

            return vp;
        }


        //
        /// <summary>
        /// Method returns a unit vector in the viewplane parralel to the x axis.  Used to calculate the position
        /// of parts on the chart window
        /// </summary>
        /// <param name="theta">Azimuth Angle</param>
        /// <param name="omega">Elevation Angle</param>
        /// <returns>32 Unit Vector parralel to the screen x axis</returns>
        public Vector ViewplaneXAxis(double theta,double omega)
        {
            // Builds the same basis as ViewplaneCoordinates and returns the screen-right vector v3
            // × v. The result depends only on the two angles, not on the limits or the drawing
            // area.
            Vector uz = new Vector(3);
            uz[2] = 1;

            Vector v = new Vector(3); // x"
            Vector v3 = new Vector(3); // x'
            Vector v4 = new Vector(3); // y'

            v[0] = Math.Cos(omega) * Math.Sin(theta);
            v[1] = Math.Cos(omega) * Math.Cos(theta);
            v[2] = Math.Sin(omega);

     
            if (uz.Dot(v) >= 1.0 - Matrix.ZeroTolerance)
            {
                v3[0] = -Math.Sin(theta);
                v3[1] = -Math.Cos(theta);
                v3[2] = 0.0;
                v4[0] = -Math.Cos(theta);
                v4[1] = Math.Sin(theta);
                v4[2] = 0.0;
            }
            else
            {
                v3 = uz - uz.Dot(v) * v;
                v3 = v3.UnitVector;
                v4[0] = (v3[1] * v[2] - v[1] * v3[2]);
                v4[1] = (v3[2] * v[0] - v[2] * v3[0]);
                v4[2] = (v3[0] * v[1] - v[0] * v3[1]);
            }

            Vector xaxis = new Vector(v4);
            Vector yaxis = new Vector(v3);
            return xaxis;


        }
        //
        /// <summary>
        /// Method returns a unit vector in the viewplane parralel to the y axis.  Used to calculate the position
        /// of parts on the chart window
        /// </summary>
        /// <param name="theta">Azimuth Angle</param>
        /// <param name="omega">Elevation Angle</param>
        /// <returns>Unit Vector parralel to the screen y axis</returns>
        public Vector ViewplaneYAxis(double theta, double omega)
        {
            // Returns the screen-up vector from the same construction; for θ = 0 and ω = 0 that is
            // (0, 0, 1).
            Vector uz = new Vector(3);
            uz[2] = 1;

            Vector v = new Vector(3); // x"
            Vector v3 = new Vector(3); // x'
            Vector v4 = new Vector(3); // y'

            v[0] = Math.Cos(omega) * Math.Sin(theta);
            v[1] = Math.Cos(omega) * Math.Cos(theta);
            v[2] = Math.Sin(omega);


            if (uz.Dot(v) >= 1.0 - Matrix.ZeroTolerance)
            {
                v3[0] = -Math.Sin(theta);
                v3[1] = -Math.Cos(theta);
                v3[2] = 0.0;
                v4[0] = -Math.Cos(theta);
                v4[1] = Math.Sin(theta);
                v4[2] = 0.0;
            }
            else
            {
                v3 = uz - uz.Dot(v) * v;
                v3 = v3.UnitVector;
                v4[0] = (v3[1] * v[2] - v[1] * v3[2]);
                v4[1] = (v3[2] * v[0] - v[2] * v3[0]);
                v4[2] = (v3[0] * v[1] - v[0] * v3[1]);
            }


            Vector xaxis = new Vector(v4);
            Vector yaxis = new Vector(v3);
            return yaxis;
        }
        #endregion
        #endregion
        #region Accesors and Mutators

        #region Mutable Public attributes
        /// <summary>
        /// Radians. Setting it neither repaints nor sets m_elevationChanged, so callers must do
        /// both.
        /// </summary>
        public double Elevation
        {
            get { return m_elevation; }
            set { m_elevation = value; }
        }
        /// <summary>
        /// Radians. The axis methods convert it to degrees and expect -180..180. Setting it neither
        /// repaints nor sets m_azimuthChanged.
        /// </summary>
        public double Azimuth
        {
            get { return m_azimuth; }
            set { m_azimuth = value; }
        }
        /// <summary>
        /// Read by the axis methods on the next paint; setting it does not repaint.
        /// </summary>
        public bool drawGrid
        {
            get { return m_drawGrid; }
            set { m_drawGrid = value; }
        }


 
        /// <summary>
        /// False makes Update_axes2 draw only the small corner icon, with no ticks, labels or grid.
        /// </summary>
        public bool drawAxes
        {
            get { return m_drawAxes; }
            set { m_drawAxes = value; }
        }
        /// <summary>
        /// Number of intervals per axis; must be positive because every tick step divides by it.
        /// </summary>
        public int numberOfTicks
        {
            get { return m_numberOfTicks; }
            set { m_numberOfTicks = value; }
        }
        #endregion

        #region Mutable Private attributes
        public void AddXAxisLimits(double XMin,double XMax)
        {
            // Fixes the x limits and marks the axis as provided, so Calculate_limits stops
            // scanning x; nothing in this class sets it back to automatic. XMin < XMax is not
            // checked, and equal values give a zero divisor in the projection.
            m_xlims[0] = XMin;
            m_xlims[1] = XMax;
            m_limitsProvided[0] = true;
        }
        public void AddYAxisLimits(double YMin, double YMax)
        {
            // Fixes the y limits the same way as the x ones; they take effect at the next paint.
            m_ylims[0] = YMin;
            m_ylims[1] = YMax;
            m_limitsProvided[1] = true;
        }
        public void AddZAxisLimits(double ZMin, double ZMax)
        {
            // Fixes the z limits the same way; they also set the height range of the z ticks and
            // labels.
            m_zlims[0] = ZMin;
            m_zlims[1] = ZMax;
            m_limitsProvided[2] = true;
        }
        #endregion

        #region Public Mutators

        /// <summary>
        /// Method to set the background Colour of the plot area.
        /// </summary>
        /// <param name="backgroundColour">Color object containing the colour of the background.</param>
        public void SetBackgroundColour(Color backgroundColour)
        {
            // Used to fill the drawing area on the next paint; the setter does not repaint.
            m_backgroundColour = backgroundColour;
        }
        private void Chart3D1_MouseDown(object sender, MouseEventArgs e)
        {
            // Invalidate followed by Update paints synchronously, so the plotting pass sees the
            // flag and the click position before this handler returns. If m_plot is false, the
            // flag stays set until a later paint that does plot.
            m_mouseEvent = true;
            m_mouseCoordinates[0] = e.X; 
            m_mouseCoordinates[1] = e.Y;
            Invalidate();
            Update();
        }


        #endregion

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose; the base class then frees
            // the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer settings: a 200×185 default size and DoubleBuffered switched on, which adds
        /// WinForms buffering on top of OnPaint's own bitmap.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "Chart3D";
            this.Size = new System.Drawing.Size(200, 185);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
