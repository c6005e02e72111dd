using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The backend behind MainForm, in the form of the members above it: everything is reached by byte
/// offsets from the Backend pointer. Beside the offsets named at Backend_SetEnabled: +0 engine, +24
/// world, +32 loaded model, +36 renderer, +40 auto zoom flag, +44 border width, +48 background
/// alpha, +52 chroma key color (16 bytes), +68/+72 setup view size, +128 icon zoom, +132/+136 icon
/// view size, +196 setup window handle, +324 pan offset (Vec3), +336 copied yaw, pitch and
/// distance, +348 copied pan, +360 batch file list, +372 batch index, +376 batch folder.
/// </summary>
internal partial class Module
{
    private const int LayoutMagic = 0x594C4342;

    private static byte[] Ansi(String text)
    {
        return Encoding.UTF8.GetBytes(text + "\0");
    }

    public static unsafe void Backend_Construct(BitmapCreator.Backend* self, GAME.FileSystem* fileSystem, HWND__* setupWindow, int setupWidth, int setupHeight)
    {
        GAME.Engine* engine = (GAME.Engine*)@new((uint)sizeof(GAME.Engine));
        Engine_Construct(engine);
        Engine_SetFileSystem(engine, fileSystem);
        // The data folder is the folder the program is started in.
        _STL.String folder;
        GetWorkingDirectory(&folder);
        Engine_SetDataFolder(engine, &folder);
        String_Destroy(&folder);
        GAME.DisplayWidget* widget = (GAME.DisplayWidget*)@new((uint)sizeof(GAME.DisplayWidget));
        Engine_Initialize(engine, DisplayWidget_Construct(widget));
        *(int*)self = (int)engine;
        GAME.World* world = (GAME.World*)@new((uint)sizeof(GAME.World));
        *(int*)((nint)self + 24) = (int)world;
        *(int*)((nint)self + 28) = (int)World_GetRegion(world, 0);
        *(int*)((nint)self + 36) = (int)NormalRenderer_Construct((GAME.GraphicsNormalRenderer*)@new((uint)sizeof(GAME.GraphicsNormalRenderer)));
        *(int*)((nint)self + 80 + 8) = -1;
        LightVector_Construct((_STL.LightVector*)((nint)self + 80 + 12), null);
        Camera_Construct((GAME.Camera*)((nint)self + 200));
        Viewport_Construct((GAME.Viewport*)((nint)self + 308), 0, 0, setupWidth, setupHeight);
        *(int*)((nint)self + 68) = setupWidth;
        *(int*)((nint)self + 72) = setupHeight;
        *(int*)((nint)self + 196) = (int)setupWindow;
        *(int*)((nint)self + 128) = 1;
        Color_Construct((GAME.Color*)((nint)self + 152), 0.2f, 0.2f, 0.2f, 1f);
        Color_Construct((GAME.Color*)((nint)self + 52), 1f, 0f, 1f, 1f);
        Backend_SetViewerDirection(self, 0.6f);
        Backend_SetViewerPitch(self, 0.4f);
        Backend_SetViewerDistance(self, 5f);
        StringList_Construct((mem.StringList*)((nint)self + 360));
        String_Construct((_STL.String*)((nint)self + 376));
        CopyCamera(self);
    }

    public static unsafe void Backend_Destroy(BitmapCreator.Backend* self)
    {
        GAME.Engine* engine = (GAME.Engine*)(*(int*)self);
        GAME.GraphicsEngine* graphics = Engine_GetGraphicsEngine(engine);
        Backend_SetEnabled(self, false);
        if (*(int*)((nint)self + 32) != 0)
        {
            World_RemoveEntity((GAME.World*)(*(int*)((nint)self + 24)), (GAME.Entity*)(*(int*)((nint)self + 32)));
            ObjectManager_DestroyObject(ObjectManager_Get(), (GAME.Object*)(*(int*)((nint)self + 32)), null, 0);
        }
        GraphicsEngine_UnloadTexture(graphics, (GAME.GraphicsTexture*)(*(int*)((nint)self + 112)));
        NormalRenderer_Destroy((GAME.GraphicsNormalRenderer*)(*(int*)((nint)self + 36)));
        delete((void*)(*(int*)((nint)self + 36)));
        LightVectorBase_Destroy((_STL.LightVectorBase*)((nint)self + 80 + 12));
        StringList_Destroy((mem.StringList*)((nint)self + 360));
        String_Destroy((_STL.String*)((nint)self + 376));
        Engine_Destroy(engine);
        delete(engine);
        delete(self);
    }

