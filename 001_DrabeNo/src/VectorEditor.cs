/*
 * Shows a real or complex vector as a one-column grid beside a line chart of its values, and lets
 * the user edit, reformat or discard the values. Each data constructor copies the input into a
 * working array and a second array kept for Cancel, fills the grid with rounded text and plots the
 * full values. Cell edits are parsed back into the working array and replotted, Redraw rewrites
 * every cell at the decimal places typed in the text box, and Cancel copies the kept values back.
 * The formatChange flag is raised whenever the form's own code writes to the grid, so the edit
 * handler ignores those writes. complexData decides which pair of arrays every method reads, and
 * callers get the results through Database_value or Complex_database_value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;


namespace DrabeNo
{
    public class VectorEditor : Form
    {
        // *************************************************************************
        // This class has two constructors:
        //
        // (a) for opening a Vector object; and
        //
        // (b) for opening a ComplexVector object.
        //
        // The Vector object constructor opens a grid that contains a single column of	
        // doubles, while the ComplexVector object grid contains complex numbers.
        //
        // *************************************************************************

        private double[] DB, dataClone;
        /// <summary>
        /// complexDB is the array that edits change and complexDataClone keeps the values as they
        /// were at opening, for Cancel to copy back, in the same way as DB and dataClone for real
        /// data.
        /// </summary>
        private Complex[] complexDB,complexDataClone;
        /// <summary>
        /// Form width and height at the last resize, used as the base for the next resize's scale
        /// ratios.
        /// </summary>
        private int CW, CH;
        /// <summary>
        /// complexData stays false for real data, and formatChange is true until a data constructor
        /// finishes and again during Redraw.
        /// </summary>
        private bool complexData, formatChange = true;

        //*************************************************************************
        // Default constructor
        //*************************************************************************
        public VectorEditor()
        {
            // Only the designer layout is built here: no data arrays are created and neither
            // CellValueChanged nor the radio-button events are wired.
            InitializeComponent();
        }

        //*************************************************************************
        // Constructor for opening a Vector object
        //*************************************************************************
        public VectorEditor(Vector data)
        {
            InitializeComponent();
            // The edit handler is wired here rather than in InitializeComponent, so it only exists
            // on forms opened with data.
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);

            this.Resize += new EventHandler(VectorEditor_Resize);
            // The starting size is recorded before any Resize event, so the first resize has a
            // base to compare against.
            CW = this.Width;
            CH = this.Height;

            // Keeps the cell writes below from being parsed back as user edits by
            // dataGridView1_CellValueChanged.
            formatChange = true;

            complexSelectionPanel.Visible = false;

            // Each value is copied into two separate arrays, so edits to DB leave dataClone
            // holding the opening values.
            DB = new double[data.Dim];
            dataClone = new double[data.Dim];
            for (int row = 0; row < data.Dim; row++)
            {
                DB[row] = data[row];
                dataClone[row] = data[row];
            }

            dataGridView1.RowCount = DB.Length;
            dataGridView1.ColumnCount = 1;

            dataGridView1.TopLeftHeaderCell.Value = "Row";
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            for (int j = 0; j < 1; j++)
            {
                dataGridView1.Columns[j].Name = "Vector";
            }

            for (int i = 0; i < DB.Length; i++)
            {
                dataGridView1.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }

            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            for (int i = 0; i < DB.Length; i++)
            {
                // Cells show the rounded value while DB keeps the full one. With 9 places,
                // 0.1234567891234 is displayed as 0.123456789.
                dataGridView1.Rows[i].Cells[0].Value = Truncate_decimal_places(DB[i]);
            }

            dataGridView1.Visible = true;
            dataGridView1.AllowUserToAddRows = false;


            // The chart is drawn from DB, so it shows the unrounded values.
            Plot_rows();

            dataGridView1.PerformLayout();
            // From here on, each cell change is treated as a user edit and parsed.
            formatChange = false;
        }

        //*************************************************************************
        // Constructor for opening a ComplexVector object
        //*************************************************************************
        public VectorEditor(ComplexVector Data)
        {
            InitializeComponent();
            dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(dataGridView1_CellValueChanged);
            // The radio buttons only matter for complex data, so their handlers are wired only in
            // this constructor. Each one replots.
            complexSelectImaginary.CheckedChanged += new EventHandler(complexSelectImaginary_CheckedChanged);
            complexSelectReal.CheckedChanged += new EventHandler(complexSelectReal_CheckedChanged);
            complexSelectMagnitude.CheckedChanged += new EventHandler(complexSelectMagnitude_CheckedChanged);

            this.Resize += new EventHandler(VectorEditor_Resize);
            CW = this.Width;
            CH = this.Height;

            formatChange = true;

            complexSelectionPanel.Visible = true;

            complexDB = new Complex[Data.Dim];
            complexDataClone = new Complex[Data.Dim];

            for (int i = 0; i < complexDB.Length; i++)
            {
                // Each array gets its own new Complex, so the in-place Assign in the edit handler
                // leaves the clone that Cancel restores unchanged.
                complexDB[i] = new Complex(Data[i]);
                complexDataClone[i] = new Complex(Data[i]);
            }

            dataGridView1.RowCount = complexDB.Length;
            dataGridView1.ColumnCount = 1;

            dataGridView1.TopLeftHeaderCell.Value = "Row";
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            for (int j = 0; j < 1; j++)
            {
                dataGridView1.Columns[j].Name = "Vector";
            }

            for (int i = 0; i < complexDB.Length; i++)
            {
                dataGridView1.Rows[i].HeaderCell.Value = (i + 1).ToString();
            }

            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            for (int i = 0; i < complexDB.Length; i++)
            {
                 dataGridView1.Rows[i].Cells[0].Value =  Construct_complex_number_to_display(complexDB[i]);
            }

            dataGridView1.Visible = true;
            dataGridView1.AllowUserToAddRows = false;

            // Must be set before Plot_rows, which otherwise reads the real-valued DB array that
            // this constructor never creates.
            complexData = true;

            Plot_rows();

            dataGridView1.PerformLayout();
            formatChange = false;
        }

        //*************************************************************************
        // Event handlers for the radio buttons to select complex
        // data to plot.
        //*************************************************************************

        // Event handler to replot the curve when Imaginary is selected for complex data.
        private void complexSelectImaginary_CheckedChanged(object sender, EventArgs e)
        {
            Plot_rows();
        }

        // Event handler to replot the curve when Real is selected for complex data.
        private void complexSelectReal_CheckedChanged(object sender, EventArgs e)
        {
            Plot_rows();
        }

        // Event handler to replot the curve when Magnitude is selected for complex data.
        private void complexSelectMagnitude_CheckedChanged(object sender, EventArgs e)
        {
            Plot_rows();
        }

        //*************************************************************************
        // Event handler to resize controls.
        //*************************************************************************
        private void VectorEditor_Resize(object sender, EventArgs e)
        {
            // A minimized window is left as it is, so that its layout comes back on restore.
            if (WindowState == FormWindowState.Minimized) return;

            // The ratio is the relative change since the last resize. Growing from 700 to 840 wide
            // gives 0.2, so a 100-pixel-wide control gains 20 pixels and one at Left 50 moves to
            // 60. The int casts drop fractions, so rounding adds up over many resizes.
            double widthRatio = (double)(this.Width - CW) / (double)CW;
            double heightRatio = (double)(this.Height - CH) / (double)CH;

            // Only the form's direct children are scaled here. The chart sits inside
            // splitContainer1's second panel, so it is scaled separately below.
            foreach (Control con in this.Controls)
            {
                con.Width += (int)(con.Width * widthRatio);
                con.Height += (int)(con.Height * heightRatio);
                con.Left += (int)(con.Left * widthRatio);
                con.Top += (int)(con.Top * heightRatio);
            }

            //Scale the chart
            chart1.Width += (int)(chart1.Width * widthRatio);
            chart1.Height += (int)(chart1.Height * heightRatio);
            chart1.Left += (int)(chart1.Left * widthRatio);
            chart1.Top += (int)(chart1.Top * heightRatio);

            // Replace the last dimensions.
            CW = this.Width;
            CH = this.Height;

            // Always show the scroll bars
            dataGridView1.ScrollBars = ScrollBars.Both;
            // PerformLayout makes the grid lay itself out again at its new size.
            dataGridView1.PerformLayout();
        }

        //*************************************************************************
        // Function to plot the data
        //*************************************************************************	
        private void Plot_rows()
        {
            // Removes the designer's Series1 and legend as well as any earlier plot, so the chart
            // holds only the series built here.
            chart1.Series.Clear();
            chart1.Legends.Clear();
            chart1.ResetAutoValues();

            // Nx is 1 in both cases, so exactly one series is built, with Ny points.
            int Ny, Nx;
            if (complexData)
            {
                Ny = complexDB.Length;
                Nx = 1;
            }
            else
            {
                Ny = DB.Length;
                Nx = 1;
            }

            for (int i = 0; i < Nx; i++)
            {
                System.Windows.Forms.DataVisualization.Charting.Series columnToPlot
                    = new System.Windows.Forms.DataVisualization.Charting.Series();

                // Add the points

                for (int j = 0; j < Ny; j++)
                {
                    // Each point gets only a Y value, so the points are drawn in row order. For
                    // complex data the radio buttons choose which part is plotted.
                    if (complexData)
                        columnToPlot.Points.Add(Get_complex_element_to_plot(complexDB[j]));
                    else
                        columnToPlot.Points.Add(DB[j]);
                }

                columnToPlot.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                columnToPlot.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;

                chart1.Series.Add(columnToPlot);
            }
        }

        // *************************************************************************
        // Function to return the complex data to be plotted.
        // *************************************************************************
        private double Get_complex_element_to_plot (Complex c)
        {
            // Magnitude is the fallback when neither Real nor Imaginary is checked, and the
            // designer checks Magnitude at start.
            if (complexSelectReal.Checked == true)
                return (c.Real);
            else if (complexSelectImaginary.Checked == true)
                return (c.Imaginary);
            else
                return (c.Magnitude);
        }

        //*************************************************************************
        // Function to catch the user making a change to the data
        //
        // *************************************************************************
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The previous value is kept so it can be put back if parsing the new text throws.
            double oldValue = 0;
            Complex complexOldValue = new Complex(0.0, 0.0);

            // Writes made by the constructors or Redraw arrive here with formatChange set and are
            // ignored.
            if (!formatChange)
            {
                int Ny;
                if (complexData)
                {
                    Ny = complexDB.Length;
                }
                else
                {
                    Ny = DB.Length;
                }

                // Header-cell changes come with RowIndex -1 and are skipped, as is any row outside
                // the array.
                if (e.RowIndex >= 0 && e.RowIndex < Ny)
                {
                    try
                    {
                        if(complexData)
                        { 
                            // complexOldValue is a separate object, so Assign copies the values
                            // in, and complexDB's entry is then changed in place by the second
                            // Assign.
                            complexOldValue.Assign(complexDB[e.RowIndex]);
                            complexDB[e.RowIndex].Assign(convert_complex_datagridview_element_to_database(e.RowIndex));
                        }
                        else
                        { 
                            oldValue = DB[e.RowIndex];
                            // Real cells are parsed with the current culture, while complex parts
                            // are parsed with the invariant culture in
                            // convert_complex_datagridview_element_to_database.
                            DB[e.RowIndex] = Convert.ToDouble(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        }
                        chart1.Series.Clear();
                        Plot_rows();
                    }
                    catch (Exception ex)
                    {
                        if(complexData)
                        {
                            // On any exception the array entry and the cell text are both put back
                            // to the previous value, and the error text is shown.
                            complexDB[e.RowIndex] = complexOldValue;
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Construct_complex_number_to_display(complexOldValue);
                        }
                        else
                        {
                            DB[e.RowIndex] = oldValue;
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = oldValue;
                        }

                        MessageBox.Show(ex.Message);
                    }                  
                 }
            }
        }

        // Convert a complex number from the data grid view element to the complex number in the database
        private Complex convert_complex_datagridview_element_to_database(int row)
        {
            // Text such as "(1.5,-2)" loses its brackets to give "1.5,-2", which is split at the
            // comma into 1.5 and -2. Text without a comma throws when sDouble[1] is read, and
            // parts after a second comma are ignored. The throw is caught in the edit handler.
            string strDataGridViewElement = dataGridView1.Rows[row].Cells[0].Value.ToString();
            char[] delim = {'(',')'};
            string[] sDouble = strDataGridViewElement.Trim(delim).Split(',');
            double real = Convert.ToDouble(sDouble[0], CultureInfo.InvariantCulture);
            double imag = Convert.ToDouble(sDouble[1], CultureInfo.InvariantCulture);
            Complex cDatabase = new Complex(real, imag);
            return (cDatabase);
        }

        // *************************************************************************
        // Construct a complex number for display in the data grid view
        // *************************************************************************
        private string Construct_complex_number_to_display(Complex c)
        {
            // Both parts are rounded, so the cell text is the rounded value while complexDB keeps
            // the full one until that cell is edited. The parts are written with a point, as the
            // comma separates them.
            return("(" + Truncate_decimal_places(c.Real).ToString(CultureInfo.InvariantCulture) + "," + Truncate_decimal_places(c.Imaginary).ToString(CultureInfo.InvariantCulture) + ")"); 
        }

        //*************************************************************************
        // Function to truncate a double to the specified decimal places
        //*************************************************************************
        private double Truncate_decimal_places(double d)
        {
            // The text box is read on every call. Text that is not an integer throws a
            // FormatException, which the edit handler and Redraw catch.
            int dp = Convert.ToInt32(txtDecimalPlaces.Text.ToString());
            // The "N" format rounds rather than truncates and adds group separators. With 2
            // places, 1234.5678 becomes "1,234.57" and parses back as 1234.57. The en-US format
            // fixes the separators for both the text and the parse back.
            NumberFormatInfo provider = new CultureInfo("en-US", false).NumberFormat;
            // A new CultureInfo is created with user overrides turned off, so its NumberFormat can
            // be changed without touching any shared culture object. NumberDecimalDigits only
            // accepts 0 to 99 and throws otherwise.
            provider.NumberDecimalDigits = dp;
            // The value is written out with rounding and separators, then parsed back with the
            // same format. This returns a double that is rounded to dp places.
            return (Convert.ToDouble(d.ToString("N", provider), provider));
        }

        //*************************************************************************
        // Function to return a vector value for real data
        //*************************************************************************
        public double Database_value(int row) { return (DB[row]); }

        //*************************************************************************
        // Function to return a vector value for complex data
        //*************************************************************************
        public Complex Complex_database_value(int row) { return (complexDB[row]);  }

        //*************************************************************************
        // Event handler for Update
        //*************************************************************************
        private void btnUpdate_Click_1(object sender, EventArgs e)
        {
            // Update closes the form and leaves the edited values in place for Database_value or
            // Complex_database_value to read.
            this.Close();
        }

        //*************************************************************************
        // Event handler for Cancel
        //*************************************************************************
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            // Cancel copies the opening values back into the working array before closing, so
            // later reads return the data as it was passed in.
            if (complexData)
            {
                for (int i = 0; i < complexDB.Length; i++)
                {
                    complexDB[i] = complexDataClone[i];
                }
            }
            else
            {
                for (int i = 0; i < DB.Length; i++)
                {
                    DB[i] = dataClone[i];
                }
            }
            this.Close();
        }

        //*************************************************************************
        // Event handler for Redraw
        //*************************************************************************
        private void btnRedraw_Click_1(object sender, EventArgs e)
        {
            int Ny;
            int Nx;

            // Raised so the rewritten cells are not parsed back as edits.
            formatChange = true;

            if (complexData)
            {
                Ny = complexDB.Length;
                Nx = 1;
            }
            else
            {
                Ny = DB.Length;
                Nx = 1;
            }

            // Decimal places that are not a whole number from 0 to 99 are reported, and the
            // flag is cleared whatever happens, so later cell edits are still taken.
            try
            {
                for (int i = 0; i < Ny; i++)
                {
                    for (int j = 0; j < Nx; j++)
                    {
                        if (complexData)
                        {
                            // Only the displayed text is rounded again at the new precision.
                            // complexDB keeps its full values.
                            dataGridView1.Rows[i].Cells[j].Value = Construct_complex_number_to_display(complexDB[i]);
                        }
                        else
                        {
                            // If the decimal-places text is bad, this throws on the first row, so
                            // the grid is left as it was.
                            dataGridView1.Rows[i].Cells[j].Value = Truncate_decimal_places(DB[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Lowered after the try and catch, so an error message cannot leave edits switched
            // off.
            formatChange = false;
            
            chart1.Series.Clear();
            // The chart is redrawn from the arrays and not from the cell text, so the plotted
            // values do not depend on the decimal places.
            Plot_rows();
        }

        // *************************************************************************
        // Functions as generated by the IDE.
        // *************************************************************************
        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing, and never during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Button btnUpdate;
        private Button btnRedraw;
        private Button btnCancel;
        private TextBox txtDecimalPlaces;
        private Label lbl_decimal_places;

        /// <summary>
        /// Builds the split container holding the grid and the chart, the three buttons, the
        /// decimal-places box (default "9") and the radio-button panel. Magnitude starts checked
        /// and the panel starts hidden until the complex constructor shows it. Only the button
        /// clicks are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnRedraw = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtDecimalPlaces = new System.Windows.Forms.TextBox();
            this.lbl_decimal_places = new System.Windows.Forms.Label();
            this.complexSelectionPanel = new System.Windows.Forms.Panel();
            this.complexSelectReal = new System.Windows.Forms.RadioButton();
            this.complexSelectImaginary = new System.Windows.Forms.RadioButton();
            this.complexSelectMagnitude = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.complexSelectionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(-2, 80);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            this.splitContainer1.Size = new System.Drawing.Size(729, 445);
            this.splitContainer1.SplitterDistance = 239;
            this.splitContainer1.TabIndex = 0;
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(3, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(483, 445);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(236, 442);
            this.dataGridView1.TabIndex = 0;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(642, 51);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click_1);
            // 
            // btnRedraw
            // 
            this.btnRedraw.Location = new System.Drawing.Point(550, 51);
            this.btnRedraw.Name = "btnRedraw";
            this.btnRedraw.Size = new System.Drawing.Size(75, 23);
            this.btnRedraw.TabIndex = 2;
            this.btnRedraw.Text = "Redraw";
            this.btnRedraw.UseVisualStyleBackColor = true;
            this.btnRedraw.Click += new System.EventHandler(this.btnRedraw_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(642, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // txtDecimalPlaces
            // 
            this.txtDecimalPlaces.Location = new System.Drawing.Point(553, 11);
            this.txtDecimalPlaces.Name = "txtDecimalPlaces";
            this.txtDecimalPlaces.Size = new System.Drawing.Size(43, 20);
            this.txtDecimalPlaces.TabIndex = 4;
            this.txtDecimalPlaces.Text = "9";
            // 
            // lbl_decimal_places
            // 
            this.lbl_decimal_places.AutoSize = true;
            this.lbl_decimal_places.Location = new System.Drawing.Point(463, 12);
            this.lbl_decimal_places.Name = "lbl_decimal_places";
            this.lbl_decimal_places.Size = new System.Drawing.Size(82, 13);
            this.lbl_decimal_places.TabIndex = 5;
            this.lbl_decimal_places.Text = "Decimal places:";
            // 
            // complexSelectionPanel
            // 
            this.complexSelectionPanel.Controls.Add(this.complexSelectMagnitude);
            this.complexSelectionPanel.Controls.Add(this.complexSelectImaginary);
            this.complexSelectionPanel.Controls.Add(this.complexSelectReal);
            this.complexSelectionPanel.Location = new System.Drawing.Point(-2, 1);
            this.complexSelectionPanel.Name = "complexSelectionPanel";
            this.complexSelectionPanel.Size = new System.Drawing.Size(190, 76);
            this.complexSelectionPanel.TabIndex = 6;
            this.complexSelectionPanel.Visible = false;
            // 
            // complexSelectReal
            // 
            this.complexSelectReal.AutoSize = true;
            this.complexSelectReal.Location = new System.Drawing.Point(3, 7);
            this.complexSelectReal.Name = "complexSelectReal";
            this.complexSelectReal.Size = new System.Drawing.Size(47, 17);
            this.complexSelectReal.TabIndex = 0;
            this.complexSelectReal.TabStop = true;
            this.complexSelectReal.Text = "Real";
            this.complexSelectReal.UseVisualStyleBackColor = true;
            // 
            // complexSelectImaginary
            // 
            this.complexSelectImaginary.AutoSize = true;
            this.complexSelectImaginary.Location = new System.Drawing.Point(4, 31);
            this.complexSelectImaginary.Name = "complexSelectImaginary";
            this.complexSelectImaginary.Size = new System.Drawing.Size(70, 17);
            this.complexSelectImaginary.TabIndex = 1;
            this.complexSelectImaginary.TabStop = true;
            this.complexSelectImaginary.Text = "Imaginary";
            this.complexSelectImaginary.UseVisualStyleBackColor = true;
            // 
            // complexSelectMagnitude
            // 
            this.complexSelectMagnitude.AutoSize = true;
            this.complexSelectMagnitude.Checked = true;
            this.complexSelectMagnitude.Location = new System.Drawing.Point(4, 55);
            this.complexSelectMagnitude.Name = "complexSelectMagnitude";
            this.complexSelectMagnitude.Size = new System.Drawing.Size(75, 17);
            this.complexSelectMagnitude.TabIndex = 2;
            this.complexSelectMagnitude.TabStop = true;
            this.complexSelectMagnitude.Text = "Magnitude";
            this.complexSelectMagnitude.UseVisualStyleBackColor = true;
            // 
            // VectorEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 527);
            this.Controls.Add(this.complexSelectionPanel);
            this.Controls.Add(this.lbl_decimal_places);
            this.Controls.Add(this.txtDecimalPlaces);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRedraw);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.splitContainer1);
            this.Name = "VectorEditor";
            this.Text = "VectorEditor";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.complexSelectionPanel.ResumeLayout(false);
            this.complexSelectionPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The three radio buttons share complexSelectionPanel, so checking one unchecks the others
        /// and Get_complex_element_to_plot sees one choice at a time.
        /// </summary>
        private Panel complexSelectionPanel;
        private RadioButton complexSelectMagnitude;
        private RadioButton complexSelectImaginary;
        private RadioButton complexSelectReal;
    }
}
