/*
 * Opens MainForm on the sample data folder and gives the tests access to the form's private
 * fields, its event handlers and the native backend it holds. The constructor must finish before
 * any other member is used: it sets the working directory, shows the form, pumps its messages and
 * only then reads the backend pointer. Parallel test runs are turned off because every fixture
 * changes the process-wide working directory and drives shared native state.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using BitmapCreator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts MainForm as Main does, on the sample data, and reaches into it the way its own handlers do.
/// </summary>
internal sealed unsafe class Fixture : IDisposable
{
    public readonly MainForm Form;
    public readonly Backend* Backend;

    public Fixture()
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        // Climbs parent folders from the test binaries until one holds stubs/data, so relative
        // file names such as crate.msh resolve against the sample data.
        while (!Directory.Exists(Path.Combine(folder, "stubs", "data")))
            folder = Path.GetDirectoryName(folder);
        Environment.CurrentDirectory = Path.Combine(folder, "stubs", "data");
        Form = new MainForm();
        Form.Show();
        // Lets the form handle the messages queued by Show before any test drives it.
        Application.DoEvents();
        // Mono crashes reading a pointer field through reflection, so the field is read by emitted IL.
        DynamicMethod read = new DynamicMethod("backend", typeof(IntPtr), new[] { typeof(MainForm) }, typeof(MainForm), true);
        // The method is owned by MainForm and skips visibility checks, which lets its IL load the
        // private backend field.
        ILGenerator code = read.GetILGenerator();
        code.Emit(OpCodes.Ldarg_0);
        code.Emit(OpCodes.Ldfld, typeof(MainForm).GetField("backend", BindingFlags.NonPublic | BindingFlags.Instance));
        code.Emit(OpCodes.Ret);
        Backend = (Backend*)((Func<MainForm, IntPtr>)read.CreateDelegate(typeof(Func<MainForm, IntPtr>)))(Form);
    }

    public T Field<T>(string name)
    {
        return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public void Call(string handler, params object[] arguments)
    {
        typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, arguments);
    }

    public void Mouse(string handler, MouseButtons buttons, int x, int y)
    {
        // The form itself is passed as the sender, with a click count of 1 and no wheel delta.
        Call(handler, Form, new MouseEventArgs(buttons, 1, x, y, 0));
    }

    public float At(int offset)
    {
        // Reads a float at a byte offset from the start of the backend.
        return *(float*)((byte*)Backend + offset);
    }

    public int Model => *(int*)((byte*)Backend + 32);

    public int SelectedLight => *(int*)((byte*)Backend + 88);

    public uint LightCount => Module.LightVector_Size((_STL.LightVector*)((byte*)Backend + 92));

    public TreeNode Node(string path)
    {
        TreeNodeCollection nodes = Field<TreeView>("fileView").Nodes;
        TreeNode node = null;
        // Each '/'-separated segment is matched against the children of the node found so far; a
        // missing segment fails the test, and if two children share a text the last one wins.
        foreach (string name in path.Split('/'))
        {
            node = null;
            foreach (TreeNode child in nodes)
                if (child.Text == name)
                    node = child;
            Assert.NotNull(node);
            nodes = node.Nodes;
        }
        return node;
    }

    public void Choose(string path)
    {
        Field<TreeView>("fileView").SelectedNode = Node(path);
    }

    /// <summary>
    /// One tick of the update timer, then the icon's pixel at (x, y) as 0xAARRGGBB.
    /// </summary>
    public uint IconPixel(int x, int y)
    {
        Call("updateTimer_Tick", Form, EventArgs.Empty);
        // The int at offset 112 is taken as the texture pointer.
        GAME.GraphicsTexture* texture = (GAME.GraphicsTexture*)(*(int*)((byte*)Backend + 112));
        // The pixels are read row-major: with a width of 64, pixel (32, 32) is element 32 * 64 +
        // 32 = 2080.
        return ((uint*)Module.GraphicsTexture_GetRenderTexture(texture))[y * Module.GraphicsTexture_GetWidth(texture) + x];
    }

    public void Dispose()
    {
        // Closing before disposing lets the form's closing handlers run before its resources go.
        Form.Close();
        Form.Dispose();
    }
}
