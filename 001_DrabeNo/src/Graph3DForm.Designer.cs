namespace DrabeNo
{
    partial class Graph3DForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel AzimuthPanel;
        private System.Windows.Forms.TextBox txtAzimuth;
        private System.Windows.Forms.HScrollBar AzimuthScrollBar;
        private System.Windows.Forms.Panel ElevationPanel;
        private System.Windows.Forms.TextBox txtElevation;
        private System.Windows.Forms.HScrollBar ElevationScrollBar;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.Label lblAzimuthMinimum;
        private System.Windows.Forms.Label lblAzimuthMaximum;
        private System.Windows.Forms.Label lblElevationMinimum;
        private System.Windows.Forms.Label lblElevationMaximum;
        private System.Windows.Forms.Label lblAzimuth;
        private System.Windows.Forms.Label lblElevation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AzimuthPanel = new System.Windows.Forms.Panel();
            this.lblAzimuth = new System.Windows.Forms.Label();
            this.lblAzimuthMinimum = new System.Windows.Forms.Label();
            this.lblAzimuthMaximum = new System.Windows.Forms.Label();
            this.txtAzimuth = new System.Windows.Forms.TextBox();
            this.AzimuthScrollBar = new System.Windows.Forms.HScrollBar();
            this.ElevationPanel = new System.Windows.Forms.Panel();
            this.lblElevation = new System.Windows.Forms.Label();
            this.lblElevationMinimum = new System.Windows.Forms.Label();
            this.lblElevationMaximum = new System.Windows.Forms.Label();
            this.txtElevation = new System.Windows.Forms.TextBox();
            this.ElevationScrollBar = new System.Windows.Forms.HScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.AzimuthPanel.SuspendLayout();
            this.ElevationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.AzimuthPanel);
            this.splitContainer1.Panel2.Controls.Add(this.ElevationPanel);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(781, 1068);
            this.splitContainer1.SplitterDistance = 826;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(781, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(51, 24);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(68, 24);
            this.saveAsToolStripMenuItem.Text = "SaveAs";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // AzimuthPanel
            // 
            this.AzimuthPanel.Controls.Add(this.lblAzimuth);
            this.AzimuthPanel.Controls.Add(this.lblAzimuthMinimum);
            this.AzimuthPanel.Controls.Add(this.lblAzimuthMaximum);
            this.AzimuthPanel.Controls.Add(this.txtAzimuth);
            this.AzimuthPanel.Controls.Add(this.AzimuthScrollBar);
            this.AzimuthPanel.Location = new System.Drawing.Point(6, 146);
            this.AzimuthPanel.Margin = new System.Windows.Forms.Padding(4);
            this.AzimuthPanel.Name = "AzimuthPanel";
            this.AzimuthPanel.Size = new System.Drawing.Size(775, 98);
            this.AzimuthPanel.TabIndex = 1;
            // 
            // lblAzimuth
            // 
            this.lblAzimuth.AutoSize = true;
            this.lblAzimuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAzimuth.Location = new System.Drawing.Point(313, 7);
            this.lblAzimuth.Name = "lblAzimuth";
            this.lblAzimuth.Size = new System.Drawing.Size(65, 17);
            this.lblAzimuth.TabIndex = 3;
            this.lblAzimuth.Text = "Azimuth";
            // 
            // lblAzimuthMinimum
            // 
            this.lblAzimuthMinimum.AutoSize = true;
            this.lblAzimuthMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAzimuthMinimum.Location = new System.Drawing.Point(1, 38);
            this.lblAzimuthMinimum.Name = "lblAzimuthMinimum";
            this.lblAzimuthMinimum.Size = new System.Drawing.Size(41, 17);
            this.lblAzimuthMinimum.TabIndex = 1;
            this.lblAzimuthMinimum.Text = "-180";
            // 
            // lblAzimuthMaximum
            // 
            this.lblAzimuthMaximum.AutoSize = true;
            this.lblAzimuthMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAzimuthMaximum.Location = new System.Drawing.Point(593, 43);
            this.lblAzimuthMaximum.Name = "lblAzimuthMaximum";
            this.lblAzimuthMaximum.Size = new System.Drawing.Size(35, 17);
            this.lblAzimuthMaximum.TabIndex = 2;
            this.lblAzimuthMaximum.Text = "180";
            // 
            // txtAzimuth
            // 
            this.txtAzimuth.Location = new System.Drawing.Point(646, 38);
            this.txtAzimuth.Margin = new System.Windows.Forms.Padding(4);
            this.txtAzimuth.Name = "txtAzimuth";
            this.txtAzimuth.Size = new System.Drawing.Size(97, 22);
            this.txtAzimuth.TabIndex = 1;
            this.txtAzimuth.Text = "30";
            this.txtAzimuth.TextChanged += new System.EventHandler(this.txtAzimuth_TextChanged);
            // 
            // AzimuthScrollBar
            // 
            this.AzimuthScrollBar.LargeChange = 1;
            this.AzimuthScrollBar.Location = new System.Drawing.Point(45, 24);
            this.AzimuthScrollBar.Maximum = 180;
            this.AzimuthScrollBar.Minimum = -180;
            this.AzimuthScrollBar.Name = "AzimuthScrollBar";
            this.AzimuthScrollBar.Size = new System.Drawing.Size(531, 40);
            this.AzimuthScrollBar.TabIndex = 0;
            this.AzimuthScrollBar.Value = 30;
            this.AzimuthScrollBar.ValueChanged += new System.EventHandler(this.AzimuthScrollBar_ValueChanged);
            // 
            // ElevationPanel
            // 
            this.ElevationPanel.Controls.Add(this.lblElevation);
            this.ElevationPanel.Controls.Add(this.lblElevationMinimum);
            this.ElevationPanel.Controls.Add(this.lblElevationMaximum);
            this.ElevationPanel.Controls.Add(this.txtElevation);
            this.ElevationPanel.Controls.Add(this.ElevationScrollBar);
            this.ElevationPanel.Location = new System.Drawing.Point(1, 42);
            this.ElevationPanel.Margin = new System.Windows.Forms.Padding(4);
            this.ElevationPanel.Name = "ElevationPanel";
            this.ElevationPanel.Size = new System.Drawing.Size(776, 100);
            this.ElevationPanel.TabIndex = 0;
            // 
            // lblElevation
            // 
            this.lblElevation.AutoSize = true;
            this.lblElevation.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElevation.Location = new System.Drawing.Point(313, 5);
            this.lblElevation.Name = "lblElevation";
            this.lblElevation.Size = new System.Drawing.Size(75, 17);
            this.lblElevation.TabIndex = 3;
            this.lblElevation.Text = "Elevation";
            // 
            // lblElevationMinimum
            // 
            this.lblElevationMinimum.AutoSize = true;
            this.lblElevationMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElevationMinimum.Location = new System.Drawing.Point(12, 33);
            this.lblElevationMinimum.Name = "lblElevationMinimum";
            this.lblElevationMinimum.Size = new System.Drawing.Size(17, 17);
            this.lblElevationMinimum.TabIndex = 1;
            this.lblElevationMinimum.Text = "0";
            // 
            // lblElevationMaximum
            // 
            this.lblElevationMaximum.AutoSize = true;
            this.lblElevationMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElevationMaximum.Location = new System.Drawing.Point(593, 36);
            this.lblElevationMaximum.Name = "lblElevationMaximum";
            this.lblElevationMaximum.Size = new System.Drawing.Size(26, 17);
            this.lblElevationMaximum.TabIndex = 2;
            this.lblElevationMaximum.Text = "90";
            // 
            // txtElevation
            // 
            this.txtElevation.Location = new System.Drawing.Point(642, 33);
            this.txtElevation.Margin = new System.Windows.Forms.Padding(4);
            this.txtElevation.Name = "txtElevation";
            this.txtElevation.Size = new System.Drawing.Size(101, 22);
            this.txtElevation.TabIndex = 1;
            this.txtElevation.Text = "30";
            this.txtElevation.TextChanged += new System.EventHandler(this.txtElevation_TextChanged);
            // 
            // ElevationScrollBar
            // 
            this.ElevationScrollBar.LargeChange = 1;
            this.ElevationScrollBar.Location = new System.Drawing.Point(45, 22);
            this.ElevationScrollBar.Maximum = 90;
            this.ElevationScrollBar.Name = "ElevationScrollBar";
            this.ElevationScrollBar.Size = new System.Drawing.Size(531, 40);
            this.ElevationScrollBar.TabIndex = 0;
            this.ElevationScrollBar.Value = 30;
            this.ElevationScrollBar.ValueChanged += new System.EventHandler(this.ElevationScrollBar_ValueChanged);
            // 
            // Graph3DForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 1068);
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Graph3DForm";
            this.Text = "Graph3DForm";
            this.Resize += new System.EventHandler(this.Graph3DForm_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.AzimuthPanel.ResumeLayout(false);
            this.AzimuthPanel.PerformLayout();
            this.ElevationPanel.ResumeLayout(false);
            this.ElevationPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
