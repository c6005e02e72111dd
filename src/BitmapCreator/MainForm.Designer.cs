namespace BitmapCreator {
partial class MainForm : System.Windows.Forms.IMessageFilter {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.updateTimer = new System.Windows.Forms.Timer(this.components);
        this.batchUpdateTimer = new System.Windows.Forms.Timer(this.components);
        this.fileView = new System.Windows.Forms.TreeView();
        this.splitter1 = new System.Windows.Forms.Splitter();
        this.setupDisplay = new System.Windows.Forms.PictureBox();
        this.splitter2 = new System.Windows.Forms.Splitter();
        this.iconAreaPanel = new System.Windows.Forms.Panel();
        this.iconDisplayPanel = new System.Windows.Forms.Panel();
        this.iconDisplay = new System.Windows.Forms.PictureBox();
        this.label6 = new System.Windows.Forms.Label();
        this.splitter3 = new System.Windows.Forms.Splitter();
        this.previewDisplayPanel = new System.Windows.Forms.Panel();
        this.previewDisplay = new System.Windows.Forms.PictureBox();
        this.label7 = new System.Windows.Forms.Label();
        this.splitter4 = new System.Windows.Forms.Splitter();
        this.SetupOptionsGroup = new System.Windows.Forms.GroupBox();
        this.label1 = new System.Windows.Forms.Label();
        this.iconWidthUpDown = new System.Windows.Forms.NumericUpDown();
        this.label2 = new System.Windows.Forms.Label();
        this.iconHeightUpDown = new System.Windows.Forms.NumericUpDown();
        this.label3 = new System.Windows.Forms.Label();
        this.iconSizeUpDown = new System.Windows.Forms.NumericUpDown();
        this.label4 = new System.Windows.Forms.Label();
        this.borderWidthUpDown = new System.Windows.Forms.NumericUpDown();
        this.label5 = new System.Windows.Forms.Label();
        this.backAlphaUpDown = new System.Windows.Forms.NumericUpDown();
        this.chromaKeyButton = new System.Windows.Forms.Button();
        this.addLightButton = new System.Windows.Forms.Button();
        this.removeLightButton = new System.Windows.Forms.Button();
        this.lightColorButton = new System.Windows.Forms.Button();
        this.shadowsBox = new System.Windows.Forms.CheckBox();
        this.zoomButton = new System.Windows.Forms.Button();
        this.autoZoomBox = new System.Windows.Forms.CheckBox();
        this.copyCameraButton = new System.Windows.Forms.Button();
        this.pasteCameraButton = new System.Windows.Forms.Button();
        this.saveIconButton = new System.Windows.Forms.Button();
        this.batchButton = new System.Windows.Forms.Button();
        this.saveLayoutButton = new System.Windows.Forms.Button();
        this.loadLayoutButton = new System.Windows.Forms.Button();
        this.colorPicker = new System.Windows.Forms.ColorDialog();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
        this.SuspendLayout();
        //
        // updateTimer
        //
        this.updateTimer.Interval = 50;
        this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
        //
        // batchUpdateTimer
        //
        this.batchUpdateTimer.Interval = 100;
        this.batchUpdateTimer.Tick += new System.EventHandler(this.batchUpdateTimer_Tick);
        //
        // fileView
        //
        this.fileView.Dock = System.Windows.Forms.DockStyle.Left;
        this.fileView.HideSelection = false;
        this.fileView.Name = "fileView";
        this.fileView.Width = 240;
        this.fileView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.fileView_AfterSelect);
        this.fileView.Enter += new System.EventHandler(this.fileView_Enter);
        //
        // splitter1
        //
        this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
        this.splitter1.Name = "splitter1";
        //
        // setupDisplay
        //
        this.setupDisplay.BackColor = System.Drawing.Color.Black;
        this.setupDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
        this.setupDisplay.Name = "setupDisplay";
        this.setupDisplay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.setupDisplay_MouseDown);
        this.setupDisplay.MouseMove += new System.Windows.Forms.MouseEventHandler(this.setupDisplay_MouseMove);
        this.setupDisplay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.setupDisplay_MouseUp);
        this.setupDisplay.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.setupDisplay_MouseWheel);
        this.setupDisplay.Resize += new System.EventHandler(this.setupDisplay_Resize);
        //
        // splitter2
        //
        this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.splitter2.Name = "splitter2";
        //
        // iconAreaPanel
        //
        this.iconAreaPanel.Controls.Add(this.SetupOptionsGroup);
        this.iconAreaPanel.Controls.Add(this.splitter4);
        this.iconAreaPanel.Controls.Add(this.previewDisplayPanel);
        this.iconAreaPanel.Controls.Add(this.splitter3);
        this.iconAreaPanel.Controls.Add(this.iconDisplayPanel);
        this.iconAreaPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.iconAreaPanel.Height = 260;
        this.iconAreaPanel.Name = "iconAreaPanel";
        //
        // iconDisplayPanel
        //
        this.iconDisplayPanel.AutoScroll = true;
        this.iconDisplayPanel.Controls.Add(this.label6);
        this.iconDisplayPanel.Controls.Add(this.iconDisplay);
        this.iconDisplayPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.iconDisplayPanel.Name = "iconDisplayPanel";
        this.iconDisplayPanel.Width = 256;
        //
        // iconDisplay
        //
        this.iconDisplay.BackColor = System.Drawing.Color.Black;
        this.iconDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.iconDisplay.Name = "iconDisplay";
        //
        // label6
        //
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(4, 4);
        this.label6.Name = "label6";
        this.label6.Text = "Icon";
        //
        // splitter3
        //
        this.splitter3.Dock = System.Windows.Forms.DockStyle.Left;
        this.splitter3.Name = "splitter3";
        //
        // previewDisplayPanel
        //
        this.previewDisplayPanel.AutoScroll = true;
        this.previewDisplayPanel.Controls.Add(this.label7);
        this.previewDisplayPanel.Controls.Add(this.previewDisplay);
        this.previewDisplayPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.previewDisplayPanel.Name = "previewDisplayPanel";
        this.previewDisplayPanel.Width = 256;
        //
        // previewDisplay
        //
        this.previewDisplay.BackColor = System.Drawing.Color.Black;
        this.previewDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.previewDisplay.Name = "previewDisplay";
        //
        // label7
        //
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(4, 4);
        this.label7.Name = "label7";
        this.label7.Text = "Preview (1:1)";
        //
        // splitter4
        //
        this.splitter4.Dock = System.Windows.Forms.DockStyle.Left;
        this.splitter4.Name = "splitter4";
        //
        // SetupOptionsGroup
        //
        this.SetupOptionsGroup.Controls.Add(this.label1);
        this.SetupOptionsGroup.Controls.Add(this.iconWidthUpDown);
        this.SetupOptionsGroup.Controls.Add(this.label2);
        this.SetupOptionsGroup.Controls.Add(this.iconHeightUpDown);
        this.SetupOptionsGroup.Controls.Add(this.label3);
        this.SetupOptionsGroup.Controls.Add(this.iconSizeUpDown);
        this.SetupOptionsGroup.Controls.Add(this.label4);
        this.SetupOptionsGroup.Controls.Add(this.borderWidthUpDown);
        this.SetupOptionsGroup.Controls.Add(this.label5);
        this.SetupOptionsGroup.Controls.Add(this.backAlphaUpDown);
        this.SetupOptionsGroup.Controls.Add(this.chromaKeyButton);
        this.SetupOptionsGroup.Controls.Add(this.addLightButton);
        this.SetupOptionsGroup.Controls.Add(this.removeLightButton);
        this.SetupOptionsGroup.Controls.Add(this.lightColorButton);
        this.SetupOptionsGroup.Controls.Add(this.shadowsBox);
        this.SetupOptionsGroup.Controls.Add(this.zoomButton);
        this.SetupOptionsGroup.Controls.Add(this.autoZoomBox);
        this.SetupOptionsGroup.Controls.Add(this.copyCameraButton);
        this.SetupOptionsGroup.Controls.Add(this.pasteCameraButton);
        this.SetupOptionsGroup.Controls.Add(this.saveIconButton);
        this.SetupOptionsGroup.Controls.Add(this.batchButton);
        this.SetupOptionsGroup.Controls.Add(this.saveLayoutButton);
        this.SetupOptionsGroup.Controls.Add(this.loadLayoutButton);
        this.SetupOptionsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
        this.SetupOptionsGroup.Name = "SetupOptionsGroup";
        this.SetupOptionsGroup.Text = "Options";
        //
        // icon size controls: labels in the first column, up-downs in the second
        //
        this.label1.Location = new System.Drawing.Point(8, 24);
        this.label1.Size = new System.Drawing.Size(80, 20);
        this.label1.Text = "Width";
        this.iconWidthUpDown.Location = new System.Drawing.Point(90, 22);
        this.iconWidthUpDown.Size = new System.Drawing.Size(70, 20);
        this.iconWidthUpDown.Minimum = new decimal(8);
        this.iconWidthUpDown.Maximum = new decimal(256);
        this.iconWidthUpDown.Value = new decimal(64);
        this.iconWidthUpDown.ValueChanged += new System.EventHandler(this.iconWidthUpDown_ValueChanged);
        this.label2.Location = new System.Drawing.Point(8, 52);
        this.label2.Size = new System.Drawing.Size(80, 20);
        this.label2.Text = "Height";
        this.iconHeightUpDown.Location = new System.Drawing.Point(90, 50);
        this.iconHeightUpDown.Size = new System.Drawing.Size(70, 20);
        this.iconHeightUpDown.Minimum = new decimal(8);
        this.iconHeightUpDown.Maximum = new decimal(256);
        this.iconHeightUpDown.Value = new decimal(64);
        this.iconHeightUpDown.ValueChanged += new System.EventHandler(this.iconHeightUpDown_ValueChanged);
        this.label3.Location = new System.Drawing.Point(8, 80);
        this.label3.Size = new System.Drawing.Size(80, 20);
        this.label3.Text = "Size";
        this.iconSizeUpDown.Location = new System.Drawing.Point(90, 78);
        this.iconSizeUpDown.Size = new System.Drawing.Size(70, 20);
        this.iconSizeUpDown.Minimum = new decimal(1);
        this.iconSizeUpDown.Maximum = new decimal(8);
        this.iconSizeUpDown.Value = new decimal(2);
        this.iconSizeUpDown.ValueChanged += new System.EventHandler(this.iconSizeUpDown_ValueChanged);
        this.label4.Location = new System.Drawing.Point(8, 108);
        this.label4.Size = new System.Drawing.Size(80, 20);
        this.label4.Text = "Border";
        this.borderWidthUpDown.Location = new System.Drawing.Point(90, 106);
        this.borderWidthUpDown.Size = new System.Drawing.Size(70, 20);
        this.borderWidthUpDown.Maximum = new decimal(32);
        this.borderWidthUpDown.ValueChanged += new System.EventHandler(this.borderWidthUpDown_ValueChanged);
        this.label5.Location = new System.Drawing.Point(8, 136);
        this.label5.Size = new System.Drawing.Size(80, 20);
        this.label5.Text = "Back alpha";
        this.backAlphaUpDown.Location = new System.Drawing.Point(90, 134);
        this.backAlphaUpDown.Size = new System.Drawing.Size(70, 20);
        this.backAlphaUpDown.Maximum = new decimal(255);
        this.backAlphaUpDown.ValueChanged += new System.EventHandler(this.backAlphaUpDown_ValueChanged);
        this.chromaKeyButton.Location = new System.Drawing.Point(8, 164);
        this.chromaKeyButton.Size = new System.Drawing.Size(152, 24);
        this.chromaKeyButton.Text = "Chroma key...";
        this.chromaKeyButton.Click += new System.EventHandler(this.chromaKeyButton_Click);
        //
        // light and camera controls: third column
        //
        this.addLightButton.Location = new System.Drawing.Point(176, 20);
        this.addLightButton.Size = new System.Drawing.Size(120, 24);
        this.addLightButton.Text = "Add light";
        this.addLightButton.Click += new System.EventHandler(this.addLightButton_Click);
        this.removeLightButton.Location = new System.Drawing.Point(176, 48);
        this.removeLightButton.Size = new System.Drawing.Size(120, 24);
        this.removeLightButton.Text = "Remove light";
        this.removeLightButton.Click += new System.EventHandler(this.removeLightButton_Click);
        this.lightColorButton.Location = new System.Drawing.Point(176, 76);
        this.lightColorButton.Size = new System.Drawing.Size(120, 24);
        this.lightColorButton.Text = "Light color...";
        this.lightColorButton.Click += new System.EventHandler(this.lightColorButton_Click);
        this.shadowsBox.Location = new System.Drawing.Point(176, 104);
        this.shadowsBox.Size = new System.Drawing.Size(120, 24);
        this.shadowsBox.Text = "Shadows";
        this.shadowsBox.CheckedChanged += new System.EventHandler(this.shadowsBox_CheckedChanged);
        this.zoomButton.Location = new System.Drawing.Point(176, 132);
        this.zoomButton.Size = new System.Drawing.Size(120, 24);
        this.zoomButton.Text = "Zoom to fit";
        this.zoomButton.Click += new System.EventHandler(this.autoZoomButton_Click);
        this.autoZoomBox.Location = new System.Drawing.Point(176, 160);
        this.autoZoomBox.Size = new System.Drawing.Size(120, 24);
        this.autoZoomBox.Text = "Auto zoom";
        this.autoZoomBox.CheckedChanged += new System.EventHandler(this.autoZoomBox_CheckedChanged);
        this.copyCameraButton.Location = new System.Drawing.Point(176, 188);
        this.copyCameraButton.Size = new System.Drawing.Size(120, 24);
        this.copyCameraButton.Text = "Copy camera";
        this.copyCameraButton.Click += new System.EventHandler(this.copyCameraButton_Click);
        this.pasteCameraButton.Location = new System.Drawing.Point(176, 216);
        this.pasteCameraButton.Size = new System.Drawing.Size(120, 24);
        this.pasteCameraButton.Text = "Paste camera";
        this.pasteCameraButton.Click += new System.EventHandler(this.pasteCameraButton_Click);
        //
        // output controls: fourth column
        //
        this.saveIconButton.Location = new System.Drawing.Point(312, 20);
        this.saveIconButton.Size = new System.Drawing.Size(120, 24);
        this.saveIconButton.Text = "Save icon...";
        this.saveIconButton.Click += new System.EventHandler(this.saveIconButton_Click);
        this.batchButton.Location = new System.Drawing.Point(312, 48);
        this.batchButton.Size = new System.Drawing.Size(120, 24);
        this.batchButton.Text = "Batch...";
        this.batchButton.Click += new System.EventHandler(this.batchButton_Click);
        this.saveLayoutButton.Location = new System.Drawing.Point(312, 76);
        this.saveLayoutButton.Size = new System.Drawing.Size(120, 24);
        this.saveLayoutButton.Text = "Save layout...";
        this.saveLayoutButton.Click += new System.EventHandler(this.saveLayoutButton_Click);
        this.loadLayoutButton.Location = new System.Drawing.Point(312, 104);
        this.loadLayoutButton.Size = new System.Drawing.Size(120, 24);
        this.loadLayoutButton.Text = "Load layout...";
        this.loadLayoutButton.Click += new System.EventHandler(this.loadLayoutButton_Click);
        //
        // MainForm
        //
        this.ClientSize = new System.Drawing.Size(1280, 720);
        this.Controls.Add(this.setupDisplay);
        this.Controls.Add(this.splitter2);
        this.Controls.Add(this.iconAreaPanel);
        this.Controls.Add(this.splitter1);
        this.Controls.Add(this.fileView);
        this.Name = "MainForm";
        this.Text = "BitmapCreator";
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
        this.Enter += new System.EventHandler(this.MainForm_Enter);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
}
