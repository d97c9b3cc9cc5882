namespace QC_Report
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        public frmMain()
        {
            InitializeComponent();
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            if (GetPort() != "")
            {
                try
                {
                    spCom.Open();
                    LBox1.Items.Add("Comport Connected!");
                    spCom.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(port_DataReceived);
                }
                catch (System.UnauthorizedAccessException)
                {
                    LBox1.Items.Add("Comport Error!");
                }
            }
            else
            {
                LBox1.Items.Add("Comport Error!");
            }
           

        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.btnExit = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.spCom = new System.IO.Ports.SerialPort(this.components);
            this.LBox1 = new System.Windows.Forms.ListBox();
            this.DGBG = new System.Windows.Forms.DataGridView();
            this.btnExcel = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reading = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DGBG)).BeginInit();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(351, 49);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(105, 30);
            this.btnExit.TabIndex = 37;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click_1);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "EvenCare-G2s.jpg");
            this.imageList1.Images.SetKeyName(1, "Even-G3-1s.jpg");
            // 
            // spCom
            // 
            this.spCom.ReadBufferSize = 14400;
            // 
            // LBox1
            // 
            this.LBox1.FormattingEnabled = true;
            this.LBox1.ItemHeight = 12;
            this.LBox1.Location = new System.Drawing.Point(10, 12);
            this.LBox1.Name = "LBox1";
            this.LBox1.Size = new System.Drawing.Size(335, 64);
            this.LBox1.TabIndex = 39;
            // 
            // DGBG
            // 
            this.DGBG.AllowUserToAddRows = false;
            this.DGBG.AllowUserToDeleteRows = false;
            this.DGBG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGBG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Date,
            this.Time,
            this.Reading,
            this.Unit});
            this.DGBG.Location = new System.Drawing.Point(10, 95);
            this.DGBG.Name = "DGBG";
            this.DGBG.RowTemplate.Height = 24;
            this.DGBG.Size = new System.Drawing.Size(458, 270);
            this.DGBG.TabIndex = 40;
            // 
            // btnExcel
            // 
            this.btnExcel.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnExcel.Location = new System.Drawing.Point(351, 9);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(105, 30);
            this.btnExcel.TabIndex = 41;
            this.btnExcel.Text = "Output Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // Date
            // 
            this.Date.DataPropertyName = "rdate";
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            // 
            // Time
            // 
            this.Time.DataPropertyName = "rtime";
            this.Time.HeaderText = "Time";
            this.Time.Name = "Time";
            // 
            // Reading
            // 
            this.Reading.DataPropertyName = "bgvalue";
            this.Reading.HeaderText = "Reading";
            this.Reading.Name = "Reading";
            // 
            // Unit
            // 
            this.Unit.HeaderText = "Unite";
            this.Unit.Name = "Unit";
            this.Unit.Width = 80;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 396);
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.DGBG);
            this.Controls.Add(this.LBox1);
            this.Controls.Add(this.btnExit);
            this.Name = "frmMain";
            this.Text = "The EDGE Reporting Software V0.5";
            ((System.ComponentModel.ISupportInitialize)(this.DGBG)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ImageList imageList1;
        private System.IO.Ports.SerialPort spCom;
        private System.Windows.Forms.ListBox LBox1;
        private System.Windows.Forms.DataGridView DGBG;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reading;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;

    }
}