    public static unsafe GAME.GraphicsCanvas* Backend_GetCanvas(BitmapCreator.Backend* self)
    {
        return GraphicsEngine_GetCanvas(Engine_GetGraphicsEngine((GAME.Engine*)(*(int*)self)));
    }

    /// <summary>
    /// The bounding box of the loaded model, or null when none is loaded.
    /// </summary>
    public static unsafe GAME.ABBox* Backend_GetModelBox(BitmapCreator.Backend* self)
    {
        int model = *(int*)((nint)self + 32);
        if (model == 0)
        {
            return null;
        }
        return GraphicsMesh_GetBoundingBox(MeshInstance_GetMesh(Actor_GetMeshInstance((GAME.Actor*)model)));
    }

    /// <summary>
    /// The centre of the loaded model's box, or the origin when none is loaded.
    /// </summary>
    public static unsafe GAME.Vec3* Backend_GetModelCentre(BitmapCreator.Backend* self, GAME.Vec3* centre)
    {
        GAME.ABBox* box = Backend_GetModelBox(self);
        Vec3_Construct(centre, 0f, 0f, 0f);
        if (box != null)
        {
            Vec3_Multiply(centre, Vec3_Add(centre, (GAME.Vec3*)box, (GAME.Vec3*)((nint)box + 12)), 0.5f);
        }
        return centre;
    }

    /// <summary>
    /// Loads a model file of the data folder into the scene in place of the previous one. A file that
    /// the object manager cannot load leaves the scene as it was.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Backend_LoadModel(BitmapCreator.Backend* self, String fileName)
    {
        GAME.ObjectManager* objects = ObjectManager_Get();
        GAME.World* world = (GAME.World*)(*(int*)((nint)self + 24));
        GAME.Object* model;
        _STL.String name;
        fixed (byte* text = Ansi(fileName))
        {
            String_Construct(&name, (sbyte*)text, null);
        }
        model = ObjectManager_LoadObject(objects, &name, 0u, false);
        String_Destroy(&name);
        if (model == null)
        {
            return false;
        }
        if (*(int*)((nint)self + 32) != 0)
        {
            World_RemoveEntity(world, (GAME.Entity*)(*(int*)((nint)self + 32)));
            ObjectManager_DestroyObject(objects, (GAME.Object*)(*(int*)((nint)self + 32)), null, 0);
        }
        GAME.WorldCoords coords;
        WorldCoords_Construct(&coords, Backend_GetRegion(self));
        World_AddEntity(world, (GAME.Entity*)model, &coords, false);
        *(int*)((nint)self + 32) = (int)model;
        if (*(byte*)((nint)self + 40) != 0)
        {
            AutoZoomCamera(self);
        }
        return true;
    }

    /// <summary>
    /// Hands yaw, pitch and distance to the engine camera at +200, orbiting the model's centre moved
    /// by the pan offset.
    /// </summary>
    public static unsafe void Backend_UpdateCamera(BitmapCreator.Backend* self)
    {
        GAME.Camera* camera = Backend_GetCamera(self);
        GAME.Coords coords = *Coords_Identity();
        GAME.Vec3 target;
        Vec3_Add((GAME.Vec3*)&coords, Backend_GetModelCentre(self, &target), (GAME.Vec3*)((nint)self + 324));
        Camera_SetCoords(camera, &coords);
        Camera_SetYaw(camera, Backend_GetCameraYaw(self));
        Camera_SetPitch(camera, Backend_GetCameraPitch(self));
        Camera_SetDistance(camera, Backend_GetCameraDistance(self));
    }

