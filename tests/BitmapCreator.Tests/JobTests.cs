/*
 * Drives the form and its native backend through the fixture, as the user would, and checks the
 * results in rendered pixels, backend memory and files written to disk. Each test builds its own
 * fixture, so every test starts from a freshly loaded sample folder. Pixels are compared with a
 * tolerance of one step per byte, and values are read from fixed byte offsets into the backend.
 * Files are written only to new folders under the system temp path, so runs never collide.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public unsafe class JobTests
{
    private const uint Background = 0x00FF00FF;
    private const uint Ambient = 0xFF333333;

    /// <summary>
    /// Compares the four bytes one at a time: expected 0xFF333333 accepts 0xFF343233, because every
    /// byte differs by at most 1.
    /// </summary>
    private static void Near(uint expected, uint actual)
    {
        for (int shift = 0; shift < 32; shift += 8)
            Assert.True(Math.Abs((int)((expected >> shift) & 255) - (int)((actual >> shift) & 255)) <= 1, $"expected {expected:X8}, got {actual:X8}");
    }

    private static string TempFolder()
    {
        // A fresh GUID name gives each test its own empty folder.
        string folder = Path.Combine(Path.GetTempPath(), "bitmapcreator-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void Start_shows_the_backend_and_the_sample_models_sorted_in_folders()
    {
        using (Fixture app = new Fixture())
        {
            Assert.True(app.Backend != null);
            TreeView tree = app.Field<TreeView>("fileView");
            // The top level holds folders and a loose model, in sorted order.
            Assert.Equal(new[] { "characters", "crate.msh", "weapons" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal(new[] { "hero.msh", "hero_walk.anm" }, app.Node("characters").Nodes.Cast<TreeNode>().Select(node => node.Text));
            // A model node's Tag is its path from the data folder, while a folder node has no Tag.
            Assert.Equal("weapons/shields/round.msh", app.Node("weapons/shields/round.msh").Tag);
            Assert.Null(app.Node("weapons/shields").Tag);
        }
    }

    [Fact]
    public void SortStrings_orders_lists_longer_than_the_insertion_threshold()
    {
        using (Fixture app = new Fixture())
        {
            // Because 37 and 60 share no factor, index * 37 % 60 visits each of 0 to 59 once in
            // scrambled order; index 1 gives "37" and index 3 gives "51a". The five copies of
            // "same" check duplicates.
            string[] names = Enumerable.Range(0, 60).Select(index => ((index * 37) % 60).ToString("D2") + (index % 3 == 0 ? "a" : "")).Concat(Enumerable.Repeat("same", 5)).ToArray();
            // The strings are built in raw memory, 12 bytes per element, and the same size is
            // passed to Deallocate at the end.
            _STL.String* strings = (_STL.String*)Module.Allocate((uint)names.Length * 12u);
            for (int index = 0; index < names.Length; index++)
                fixed (byte* text = System.Text.Encoding.ASCII.GetBytes(names[index] + "\0"))
                    Module.String_Construct(strings + index, (sbyte*)text, null);
            // Sixty-five elements are enough to go past the simple small-list sort, as the test
            // name says.
            Module.SortStrings(strings, strings + names.Length);
            string[] sorted = Enumerable.Range(0, names.Length).Select(index => new string(Module.String_CStr(strings + index))).ToArray();
            // The result must match an ordinal, byte-by-byte order of the same names.
            Assert.Equal(names.OrderBy(name => name, StringComparer.Ordinal), sorted);
            Module.DestroyStrings(strings, strings + names.Length);
            Module.Deallocate(strings, (uint)names.Length * 12u);
        }
    }

    [Fact]
    public void StringLinkedList_begins_at_its_first_element_through_both_overloads()
    {
        using (Fixture app = new Fixture())
        {
            _STL.StringLinkedList list;
            _STL.StringListIterator end, inserted, begin;
            _STL.StringListConstIterator constBegin;
            _STL.String value;
            Module.StringLinkedList_Construct(&list, null);
            *(int*)&end = *(int*)&list;
            foreach (string name in new[] { "first", "second" })
                fixed (byte* text = System.Text.Encoding.ASCII.GetBytes(name + "\0"))
                {
                    Module.String_Construct(&value, (sbyte*)text, null);
                    // Each insertion goes before end, so "first" comes ahead of "second".
                    Module.StringLinkedList_Insert(&list, &inserted, &end, &value);
                    Module.String_Destroy(&value);
                }
            Module.StringLinkedList_Begin(&list, &begin);
            Module.StringLinkedList_Begin(&list, &constBegin);
            // With two elements, begin must not equal end; it must point to "first", and the const
            // overload must give the same position.
            Assert.NotEqual(*(int*)&end, *(int*)&begin);
            Assert.Equal("first", new string(Module.String_CStr(Module.StringListIterator_Value(&begin))));
            Assert.Equal(*(int*)&begin, *(int*)&constBegin);
            Module.StringLinkedList_Destroy(&list);
        }
    }

    [Fact]
    public void Choosing_a_model_renders_it_and_other_nodes_leave_the_scene()
    {
        using (Fixture app = new Fixture())
        {
            // With no model chosen, the centre shows only the background.
            Near(Background, app.IconPixel(32, 32));
            app.Choose("weapons/Sword.msh");
            int sword = app.Model;
            Assert.NotEqual(0, sword);
            // Once a model is chosen, the centre is lit only by ambient light, while the corner
            // stays background.
            Near(Ambient, app.IconPixel(32, 32));
            Near(Background, app.IconPixel(0, 0));
            app.Choose("characters/hero_walk.anm");
            // Choosing an animation and then a folder leaves the model that was already loaded
            // unchanged.
            app.Choose("weapons");
            Assert.Equal(sword, app.Model);
            Near(Background, app.IconPixel(24, 32));
            app.Choose("crate.msh");
            // Choosing another model replaces it, and the new model covers the point (24, 32),
            // which the sword did not.
            Assert.NotEqual(sword, app.Model);
            Near(Ambient, app.IconPixel(24, 32));
        }
    }

    [Fact]
    public void Mouse_drags_orbit_zoom_and_pan_inside_the_clamps()
    {
        using (Fixture app = new Fixture())
        {
            // The values at offsets 168 and 172 are read as yaw and pitch.
            float yaw = app.At(168), pitch = app.At(172);
            app.Mouse("setupDisplay_MouseDown", MouseButtons.Right, 100, 100);
            app.Mouse("setupDisplay_MouseMove", MouseButtons.Right, 150, 110);
            // A right drag of 50 pixels across and 10 down moves yaw by -0.5 and pitch by +0.1,
            // which is 0.01 per pixel.
            Assert.Equal(yaw - 0.5f, app.At(168), 4);
            Assert.Equal(pitch + 0.1f, app.At(172), 4);
            app.Mouse("setupDisplay_MouseMove", MouseButtons.Right, 150, 100000);
            // An extreme drag stops pitch short of straight up by PitchMargin.
            Assert.Equal(Module.Pi / 2 - Module.PitchMargin, app.At(172), 4);
            app.Mouse("setupDisplay_MouseUp", MouseButtons.Right, 150, 100000);
            app.Mouse("setupDisplay_MouseMove", MouseButtons.Left | MouseButtons.Right, 150, 0);
            // With both buttons held, a vertical drag changes the distance at offset 176; it stops
            // at 50 one way and at 0.1 the other.
            Assert.Equal(50f, app.At(176));
            app.Mouse("setupDisplay_MouseMove", MouseButtons.Left | MouseButtons.Right, 150, 100000);
            Assert.Equal(0.1f, app.At(176));
            Assert.Equal(0f, app.At(328));
            app.Mouse("setupDisplay_MouseDown", MouseButtons.Middle, 100, 100);
            app.Mouse("setupDisplay_MouseMove", MouseButtons.Middle, 100, 150);
            // A middle drag moves the value at offset 328 away from 0.
            Assert.True(app.At(328) > 0f);
        }
    }

    [Fact]
    public void Zoom_to_fit_frames_the_model_and_does_nothing_without_one()
    {
        using (Fixture app = new Fixture())
        {
            app.Call("autoZoomButton_Click", app.Form, EventArgs.Empty);
            // With no model loaded, zoom to fit leaves the distance at 5.
            Assert.Equal(5f, app.At(176));
            app.Choose("characters/hero.msh");
            app.Call("autoZoomButton_Click", app.Form, EventArgs.Empty);
            float fitted = app.At(176);
            Assert.NotEqual(8, Corners(app, fitted * 0.95f));
            // At the fitted distance all eight corners of the box are in view, but at 95% of that
            // distance some are not, so the fit is close.
            Assert.Equal(8, Corners(app, fitted));
            app.Choose("weapons/Sword.msh");
            // Without the auto-zoom box checked, changing the model keeps the distance.
            Assert.Equal(fitted, app.At(176));
            app.Field<CheckBox>("autoZoomBox").Checked = true;
            app.Choose("crate.msh");
            Assert.NotEqual(fitted, app.At(176));
            app.Choose("characters/hero.msh");
            // With auto-zoom on, each model choice refits, and hero.msh gives exactly the distance
            // it got before.
            Assert.Equal(fitted, app.At(176));
        }
    }

    /// <summary>
    /// Moves the camera to the given distance and counts how many corners of the model box fall
    /// inside its frustum.
    /// </summary>
    private static int Corners(Fixture app, float distance)
    {
        GAME.Frustum frustum;
        GAME.Vec3 corner;
        // The box is read as six floats: one corner, then the opposite corner.
        float* box = (float*)Module.Backend_GetModelBox(app.Backend);
        Module.Backend_SetViewerDistance(app.Backend, distance);
        Module.Backend_UpdateCamera(app.Backend);
        Module.Camera_GetFrustum(Module.Backend_GetCamera(app.Backend), &frustum, (GAME.Viewport*)((byte*)app.Backend + 308));
        int inside = 0;
        for (int index = 0; index < 8; index++)
            inside += Module.Frustum_Contains(&frustum, Module.Vec3_Construct(&corner, box[(index & 1) * 3], box[1 + (index & 2) / 2 * 3], box[2 + (index & 4) / 4 * 3])) ? 1 : 0;
        return inside;
    }

    [Fact]
    public void Paste_camera_brings_back_the_copied_view()
    {
        using (Fixture app = new Fixture())
        {
            app.Call("copyCameraButton_Click", app.Form, EventArgs.Empty);
            float yaw = app.At(168), pitch = app.At(172), distance = app.At(176);
            app.Mouse("setupDisplay_MouseDown", MouseButtons.Middle, 0, 0);
            app.Mouse("setupDisplay_MouseMove", MouseButtons.Middle, 30, 30);
            // The middle drag and the three setters change every value that the paste must
            // restore.
            Module.Backend_SetViewerDirection(app.Backend, 2f);
            Module.Backend_SetViewerPitch(app.Backend, -0.3f);
            Module.Backend_SetViewerDistance(app.Backend, 9f);
            app.Call("pasteCameraButton_Click", app.Form, EventArgs.Empty);
            // Paste brings back yaw, pitch and distance, and sets the values at 324 and 328 back
            // to 0.
            Assert.Equal(new[] { yaw, pitch, distance, 0f, 0f }, new[] { app.At(168), app.At(172), app.At(176), app.At(324), app.At(328) });
        }
    }

    [Fact]
    public void Lights_are_added_picked_moved_colored_and_removed_and_the_render_follows()
    {
        using (Fixture app = new Fixture())
        {
            app.Choose("crate.msh");
            // Removing a light and setting a colour with no light present must both do nothing
            // harmful, leaving no lights.
            app.Call("removeLightButton_Click", app.Form, EventArgs.Empty);
            Module.Backend_SetSelectedLightColor(app.Backend, 0f, 0f, 1f);
            Assert.Equal(0u, app.LightCount);
            app.Call("addLightButton_Click", app.Form, EventArgs.Empty);
            Module.Backend_SetSelectedLightColor(app.Backend, 1f, 0f, 0f);
            // One red light changes only one byte of the centre pixel from the ambient value.
            Near(0xFFFF3333, app.IconPixel(32, 32));
            app.Call("addLightButton_Click", app.Form, EventArgs.Empty);
            // A new light becomes the selected one, so the blue colour goes to the second light,
            // and the two light colours add up in the render.
            Assert.Equal(1, app.SelectedLight);
            Module.Backend_SetSelectedLightColor(app.Backend, 0f, 0f, 1f);
            Near(0xFFFF33FF, app.IconPixel(32, 32));
            // A left drag with the cursor at the view's centre puts the light between camera and model,
            // where a click picks it again.
            app.Mouse("setupDisplay_MouseMove", MouseButtons.Left, app.Field<PictureBox>("setupDisplay").Width / 2, app.Field<PictureBox>("setupDisplay").Height / 2);
            GAME.Viewport* view = (GAME.Viewport*)((byte*)app.Backend + 308);
            // The viewport is read as four ints; its centre is the first plus half the third
            // across, and the second plus half the fourth down.
            int centreX = ((int*)view)[0] + ((int*)view)[2] / 2, centreY = ((int*)view)[1] + ((int*)view)[3] / 2;
            app.Mouse("setupDisplay_MouseDown", MouseButtons.Left, 0, 0);
            // A click away from any light clears the selection to -1.
            Assert.Equal(-1, app.SelectedLight);
            app.Mouse("setupDisplay_MouseDown", MouseButtons.Left, centreX, centreY);
            Assert.Equal(1, app.SelectedLight);
            app.Call("removeLightButton_Click", app.Form, EventArgs.Empty);
            // Remove deletes the selected light, and the render goes back to the red light alone.
            Assert.Equal(1u, app.LightCount);
            Near(0xFFFF3333, app.IconPixel(32, 32));
        }
    }

    [Fact]
    public void Shadows_reach_lights_added_before_and_after()
    {
        using (Fixture app = new Fixture())
        {
            app.Call("addLightButton_Click", app.Form, EventArgs.Empty);
            app.Field<CheckBox>("shadowsBox").Checked = true;
            app.Call("addLightButton_Click", app.Form, EventArgs.Empty);
            _STL.LightVector* lights = (_STL.LightVector*)((byte*)app.Backend + 92);
            // Reads, for each light, the int 72 bytes into its entry.
            Func<uint, int> shadows = index => *(int*)((byte*)Module.LightVector_At(lights, index) + 68 + 4);
            // The checkbox reaches the light added before it was checked and the one added after.
            Assert.Equal(new[] { 1, 1 }, new[] { shadows(0), shadows(1) });
            app.Field<CheckBox>("shadowsBox").Checked = false;
            Assert.Equal(new[] { 0, 0 }, new[] { shadows(0), shadows(1) });
        }
    }

    [Fact]
    public void Save_icon_writes_the_size_border_alpha_and_chroma_key_that_were_set()
    {
        using (Fixture app = new Fixture())
        {
            string file = Path.Combine(TempFolder(), "icon.tga");
            app.Choose("crate.msh");
            app.Call("autoZoomButton_Click", app.Form, EventArgs.Empty);
            // The icon is 20 by 10, shown at size 3, with a 2-pixel border, background alpha 128
            // and a green chroma key.
            app.Field<NumericUpDown>("iconWidthUpDown").Value = 20;
            app.Field<NumericUpDown>("iconHeightUpDown").Value = 10;
            app.Field<NumericUpDown>("iconSizeUpDown").Value = 3;
            app.Field<NumericUpDown>("borderWidthUpDown").Value = 2;
            app.Field<NumericUpDown>("backAlphaUpDown").Value = 128;
            Module.Backend_SetChromaKey(app.Backend, 0f, 1f, 0f);
            Assert.Equal(62, app.Field<PictureBox>("iconDisplay").Width);
            Assert.True(Module.Backend_SaveIcon(app.Backend, file));
            byte[] image = File.ReadAllBytes(file);
            // An 18-byte TGA header comes first, then 4 bytes per pixel: 18 + 800 = 818.
            Assert.Equal(18 + 20 * 10 * 4, image.Length);
            // Header bytes 12 to 16 hold the little-endian width and height and a depth of 32
            // bits.
            Assert.Equal(new byte[] { 20, 0, 10, 0, 32 }, image.Skip(12).Take(5));
            Func<int, int, uint> pixel = (x, y) => BitConverter.ToUInt32(image, 18 + (y * 20 + x) * 4);
            Near(0x8000FF00, pixel(0, 0));
            Near(0x8000FF00, pixel(1, 5));
            // Pixels at x = 0, x = 1 and x = 19 lie in the 2-pixel border, so they take the key
            // colour with alpha 128.
            Near(0x8000FF00, pixel(19, 9));
            Near(Ambient, pixel(10, 5));
            // Saving under a path that treats a file as a folder must return false.
            Assert.False(Module.Backend_SaveIcon(app.Backend, Path.Combine(file, "no", "such.tga")));
            app.Call("updateTimer_Tick", app.Form, EventArgs.Empty);
            // After a timer tick, the preview shows the icon at width 22.
            Assert.Equal(22, app.Field<PictureBox>("previewDisplay").Width);
        }
    }

    [Fact]
    public void Batch_saves_one_icon_per_model_then_stops()
    {
        using (Fixture app = new Fixture())
        {
            string folder = TempFolder();
            Module.Backend_StartBatch(app.Backend, folder);
            int ticks = 0;
            // Each call handles one batch step until none are left; nine steps at most, or the
            // test fails.
            while (Module.CameraNextBatch(app.Backend))
                Assert.True(++ticks < 10);
            // Only .msh models get icons, so the .anm file makes none, and each icon is named
            // after its model.
            Assert.Equal(new[] { "crate.tga", "hero.tga", "round.tga", "Sword.tga" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
            Assert.All(Directory.GetFiles(folder), file => Assert.Equal(18 + 64 * 64 * 4, new FileInfo(file).Length));
            // Once the batch has ended, a further call returns false.
            Assert.False(Module.CameraNextBatch(app.Backend));
        }
    }

    [Fact]
    public void A_saved_layout_loads_back_and_other_files_are_refused()
    {
        using (Fixture app = new Fixture())
        {
            string folder = TempFolder(), layout = Path.Combine(folder, "setup.layout"), other = Path.Combine(folder, "crate.msh");
            app.Choose("crate.msh");
            app.Call("addLightButton_Click", app.Form, EventArgs.Empty);
            Module.Backend_SetSelectedLightColor(app.Backend, 1f, 0f, 0f);
            app.Field<CheckBox>("shadowsBox").Checked = true;
            Module.Backend_SetViewerDirection(app.Backend, 1.25f);
            // The saved state has one red light, shadows on and a direction of 1.25.
            Assert.True(Module.Backend_SaveLayout(app.Backend, layout));
            app.Call("addLightButton_Click", app.Form, EventArgs.Empty);
            app.Field<CheckBox>("shadowsBox").Checked = false;
            Module.Backend_SetViewerDirection(app.Backend, -2f);
            // Loading undoes the second light, the shadow change and the new direction.
            Assert.True(Module.Backend_LoadLayout(app.Backend, layout));
            Assert.Equal(1.25f, app.At(168));
            Assert.Equal(1u, app.LightCount);
            Assert.True(Module.Backend_GetRenderShadows(app.Backend));
            Near(0xFFFF3333, app.IconPixel(32, 32));
            File.Copy("crate.msh", other);
            // A model file and a missing file are both refused, and the state loaded before stays
            // as it was.
            Assert.False(Module.Backend_LoadLayout(app.Backend, other));
            Assert.False(Module.Backend_LoadLayout(app.Backend, Path.Combine(folder, "missing.layout")));
            Assert.Equal(1.25f, app.At(168));
            Assert.Equal(1u, app.LightCount);
        }
    }
}
