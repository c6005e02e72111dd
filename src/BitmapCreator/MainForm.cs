/*
 * Runs a Windows Forms window that drives a native rendering backend through unsafe pointers. On
 * load it allocates a file system and a backend in native memory, binds the backend to the setup,
 * icon and preview picture boxes, and fills a tree with the data files. Mouse handlers on the
 * setup view turn drags and the wheel into light moves and camera orbit, pan and distance changes,
 * measured from the last recorded pointer position. One timer renders and re-centres the preview
 * on each tick, and a second timer steps a batch until the backend reports it has finished.
 * Closing stops both timers and destroys the backend before the file system it was built on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualC;

namespace BitmapCreator {
public partial class MainForm : Form {
    /// <summary>
    /// Native file system created in MainForm_Load and freed in MainForm_FormClosed; the backend is
    /// constructed with it, so it must outlive the backend.
    /// </summary>
    private unsafe GAME.FileSystem* fileSystem;
    private unsafe GAME.Timer* timer;

    /// <summary>
    /// Null until MainForm_Load runs, which is why setupDisplay_Resize checks it before use.
    /// </summary>
    private unsafe Backend* backend;

    /// <summary>
    /// Set by a middle-button press and cleared by any button release in setupDisplay_MouseUp.
    /// </summary>
    private bool panningCamera;
    /// <summary>
    /// Set by a right-button press and cleared by any button release, so releasing the middle
    /// button also ends an orbit.
    /// </summary>
    private bool movingCamera;
    /// <summary>
    /// Pointer position from the previous event, reset on each press and after each drag step, so
    /// each camera change uses only the movement since the last event.
    /// </summary>
    private int lastMouseX;
    private int lastMouseY;

    private System.Windows.Forms.Timer updateTimer;
    private TreeView fileView;
    private Splitter splitter2;
    private Splitter splitter1;
    private Button saveLayoutButton;
    private PictureBox setupDisplay;
    private Panel iconAreaPanel;
    private GroupBox SetupOptionsGroup;
    private Panel iconDisplayPanel;
    private PictureBox iconDisplay;
    private Splitter splitter3;
    private ColorDialog colorPicker;
    private Button chromaKeyButton;
    private Button batchButton;
    private Button saveIconButton;
    private SaveFileDialog saveFileDialog;
    private Button loadLayoutButton;
    private Button addLightButton;
    private Button removeLightButton;
    private NumericUpDown iconSizeUpDown;
    private Label label3;
    private Label label2;
    private NumericUpDown iconHeightUpDown;
    private Label label1;
    private NumericUpDown iconWidthUpDown;
    private Button lightColorButton;
    private FolderBrowserDialog folderDialog;
    private Button zoomButton;
    private CheckBox autoZoomBox;
    private CheckBox shadowsBox;
    private System.Windows.Forms.Timer batchUpdateTimer;
    private OpenFileDialog openFileDialog;
    private Button copyCameraButton;
    private Button pasteCameraButton;
    private Label label4;
    private Label label5;
    private NumericUpDown backAlphaUpDown;
    private NumericUpDown borderWidthUpDown;
    private Splitter splitter4;
    private PictureBox previewDisplay;
    private Label label6;
    private Label label7;
    private Panel previewDisplayPanel;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public MainForm() {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds one folder node per '/' segment and keys each folder in the hashtable by its full
    /// prefix, so two folders with the same name under different parents stay separate. For
    /// "data/models/ship.msh" it makes "data", then "models" (key "data/models"), and then a leaf
    /// "ship.msh" with image 2.
    /// </summary>
    private void AddFileNameToTreeView(TreeView treeView, Hashtable hashtable, String fileName) {
        int start;
        int index;
        
        TreeNodeCollection curNodes = treeView.Nodes;
        start = 0;
        // Searching from index 1 means a leading '/' is not a separator, so "/a/b" makes a first
        // folder with the text "/a".
        index = fileName.IndexOf('/', 1);
        if (index != -1) {
            String name;
            do {
                name = fileName.Substring(0, index);
                TreeNode node = hashtable[name] as TreeNode;
                if (node == null) {
                    // start is 0 only for the first segment, whose node text is the whole prefix;
                    // deeper segments take the text between the previous '/' and this one.
                    if (start != 0)
                        node = new TreeNode(fileName.Substring(start + 1, index - start - 1), 0, 1);
                    else
                        node = new TreeNode(fileName.Substring(0, index), 0, 1);
                    hashtable.Add(name, node);
                    curNodes.Add(node);
                }
                curNodes = node.Nodes;
                start = index;
                
                index = fileName.IndexOf('/', start + 1);
            } while (index != -1);
        }
        // Folder nodes use images 0 and 1 (normal and selected); leaves use 2 for .msh, 3 for .anm
        // and 4 for anything else, matched in lower case.
        int nameImage;
        String compName = fileName.ToLower();
        if (compName.EndsWith(".msh"))
            nameImage = 2;
        else
            nameImage = compName.EndsWith(".anm") ? 3 : 4;

        TreeNode leaf;
        if (start == 0) {
            leaf = new TreeNode(fileName, nameImage, nameImage);
        } else {
            leaf = new TreeNode(fileName.Substring(start + 1), nameImage, nameImage);
        }
        curNodes.Add(leaf);
        // The tag is the full lower-cased path, which fileView_AfterSelect reads to tell model
        // files from folders and other files.
        leaf.Tag = compName;
    }

    /// <summary>
    /// Sizes the preview box to the backend's image plus 2 pixels and centres it on (128,128). For
    /// a 64×48 image the box is 66×50 at left 95, top 103.
    /// </summary>
    private unsafe void UpdatePreviewSize() {
        previewDisplay.Width = Module.Backend_GetWidth(backend) + 2;
        previewDisplay.Height = Module.Backend_GetHeight(backend) + 2;

        previewDisplay.Left = 128 - previewDisplay.Width / 2;
        previewDisplay.Top = 128 - previewDisplay.Height / 2;
    }

    /// <summary>
    /// The icon box is width × height scaled by the size factor, plus 2 pixels; 32×32 at factor 2
    /// gives a 66×66 box at left 95. The backend receives the client size, which leaves out the
    /// border, together with the factor.
    /// </summary>
    private unsafe void ResizeIconSize() {
        int x, width, height;
        {
            Decimal val;
            val = iconWidthUpDown.Value;
            width = (int)val;
            val = iconHeightUpDown.Value;
            height = (int)val;
            val = iconSizeUpDown.Value;
            x = (int)val;
        }

        iconDisplay.Width = x * width + 2;
        iconDisplay.Height = x * height + 2;

        {
            Rectangle rect;
            rect = iconDisplay.ClientRectangle;
            int clientWidth = rect.Width;
            rect = iconDisplay.ClientRectangle;
            int clientHeight = rect.Height;
            
            iconDisplay.Left = 128 - iconDisplay.Width / 2;
            iconDisplay.Top = 128 - iconDisplay.Height / 2;

            Module.ResizeIconBox(backend, clientWidth, clientHeight, x);
        }
    }

    private unsafe void setupDisplay_MouseMove(Object sender, MouseEventArgs e) {
        // With both buttons held, vertical movement changes the camera distance, 0.01 per pixel
        // (50 pixels down brings it 0.5 closer), and the early return skips the light move and any
        // orbit or pan.
        if ((e.Button & MouseButtons.Left) != 0 && (e.Button & MouseButtons.Right) != 0) {
            Module.Backend_SetViewerDistance(backend, Module.Backend_GetCameraDistance(backend) - ((float)e.Y - (float)lastMouseY) * 0.01f);
            lastMouseX = e.X;
            lastMouseY = e.Y;
            return;
        }
        if ((e.Button & MouseButtons.Left) != 0) {
            float lightX;
            float lightY;
            // The light position is passed as a fraction of the box size, so a pointer at the
            // centre of the box gives (0.5, 0.5).
            lightX = (float)e.X / (float)setupDisplay.Width;
            lightY = (float)e.Y / (float)setupDisplay.Height;
            Module.MoveLight(backend, lightX, lightY);
        }
        if (panningCamera) {
            // Panning passes raw pixel deltas; any scaling happens in the backend.
            Module.PanCameraX(backend, (float)e.X - (float)lastMouseX);
            Module.PanCameraY(backend, (float)e.Y - (float)lastMouseY);
            lastMouseX = e.X;
            lastMouseY = e.Y;
        } else if (movingCamera) {
            // Orbiting turns 0.01 per pixel: a 100-pixel drag to the right lowers the yaw by 1,
            // and moving down raises the pitch.
            Module.Backend_SetViewerDirection(backend, (float)(Module.Backend_GetCameraYaw(backend) - (e.X - lastMouseX) * 0.01));
            Module.Backend_SetViewerPitch(backend, (float)(Module.Backend_GetCameraPitch(backend) + (e.Y - lastMouseY) * 0.01));
            lastMouseX = e.X;
            lastMouseY = e.Y;
        }
    }

    private unsafe void setupDisplay_MouseWheel(Object sender, MouseEventArgs e) {
        // Each wheel unit moves the camera 0.002 closer, so one standard notch of 120 brings it
        // 0.24 nearer, and a negative delta moves it away.
        if (e.Delta != 0)
            Module.Backend_SetViewerDistance(backend, (float)(Module.Backend_GetCameraDistance(backend) - e.Delta * 0.002));
    }


    private void iconWidthUpDown_ValueChanged(Object sender, System.EventArgs e) {
        ResizeIconSize();
    }

    private void iconHeightUpDown_ValueChanged(Object sender, System.EventArgs e) {
        ResizeIconSize();
    }

    private void iconSizeUpDown_ValueChanged(Object sender, System.EventArgs e) {
        ResizeIconSize();
    }

    private unsafe void addLightButton_Click(Object sender, System.EventArgs e) {
        Module.Backend_AddLight(backend);
        // The new light is the selection; it starts up and to the left of the model, in view.
        Module.MoveLight(backend, 0.4f, 0.4f);
    }

    private unsafe void removeLightButton_Click(Object sender, System.EventArgs e) {
        Module.Backend_DeleteSelectedLight(backend);
    }

    private unsafe void autoZoomButton_Click(Object sender, System.EventArgs e) {
        Module.AutoZoomCamera(backend);
    }

    private unsafe void autoZoomBox_CheckedChanged(Object sender, System.EventArgs e) {
        Module.SetAutoZoom(backend, autoZoomBox.Checked);
    }

    private unsafe void shadowsBox_CheckedChanged(Object sender, System.EventArgs e) {
        Module.Backend_SetRenderShadows(backend, shadowsBox.Checked);
    }

    private unsafe void batchUpdateTimer_Tick(Object sender, System.EventArgs e) {
        // Advances the batch by one step per tick and stops the timer once the backend reports
        // nothing left to do.
        if (!Module.CameraNextBatch(backend))
            batchUpdateTimer.Stop();
    }

    private unsafe void copyCameraButton_Click(Object sender, System.EventArgs e) {
        Module.CopyCamera(backend);
    }

    private unsafe void pasteCameraButton_Click(Object sender, System.EventArgs e) {
        Module.PasteCamera(backend);
    }

    private unsafe void borderWidthUpDown_ValueChanged(Object sender, System.EventArgs e) {
        // Decimal.ToInt32 truncates toward zero, so a fractional value passes on only its whole
        // part.
        Decimal val = borderWidthUpDown.Value;
        Module.SetBorderWidth(backend, Decimal.ToInt32(val));
    }

    private unsafe void backAlphaUpDown_ValueChanged(Object sender, System.EventArgs e) {
        Decimal val = backAlphaUpDown.Value;
        Module.SetBackgroundAlpha(backend, Decimal.ToInt32(val));
    }

    /// <summary>
    /// The order matters: the file system comes before the backend that is built on it, the window
    /// handles are bound next, and then the current values of the size, border and alpha controls
    /// are pushed in. The backend is enabled only after that, the message filter is registered so
    /// PreFilterMessage can redirect the wheel, and the render timer starts last so no tick reaches
    /// a backend that is not yet set up.
    /// </summary>
    private unsafe void MainForm_Load(Object sender, System.EventArgs e) {
        fileSystem = (GAME.FileSystem*)Module.@new((uint)sizeof(GAME.FileSystem));
        Module.FileSystem_Construct(fileSystem);
        backend = (Backend*)Module.@new((uint)sizeof(Backend));
        Module.Backend_Construct(backend, fileSystem, (HWND__*)setupDisplay.Handle.ToPointer(), setupDisplay.ClientSize.Width, setupDisplay.ClientSize.Height);
        Module.Backend_SetIconWindow(backend, (HWND__*)iconDisplay.Handle.ToPointer());
        Module.Backend_SetPreviewWindow(backend, (HWND__*)previewDisplay.Handle.ToPointer());
        ResizeIconSize();
        Module.SetBorderWidth(backend, Decimal.ToInt32(borderWidthUpDown.Value));
        Module.SetBackgroundAlpha(backend, Decimal.ToInt32(backAlphaUpDown.Value));
        FillFileView();
        Module.Backend_SetEnabled(backend, true);
        Application.AddMessageFilter(this);
        updateTimer.Start();
    }

    /// <summary>
    /// The message filter and both timers are shut off before anything is destroyed, so no wheel
    /// message or tick reaches the freed backend.
    /// </summary>
    private unsafe void MainForm_FormClosed(Object sender, FormClosedEventArgs e) {
        Application.RemoveMessageFilter(this);
        updateTimer.Stop();
        batchUpdateTimer.Stop();
        Module.Backend_Destroy(backend);
        backend = null;
        Module.FileSystem_Destroy(fileSystem);
        Module.delete(fileSystem);
        fileSystem = null;
    }

    /// <summary>
    /// Lists every file of the data folder, sorted, as nested nodes.
    /// </summary>
    private unsafe void FillFileView() {
        // The native list and the directory string live on this stack frame and are constructed
        // and destroyed here. Sorting them before insertion makes folders and files appear in
        // sorted order in the tree.
        mem.StringList files;
        _STL.String directory;
        Hashtable folders = new Hashtable();
        Module.StringList_Construct(&files);
        Module.String_Construct(&directory);
        Module.FileSystem_GetFilesInDirectory(fileSystem, &files, &directory);
        Module.String_Destroy(&directory);
        Module.SortStrings(Module.StringVector_Begin((_STL.StringVector*)&files), Module.StringVector_End((_STL.StringVector*)&files));
        fileView.BeginUpdate();
        // Each native string is copied into a managed String before it is added, and the size is
        // read again on every pass.
        for (uint index = 0; index < Module.StringVector_Size((_STL.StringVector*)&files); index++)
            AddFileNameToTreeView(fileView, folders, new String(Module.String_CStr(Module.StringVector_At((_STL.StringVector*)&files, index))));
        fileView.EndUpdate();
        Module.StringList_Destroy(&files);
    }

    private unsafe void fileView_AfterSelect(Object sender, TreeViewEventArgs e) {
        // Folder nodes have no Tag, and of the files only .msh files are models.
        String fileName = e.Node.Tag as String;
        // The tag is lower case, so ".msh" matches whatever case the file name has on disk.
        if (fileName != null && fileName.EndsWith(".msh"))
            Module.Backend_LoadModel(backend, fileName);
    }

    /// <summary>
    /// The preview is resized after every render because the backend's image size can change, for
    /// example when the icon settings change.
    /// </summary>
    private unsafe void updateTimer_Tick(Object sender, System.EventArgs e) {
        Module.Backend_Render(backend);
        UpdatePreviewSize();
    }

    /// <summary>
    /// The press position is recorded first, so the first drag event measures its movement from the
    /// press point.
    /// </summary>
    private unsafe void setupDisplay_MouseDown(Object sender, MouseEventArgs e) {
        lastMouseX = e.X;
        lastMouseY = e.Y;
        // The left button picks a light, the right one orbits and the middle one pans.
        if (e.Button == MouseButtons.Left) {
            GAME.Vec2 position;
            Module.Backend_ClickLights(backend, 0, 1, Module.Vec2_Construct(&position, e.X, e.Y));
        } else if (e.Button == MouseButtons.Right) {
            movingCamera = true;
            Module.Backend_StartDrag(backend);
        } else if (e.Button == MouseButtons.Middle) {
            panningCamera = true;
        }
    }

    /// <summary>
    /// Mono hands the wheel to the focused control, never to a picture box: while the pointer is
    /// over the setup view, its wheel goes to the setup view.
    /// </summary>
    public bool PreFilterMessage(ref Message m) {
        // 0x020A is the Windows mouse-wheel message. It is handled only while the pointer lies
        // inside the setup view's client area, and any other message passes through untouched.
        if (m.Msg != 0x020A || !setupDisplay.ClientRectangle.Contains(setupDisplay.PointToClient(Cursor.Position)))
            return false;
        // The wheel delta is the signed high word of WParam; returning true consumes the message
        // so no other control scrolls.
        setupDisplay_MouseWheel(setupDisplay, new MouseEventArgs(MouseButtons.None, 0, 0, 0, (short)((long)m.WParam >> 16)));
        return true;
    }

    private unsafe void setupDisplay_Resize(Object sender, System.EventArgs e) {
        if (backend != null)
            Module.Backend_SetSetupSize(backend, setupDisplay.ClientSize.Width, setupDisplay.ClientSize.Height);
    }

    private void setupDisplay_MouseUp(Object sender, MouseEventArgs e) {
        // Both flags are cleared whichever button is released.
        movingCamera = false;
        panningCamera = false;
    }

    private unsafe void lightColorButton_Click(Object sender, System.EventArgs e) {
        // Colour channels are scaled from 0–255 to 0–1, so 128 becomes about 0.502.
        if (colorPicker.ShowDialog(this) == DialogResult.OK)
            Module.Backend_SetSelectedLightColor(backend, colorPicker.Color.R / 255f, colorPicker.Color.G / 255f, colorPicker.Color.B / 255f);
    }

    private unsafe void chromaKeyButton_Click(Object sender, System.EventArgs e) {
        if (colorPicker.ShowDialog(this) == DialogResult.OK)
            Module.Backend_SetChromaKey(backend, colorPicker.Color.R / 255f, colorPicker.Color.G / 255f, colorPicker.Color.B / 255f);
    }

    private unsafe void saveIconButton_Click(Object sender, System.EventArgs e) {
        // The save dialog is shared with the layout save, so its filter is set again on every use.
        saveFileDialog.Filter = "Targa image (*.tga)|*.tga";
        if (saveFileDialog.ShowDialog(this) == DialogResult.OK && !Module.Backend_SaveIcon(backend, saveFileDialog.FileName))
            MessageBox.Show(this, saveFileDialog.FileName + " could not be written.", Text);
    }

    private unsafe void batchButton_Click(Object sender, System.EventArgs e) {
        if (folderDialog.ShowDialog(this) == DialogResult.OK) {
            // Starting the batch only prepares it; batchUpdateTimer_Tick then advances it on each
            // tick.
            Module.Backend_StartBatch(backend, folderDialog.SelectedPath);
            batchUpdateTimer.Start();
        }
    }

    private unsafe void saveLayoutButton_Click(Object sender, System.EventArgs e) {
        saveFileDialog.Filter = "Layout (*.layout)|*.layout";
        if (saveFileDialog.ShowDialog(this) == DialogResult.OK && !Module.Backend_SaveLayout(backend, saveFileDialog.FileName))
            MessageBox.Show(this, saveFileDialog.FileName + " could not be written.", Text);
    }

    private unsafe void loadLayoutButton_Click(Object sender, System.EventArgs e) {
        openFileDialog.Filter = "Layout (*.layout)|*.layout";
        if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            return;
        // On success the shadows checkbox takes the loaded layout's setting. If the value changes,
        // shadowsBox_CheckedChanged fires and writes the same value back to the backend.
        if (Module.Backend_LoadLayout(backend, openFileDialog.FileName))
            shadowsBox.Checked = Module.Backend_GetRenderShadows(backend);
        else
            MessageBox.Show(this, openFileDialog.FileName + " is not a layout.", Text);
    }

    private void saveLargeImageBox_CheckedChanged(Object sender, System.EventArgs e) {

    }

    private void fileView_Enter(Object sender, System.EventArgs e) {

    }

    private void MainForm_Enter(Object sender, System.EventArgs e) {

    }
}
}