    /// <summary>
    /// Called by Backend_UpdateSize when the icon texture changes size: the setup viewport at +308
    /// becomes the largest rectangle of the icon's shape that fits the setup view, centred, so the
    /// setup view frames what the icon shows.
    /// </summary>
    public static unsafe void Backend_Resize(BitmapCreator.Backend* self, int width, int height)
    {
        int setupWidth = *(int*)((nint)self + 68);
        int setupHeight = *(int*)((nint)self + 72);
        if (width > 0 && height > 0)
        {
            float scale = Min((float)setupWidth / width, (float)setupHeight / height);
            int viewWidth = (int)(width * scale);
            int viewHeight = (int)(height * scale);
            Viewport_Construct((GAME.Viewport*)((nint)self + 308), (setupWidth - viewWidth) / 2, (setupHeight - viewHeight) / 2, viewWidth, viewHeight);
        }
    }

    /// <summary>
    /// The setup view's new size; its viewport is fitted to the icon again.
    /// </summary>
    public static unsafe void Backend_SetSetupSize(BitmapCreator.Backend* self, int width, int height)
    {
        *(int*)((nint)self + 68) = width;
        *(int*)((nint)self + 72) = height;
        Backend_Resize(self, Backend_GetWidth(self), Backend_GetHeight(self));
    }

    /// <summary>
    /// Renders the scene and the lights through the camera into the canvas's current target.
    /// </summary>
    public static unsafe void Backend_RenderScene(BitmapCreator.Backend* self, GAME.GraphicsCanvas* canvas, GAME.Viewport* viewport)
    {
        GAME.GraphicsNormalRenderer* renderer = (GAME.GraphicsNormalRenderer*)(*(int*)((nint)self + 36));
        GAME.Frustum frustum;
        GAME.Color ambient;
        NormalRenderer_SetAmbientColor(renderer, Backend_GetEnvColor(self, &ambient));
        NormalRenderer_EnableShadows(renderer, Backend_GetRenderShadows(self));
        SceneRenderer_SetScene((GAME.GraphicsSceneRenderer*)renderer, Backend_GetRegion(self), Backend_GetCamera(self), viewport, Camera_GetFrustum(Backend_GetCamera(self), &frustum, viewport));
        LightManager_AddToScene((BitmapCreator.LightManager*)((nint)self + 80), (GAME.GraphicsSceneRenderer*)renderer, Backend_GetRegion(self));
        NormalRenderer_Render(renderer, canvas, true, false);
    }

    /// <summary>
    /// Renders the icon into the texture at +112 at the output size: the chroma key color with the
    /// background alpha, and the scene inside a margin of the border width.
    /// </summary>
    public static unsafe void Backend_RenderIcon(BitmapCreator.Backend* self, GAME.GraphicsCanvas* canvas)
    {
        int texture = *(int*)((nint)self + 112);
        int width = *(int*)((nint)self + 104);
        int height = *(int*)((nint)self + 108);
        int border = *(int*)((nint)self + 44);
        if (texture != 0)
        {
            GAME.Viewport viewport;
            GAME.Color background;
            Canvas_SetRenderTarget(canvas, (GAME.RenderSurface*)GraphicsTexture_GetRenderTexture((GAME.GraphicsTexture*)texture));
            Canvas_SetViewport(canvas, Viewport_Construct(&viewport, 0, 0, width, height));
            Color_Construct(&background, (GAME.Color*)((nint)self + 52));
            *(float*)((nint)(&background) + 12) = *(int*)((nint)self + 48) / 255f;
            Canvas_SetClearColor(canvas, &background);
            Canvas_Clear(canvas, 1u, 1f);
            if (width > border * 2 && height > border * 2)
            {
                Canvas_SetViewport(canvas, Viewport_Construct(&viewport, border, border, width - border * 2, height - border * 2));
                Backend_RenderScene(self, canvas, &viewport);
            }
            Canvas_RestoreRenderTarget(canvas);
        }
    }

