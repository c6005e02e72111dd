// Opaque native value types, as a C++/CLI decompiler gives them: no fields, sized from how the code
// reaches into them (see the offsets in Module.cs) and, for engine types, from the stand-in in stubs/.
using System.Runtime.InteropServices;

namespace GAME {
    [StructLayout(LayoutKind.Sequential, Size = 24)] public struct ABBox { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Actor { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BackendScene { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BinaryReader { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct BinaryWriter { }
    [StructLayout(LayoutKind.Sequential, Size = 108)] public struct Camera { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Color { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] public struct Coords { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct DebugRenderManager { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct DisplayWidget { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] public struct Engine { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Entity { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct FileSystem { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] public struct Frustum { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct GraphicsCanvas { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct GraphicsEngine { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct GraphicsEngineSettings { }
    [StructLayout(LayoutKind.Sequential, Size = 96)] public struct GraphicsLight { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct GraphicsMesh { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct GraphicsMeshInstance { }
    [StructLayout(LayoutKind.Sequential, Size = 72)] public struct GraphicsNormalRenderer { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct GraphicsTexture { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Image { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct IntVec3 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Level { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct LoadTable { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Object { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct ObjectManager { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct RTTI_ClassInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Rect { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Region { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct RenderDevice { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct RenderSurface { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct RenderTexture { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Timer { }
    [StructLayout(LayoutKind.Sequential, Size = 68)] public struct TransformGizmo { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct Vec2 { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct Vec3 { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct Viewport { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] public struct World { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] public struct WorldCoords { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct WorldFrustum { }
    [StructLayout(LayoutKind.Sequential, Size = 72)] public struct GraphicsSceneRenderer {
        [StructLayout(LayoutKind.Sequential, Size = 36)] public struct RenderableEntry { }
    }
}

namespace _STL {
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct _List_iterator_base { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct _List_node_base { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct _String_reserve_t { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct __false_type { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct __true_type { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct at { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct bd { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct be { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct bg { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct bk { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct bo { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct bz { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct ca { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct cb { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct cc { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct cd { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct ce { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct cf { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct co { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct cp { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct cr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct cs { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct ct { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct cu { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct cv { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct cw { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] public struct cz { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct da { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct db { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct de { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct df { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct dg { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct dh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct di { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct dj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct dk { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct dm { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct dn { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct dp { }
    [StructLayout(LayoutKind.Sequential, Size = 68)] public struct dq { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct dt { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct eb { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct ew { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct fa { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct fb { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct fc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct fd { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct random_access_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct s { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct ios_base {
        [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Init { }
        [StructLayout(LayoutKind.Sequential, Size = 1)] public struct _Loc_init { }
    }
}

namespace mem {
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct aj { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct aw { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct bl { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct bm { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct bn { }
}

namespace BitmapCreator {
    [StructLayout(LayoutKind.Sequential, Size = 400)] public struct Backend { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] public struct LightManager {
        [StructLayout(LayoutKind.Sequential, Size = 164)] public struct LightStruct { }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 32)] public struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct _s__ThrowInfo { }
