// Opaque native value types: no fields, sized from how the code reaches into them (see the offsets in
// Module.cs) and, for engine types, from the stand-in in stubs/.
using System.Runtime.InteropServices;

namespace GAME {
    /// <summary>
    /// With no fields, Size alone fixes each struct's byte count. Pointer arithmetic and sizeof on
    /// these types step by exactly that amount, so changing a Size shifts every array stride and
    /// offset built on it.
    /// </summary>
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
    /// <summary>
    /// Is 72 bytes long. SceneRenderer_Destroy treats +24 as a 12-byte RenderableList and +36 as a
    /// 12-byte LightList, so those two members fill bytes 24 to 47 of the 72.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 72)] public struct GraphicsSceneRenderer {
        [StructLayout(LayoutKind.Sequential, Size = 36)] public struct RenderableEntry { }
    }
}

namespace _STL {
    /// <summary>
    /// The members in Stl.cs store addresses in int. A Size of 4 therefore holds one address word,
    /// and a Size of 12 holds three.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct _List_iterator_base { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct _List_node_base { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct _String_reserve_t { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct __false_type { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct __true_type { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Allocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct StringAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct StringListIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct StringLinkedList { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct EntityAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct ResourceTree { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct UintAllocator { }
    /// <summary>
    /// Holds three address words: begin at +0, end at +4 and the end of capacity at +8.
    /// UintVector_Assign counts elements as the byte span shifted right by 2, so a 40-byte span is
    /// 10 uints. It allocates a new block only when the source count exceeds that capacity.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct UintVector { }
    /// <summary>
    /// Has the same three-word layout. StringVector_Destroy destroys the strings from begin to end
    /// first and only then frees the block through the base. Freeing the block first would leave
    /// the strings to be destroyed in released memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct StringVector { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct EntityVector { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct RenderableVector { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct GraphicsLightVector { }
    /// <summary>
    /// Is one word, the header node address at +0. Tree_Destroy does nothing when that word is
    /// zero. Otherwise it erases the nodes from the root down and then frees the header as a
    /// 68-byte node.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct Tree { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct StringListConstIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct Lock { }
    /// <summary>
    /// Vectors are cast to their base types in place, so each base must keep the same size and word
    /// layout as its vector.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct UintVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct StringVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct EntityVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct RenderableVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct GraphicsLightVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct TreeNodeHolder { }
    /// <summary>
    /// Holds the next link at +0, the previous link at +4 and a 12-byte String at +8, which makes 8
    /// + 12 = 20 bytes. That is the size StringLinkedList_CreateNode allocates and
    /// StringListBase_Clear frees.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)] public struct StringListNode { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct ListNodeAllocator { }
    /// <summary>
    /// Holds one word, the sentinel node address. The list is empty when the sentinel's next and
    /// previous links both point back at the sentinel itself, which is the state
    /// StringListBase_Clear leaves it in.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct StringListBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct UintAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct StringAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct EntityAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct RenderableAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct GraphicsLightAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct TreeNodeAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct ListNodeAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct RenderableAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct GraphicsLightAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct TreeNodeAllocator { }
    /// <summary>
    /// Uses the same 68 bytes that Tree_Destroy passes when it frees the header, so the header and
    /// the value nodes share one size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 68)] public struct TreeNode { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct TreeValue { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct RegionVector { }
    /// <summary>
    /// The sort routines take this one-byte value but compare strings with StringLessThan.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct StringLess { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct LightAllocator { }
    /// <summary>
    /// Uses the begin, end and capacity-end words, with a stride of 164 bytes.
    /// LightVector_FillInsert derives the capacity as (capacity end - begin) / 164, so an 820-byte
    /// span holds 5 lights.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct LightVector { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct LightVectorBase { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct LightAllocProxy { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct random_access_iterator_tag { }
    /// <summary>
    /// Is 12 bytes, the stride StringVector_AllocateAndCopy uses. It allocates __n * 12 bytes and
    /// advances its int source cursor by 12 for each copied string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct String { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] public struct ios_base {
        [StructLayout(LayoutKind.Sequential, Size = 1)] public struct Init { }
        [StructLayout(LayoutKind.Sequential, Size = 1)] public struct _Loc_init { }
    }
}

namespace mem {
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct UintList { }
    /// <summary>
    /// Has the 12-byte size that lets the list at +24 in GraphicsSceneRenderer end exactly where
    /// the one at +36 begins.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct StringList { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct RenderableList { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct LightList { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct ResourceMap { }
}

namespace BitmapCreator {
    [StructLayout(LayoutKind.Sequential, Size = 400)] public struct Backend { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] public struct LightManager {
        /// <summary>
        /// Is moved as raw bytes, by struct assignment and memmove, with no constructor or
        /// destructor. When 2 lights are inserted into a full vector of 3, the new capacity is
        /// max(3 * 2, 3 + 2) = 6, an allocation of 6 * 164 = 984 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 164)] public struct LightStruct { }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 32)] public struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct _s__ThrowInfo { }