    /// <summary>
    /// One frame: the setup view with the light gizmos, the icon, the icon zoomed in its view and
    /// the icon at 1:1 in the preview.
    /// </summary>
    public static unsafe void Backend_Render(BitmapCreator.Backend* self)
    {
        if (*(byte*)((nint)self + 4) == 0)
        {
            return;
        }
        GAME.GraphicsCanvas* canvas = Backend_GetCanvas(self);
        GAME.Viewport* setupViewport = (GAME.Viewport*)((nint)self + 308);
        GAME.Viewport viewport;
        GAME.Color color;
        GAME.Rect source, destination;
        Backend_UpdateSize(self);
        Backend_UpdateCamera(self);
        Canvas_RestoreRenderTarget(canvas);
        Canvas_SetViewport(canvas, Viewport_Construct(&viewport, 0, 0, *(int*)((nint)self + 68), *(int*)((nint)self + 72)));
        Canvas_SetClearColor(canvas, Color_Construct(&color, 0.35f, 0.35f, 0.35f, 1f));
        Canvas_Clear(canvas, 1u, 1f);
        Canvas_SetViewport(canvas, setupViewport);
        Canvas_SetClearColor(canvas, Color_Construct(&color, (GAME.Color*)((nint)self + 52)));
        Canvas_Clear(canvas, 1u, 1f);
        Backend_RenderScene(self, canvas, setupViewport);
        LightManager_Render((BitmapCreator.LightManager*)((nint)self + 80), canvas, Backend_GetCamera(self), setupViewport);
        Canvas_SetViewport(canvas, &viewport);
        Canvas_Present(canvas, (GAME.RenderSurface*)(*(int*)((nint)self + 196)));
        Backend_RenderIcon(self, canvas);
        int texture = *(int*)((nint)self + 112);
        if (texture != 0)
        {
            int width = Backend_GetWidth(self);
            int height = Backend_GetHeight(self);
            int zoom = *(int*)((nint)self + 128);
            GAME.RenderTexture* pixels = GraphicsTexture_GetRenderTexture((GAME.GraphicsTexture*)texture);
            Rect_Construct(&source, 0f, 0f, width, height);
            Canvas_SetViewport(canvas, Viewport_Construct(&viewport, 0, 0, *(int*)((nint)self + 132), *(int*)((nint)self + 136)));
            Canvas_Clear(canvas, 1u, 1f);
            Canvas_RenderRect(canvas, &source, Rect_Construct(&destination, 0f, 0f, width * zoom, height * zoom), pixels, 0, 0, Color_Construct(&color, 1f, 1f, 1f, 1f), false);
            Canvas_Present(canvas, (GAME.RenderSurface*)(*(int*)((nint)self + 140)));
            Canvas_SetViewport(canvas, Viewport_Construct(&viewport, 0, 0, width, height));
            Canvas_RenderRect(canvas, &source, &source, pixels, 0, 0, &color, false);
            Canvas_Present(canvas, (GAME.RenderSurface*)(*(int*)((nint)self + 144)));
        }
    }

    /// <summary>
    /// The icon view's inner size and zoom set the output size (inner size / zoom), which gets a
    /// render texture of its own.
    /// </summary>
    public static unsafe void ResizeIconBox(BitmapCreator.Backend* self, int width, int height, int zoom)
    {
        GAME.GraphicsEngine* graphics = Engine_GetGraphicsEngine((GAME.Engine*)(*(int*)self));
        _STL.String name;
        *(int*)((nint)self + 128) = zoom;
        *(int*)((nint)self + 132) = width;
        *(int*)((nint)self + 136) = height;
        Backend_SetOutputWidth(self, width / zoom);
        Backend_SetOutputHeight(self, height / zoom);
        GraphicsEngine_UnloadTexture(graphics, (GAME.GraphicsTexture*)(*(int*)((nint)self + 112)));
        fixed (byte* text = Ansi("render:" + width / zoom + "x" + height / zoom))
        {
            String_Construct(&name, (sbyte*)text, null);
        }
        *(int*)((nint)self + 112) = (int)GraphicsEngine_LoadTexture(graphics, &name);
        String_Destroy(&name);
        Backend_UpdateSize(self);
    }

    public static unsafe void SetBorderWidth(BitmapCreator.Backend* self, int width)
    {
        *(int*)((nint)self + 44) = width;
    }

    public static unsafe void SetBackgroundAlpha(BitmapCreator.Backend* self, int alpha)
    {
        *(int*)((nint)self + 48) = alpha;
    }

    public static unsafe void Backend_SetChromaKey(BitmapCreator.Backend* self, float red, float green, float blue)
    {
        Color_Construct((GAME.Color*)((nint)self + 52), red, green, blue, 1f);
    }

    /// <summary>
    /// Moves the pan offset along the camera's horizontal axis by a mouse distance in pixels.
    /// </summary>
    public static unsafe void PanCameraX(BitmapCreator.Backend* self, float distance)
    {
        float step = distance * Backend_GetCameraDistance(self) * 0.002f;
        float yaw = Backend_GetCameraYaw(self);
        *(float*)((nint)self + 324) -= Cos(yaw) * step;
        *(float*)((nint)self + 332) += Sin(yaw) * step;
    }

    public static unsafe void PanCameraY(BitmapCreator.Backend* self, float distance)
    {
        *(float*)((nint)self + 328) += distance * Backend_GetCameraDistance(self) * 0.002f;
    }

    /// <summary>
    /// Centres the model and sets the shortest distance at which all eight corners of its box lie
    /// in the view. With no model loaded the camera stays as it was.
    /// </summary>
    public static unsafe void AutoZoomCamera(BitmapCreator.Backend* self)
    {
        GAME.ABBox* box = Backend_GetModelBox(self);
        if (box == null)
        {
            return;
        }
        Vec3_Construct((GAME.Vec3*)((nint)self + 324), 0f, 0f, 0f);
        for (float distance = 0.1f; distance < 50f; distance *= 1.02f)
        {
            GAME.Frustum frustum;
            GAME.Vec3 corner;
            int inside = 0;
            Backend_SetViewerDistance(self, distance);
            Backend_UpdateCamera(self);
            Camera_GetFrustum(Backend_GetCamera(self), &frustum, (GAME.Viewport*)((nint)self + 308));
            for (int index = 0; index < 8; index++)
            {
                Vec3_Construct(&corner, *(float*)((nint)box + ((index & 1) != 0 ? 12 : 0)), *(float*)((nint)box + ((index & 2) != 0 ? 16 : 4)), *(float*)((nint)box + ((index & 4) != 0 ? 20 : 8)));
                inside += Frustum_Contains(&frustum, &corner) ? 1 : 0;
            }
            if (inside == 8)
            {
                return;
            }
        }
        Backend_SetViewerDistance(self, 50f);
    }

    public static unsafe void SetAutoZoom(BitmapCreator.Backend* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)self + 40) = value;
    }

    public static unsafe void CopyCamera(BitmapCreator.Backend* self)
    {
        memmove((void*)((nint)self + 336), (void*)((nint)self + 168), 12u);
        memmove((void*)((nint)self + 348), (void*)((nint)self + 324), 12u);
    }

    public static unsafe void PasteCamera(BitmapCreator.Backend* self)
    {
        Backend_SetViewerDirection(self, *(float*)((nint)self + 336));
        Backend_SetViewerPitch(self, *(float*)((nint)self + 340));
        Backend_SetViewerDistance(self, *(float*)((nint)self + 344));
        memmove((void*)((nint)self + 324), (void*)((nint)self + 348), 12u);
    }

    /// <summary>
    /// Places the selected light on a sphere around the model, half the camera distance out: x (0 to
    /// 1 across the view) turns it around the model and y (0 to 1 down the view) raises or lowers it, from
    /// where the camera looks: the middle of the view puts it between the camera and the model.
    /// </summary>
    public static unsafe void MoveLight(BitmapCreator.Backend* self, float x, float y)
    {
        int selected = *(int*)((nint)self + 80 + 8);
        if (selected == -1)
        {
            return;
        }
        GAME.Vec3 centre, position, up;
        GAME.Coords coords;
        float radius = Backend_GetCameraDistance(self) * 0.5f;
        float yaw = Backend_GetCameraYaw(self) + (x - 0.5f) * 2f * Pi;
        float pitch = Clamp(Backend_GetCameraPitch(self) + (0.5f - y) * Pi, -1.4f, 1.4f);
        Backend_GetModelCentre(self, &centre);
        Vec3_Construct(&position, Cos(pitch) * Sin(yaw) * radius, Sin(pitch) * radius, Cos(pitch) * Cos(yaw) * radius);
        Coords_Build(&coords, Vec3_Add(&position, &position, &centre), &centre, Vec3_Construct(&up, 0f, 1f, 0f));
        TransformGizmo_SetCoords((GAME.TransformGizmo*)LightVector_At((_STL.LightVector*)((nint)self + 80 + 12), (uint)selected), &coords);
    }

    /// <summary>
    /// Gives the selected light a color; with none selected nothing changes.
    /// </summary>
    public static unsafe void Backend_SetSelectedLightColor(BitmapCreator.Backend* self, float red, float green, float blue)
    {
        int selected = *(int*)((nint)self + 80 + 8);
        if (selected != -1)
        {
            GAME.Color color;
            GraphicsLight_SetColor((GAME.GraphicsLight*)((nint)LightVector_At((_STL.LightVector*)((nint)self + 80 + 12), (uint)selected) + 68), Color_Construct(&color, red, green, blue, 1f));
        }
    }

    /// <summary>
    /// A new light (white, with the manager's shadow setting) above and in front of the origin. It
    /// becomes the selection.
    /// </summary>
    public static unsafe void LightManager_AddLight(BitmapCreator.LightManager* self)
    {
        BitmapCreator.LightManager.LightStruct light;
        GAME.GraphicsLight* graphicsLight = (GAME.GraphicsLight*)((nint)(&light) + 68);
        GAME.Coords coords;
        GAME.Vec3 position, target, up;
        _STL.LightVector* lights = (_STL.LightVector*)((nint)self + 12);
        LightStruct_Construct(&light);
        GraphicsLight_Construct(graphicsLight);
        GraphicsLight_SetType(graphicsLight, 0);
        GraphicsLight_EnableShadows(graphicsLight, *(bool*)((nint)self + 4));
        Coords_Build(&coords, Vec3_Construct(&position, 2f, 3f, 2f), Vec3_Construct(&target, 0f, 0f, 0f), Vec3_Construct(&up, 0f, 1f, 0f));
        TransformGizmo_SetCoords((GAME.TransformGizmo*)(&light), &coords);
        LightVector_FillInsert(lights, LightVector_End(lights), 1u, &light);
        *(int*)((nint)self + 8) = (int)LightVector_Size(lights) - 1;
    }

    /// <summary>
    /// Each light takes its gizmo's place in the region and goes to the renderer.
    /// </summary>
    public static unsafe void LightManager_AddToScene(BitmapCreator.LightManager* self, GAME.GraphicsSceneRenderer* renderer, GAME.Region* region)
    {
        _STL.LightVector* lights = (_STL.LightVector*)((nint)self + 12);
        for (uint index = 0; index < LightVector_Size(lights); index++)
        {
            BitmapCreator.LightManager.LightStruct* light = LightVector_At(lights, index);
            GAME.WorldCoords coords;
            WorldCoords_Construct(&coords, region, TransformGizmo_GetCoords((GAME.TransformGizmo*)light));
            GraphicsLight_SetCoords((GAME.GraphicsLight*)((nint)light + 68), &coords);
            SceneRenderer_AddLight(renderer, (GAME.GraphicsLight*)((nint)light + 68));
        }
    }

    public static unsafe void LightManager_Render(BitmapCreator.LightManager* self, GAME.GraphicsCanvas* canvas, GAME.Camera* camera, GAME.Viewport* viewport)
    {
        _STL.LightVector* lights = (_STL.LightVector*)((nint)self + 12);
        for (uint index = 0; index < LightVector_Size(lights); index++)
        {
            TransformGizmo_Render((GAME.TransformGizmo*)LightVector_At(lights, index), canvas, camera, viewport);
        }
    }

    private static unsafe _iobuf* Backend_OpenFile(String fileName, String mode)
    {
        fixed (byte* name = Ansi(fileName), modeText = Ansi(mode))
        {
            return fopen((sbyte*)name, (sbyte*)modeText);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private static unsafe bool Backend_WriteFile(GAME.BinaryWriter* writer, String fileName)
    {
        _iobuf* file = Backend_OpenFile(fileName, "wb");
        if (file == null)
        {
            return false;
        }
        uint size = BinaryWriter_GetSize(writer);
        bool written = fwrite(BinaryWriter_GetBuffer(writer), 1u, size, file) == size;
        return fclose(file) == 0 && written;
    }

    /// <summary>
    /// Renders the icon and writes it, at the output size, as an image file.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Backend_SaveIcon(BitmapCreator.Backend* self, String fileName)
    {
        GAME.GraphicsTexture* texture = (GAME.GraphicsTexture*)(*(int*)((nint)self + 112));
        if (texture == null)
        {
            return false;
        }
        GAME.Image image;
        GAME.BinaryWriter writer;
        int width = GraphicsTexture_GetWidth(texture);
        int height = GraphicsTexture_GetHeight(texture);
        Backend_UpdateCamera(self);
        Backend_RenderIcon(self, Backend_GetCanvas(self));
        Image_Construct(&image);
        Image_Create(&image, (uint)width, (uint)height, 0, GraphicsTexture_GetRenderTexture(texture));
        BinaryWriter_Construct(&writer, (uint)(width * height * 4 + 18));
        bool saved = Image_Save(&image, &writer) && Backend_WriteFile(&writer, fileName);
        BinaryWriter_Destroy(&writer);
        Image_Destroy(&image);
        return saved;
    }

    /// <summary>
    /// A layout is the magic number and version 1, the camera (yaw, pitch, distance, pan), the
    /// shadow and default-color flags, the environment color, and the lights as they are kept.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Backend_SaveLayout(BitmapCreator.Backend* self, String fileName)
    {
        GAME.BinaryWriter writer;
        _STL.LightVector* lights = (_STL.LightVector*)((nint)self + 80 + 12);
        BinaryWriter_Construct(&writer, 256u);
        BinaryWriter_WriteInt(&writer, LayoutMagic);
        BinaryWriter_WriteInt(&writer, 1);
        for (int offset = 168; offset < 180; offset += 4)
        {
            BinaryWriter_WriteFloat(&writer, *(float*)((nint)self + offset));
        }
        BinaryWriter_WriteBytes(&writer, (void*)((nint)self + 324), 12);
        BinaryWriter_WriteBool(&writer, Backend_GetRenderShadows(self));
        BinaryWriter_WriteBool(&writer, Backend_GetRenderLightsInDefaultColor(self));
        BinaryWriter_WriteBytes(&writer, (void*)((nint)self + 152), 16);
        BinaryWriter_WriteInt(&writer, (int)LightVector_Size(lights));
        BinaryWriter_WriteBytes(&writer, LightVector_Begin(lights), (int)LightVector_Size(lights) * 164);
        bool saved = Backend_WriteFile(&writer, fileName);
        BinaryWriter_Destroy(&writer);
        return saved;
    }

    /// <summary>
    /// Restores a layout written by Backend_SaveLayout. A file that is not one changes nothing and
    /// gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Backend_LoadLayout(BitmapCreator.Backend* self, String fileName)
    {
        _iobuf* file = Backend_OpenFile(fileName, "rb");
        if (file == null)
        {
            return false;
        }
        fseek(file, 0, 2);
        int size = ftell(file);
        fseek(file, 0, 0);
        byte* data = (byte*)AllocateMemory((uint)size);
        bool loaded = fread(data, 1u, (uint)size, file) == (uint)size && size >= 54 && *(int*)data == LayoutMagic && *(int*)(data + 4) == 1 && *(int*)(data + 50) >= 0 && size == 54 + *(int*)(data + 50) * 164;
        fclose(file);
        if (loaded)
        {
            _STL.LightVector* lights = (_STL.LightVector*)((nint)self + 80 + 12);
            LightVector_Erase(lights, *(int*)lights, *(int*)((nint)lights + 4));
            for (int index = 0; index < *(int*)(data + 50); index++)
            {
                LightVector_FillInsert(lights, LightVector_End(lights), 1u, (BitmapCreator.LightManager.LightStruct*)(data + 54 + index * 164));
            }
            *(int*)((nint)self + 80 + 8) = -1;
            Backend_SetViewerDirection(self, *(float*)(data + 8));
            Backend_SetViewerPitch(self, *(float*)(data + 12));
            Backend_SetViewerDistance(self, *(float*)(data + 16));
            memmove((void*)((nint)self + 324), data + 20, 12u);
            Backend_SetRenderShadows(self, data[32] != 0);
            Backend_SetRenderLightsInDefaultColor(self, data[33] != 0);
            memmove((void*)((nint)self + 152), data + 34, 16u);
        }
        FreeMemory(data);
        return loaded;
    }

    /// <summary>
    /// Lists the model files of the data folder, sorted, for CameraNextBatch to save one icon each
    /// into the folder.
    /// </summary>
    public static unsafe void Backend_StartBatch(BitmapCreator.Backend* self, String folder)
    {
        mem.StringList* files = (mem.StringList*)((nint)self + 360);
        _STL.String directory;
        StringList_Destroy(files);
        StringList_Construct(files);
        String_Construct(&directory);
        FileSystem_GetFilesInDirectory(Engine_GetFileSystem((GAME.Engine*)(*(int*)self)), files, &directory);
        String_Destroy(&directory);
        SortStrings(StringVector_Begin((_STL.StringVector*)files), StringVector_End((_STL.StringVector*)files));
        *(int*)((nint)self + 372) = 0;
        fixed (byte* text = Ansi(folder))
        {
            String_Assign((_STL.String*)((nint)self + 376), (sbyte*)text);
        }
    }

    /// <summary>
    /// Loads the next model of the batch, renders it with the current settings and saves its icon,
    /// named after the model. Returns false, with the list emptied, once no model is left.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool CameraNextBatch(BitmapCreator.Backend* self)
    {
        _STL.StringVector* files = (_STL.StringVector*)((nint)self + 360);
        while ((uint)(*(int*)((nint)self + 372)) < StringVector_Size(files))
        {
            String name = new String(String_CStr(StringVector_At(files, (uint)(*(int*)((nint)self + 372))++)));
            if (name.ToLower().EndsWith(".msh") && Backend_LoadModel(self, name))
            {
                Backend_SaveIcon(self, Path.Combine(new String(String_CStr((_STL.String*)((nint)self + 376))), Path.GetFileNameWithoutExtension(name) + ".tga"));
                Backend_UpdateRenderProgress(self);
                return true;
            }
        }
        StringList_Destroy((mem.StringList*)files);
        StringList_Construct((mem.StringList*)files);
        return false;
    }
}
