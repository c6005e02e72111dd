/*
 * Declares the native functions this program calls and implements managed helpers that read and
 * write native objects at fixed byte offsets. The natives cover C runtime file and memory
 * routines, engine rendering, camera, world, string and file-system calls. The helpers fall into
 * three groups. The first is container plumbing: vectors stored as begin, end and end-of-storage
 * pointer triples, a circular string list with a sentinel node, and a tree with 68-byte nodes. The
 * second is the backend's camera, drag, size, window, snap and shadow fields, and the third is the
 * light manager's walk over its 164-byte light records. Pointers are kept and compared as 32-bit
 * ints, so every offset here follows a 32-bit layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module
{
    /// <summary>
    /// Every trivial copy helper below goes through memmove. Unlike memcpy, it gives defined
    /// results when source and destination overlap, which the backward copies need when shifting a
    /// range within one buffer.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* memmove(void* destination, void* source, uint count);

    /// <summary>
    /// Per the C standard, strncpy writes exactly count bytes. It pads with zeros when the source
    /// is shorter, and leaves the result unterminated when the source is count bytes or longer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strncpy(sbyte* destination, sbyte* source, uint count);

    /// <summary>
    /// Returns a pointer to the last occurrence of the character in the terminated text, or null
    /// when it is absent; passing zero finds the terminator itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* strrchr(sbyte* text, int character);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Vec3* Vec3_Assign(GAME.Vec3* self, GAME.Vec3* other);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Coords* Coords_Set(GAME.Coords* self, GAME.Vec3* first, GAME.Vec3* second, GAME.Vec3* third);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern float Sin(float value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern float Cos(float value);

    /// <summary>
    /// Backend_UpdateRenderProgress calls this with the value 100 on the entity stored in the
    /// backend, and only when that entity pointer is nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void NotifyProgress(GAME.Entity* target, int value);

    /// <summary>
    /// Closes a stream from fopen and returns zero on success or EOF on failure; the stream pointer
    /// must not be used afterwards.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fclose(_iobuf* stream);

    /// <summary>
    /// Together with BinaryWriter_GetBuffer this gives the byte count and start address of a
    /// writer's data, the pair of values an fwrite of that data takes.
    /// </summary>
    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint BinaryWriter_GetSize(GAME.BinaryWriter* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* BinaryWriter_GetBuffer(GAME.BinaryWriter* self);

    /// <summary>
    /// Returns the number of whole items written, which is less than count when an error stops the
    /// write; with size 1 this is simply the byte count.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fwrite(void* buffer, uint size, uint count, _iobuf* stream);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* String_CStr(_STL.String* self);

    /// <summary>
    /// Per the C standard, fopen returns null when the file can't be opened. The result must be
    /// checked before it reaches fread, fwrite, ftell, fseek or fclose.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _iobuf* fopen(sbyte* fileName, sbyte* mode);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Image_Destroy(GAME.Image* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BinaryWriter_Destroy(GAME.BinaryWriter* self);

    /// <summary>
    /// The U1 return marshaling reads a single-byte native bool. Without it, the default bool
    /// marshaling would read a four-byte Win32 BOOL.
    /// </summary>
    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Image_Save(GAME.Image* self, GAME.BinaryWriter* writer);

    /// <summary>
    /// The _Construct entries initialize an object in storage the caller already owns, passed as
    /// self. The matching _Destroy must run before that storage is released.
    /// </summary>
    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.BinaryWriter* BinaryWriter_Construct(GAME.BinaryWriter* self, uint size);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Image_Create(GAME.Image* self, uint width, uint height, int format, void* data);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Image* Image_Construct(GAME.Image* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsEngine* Engine_GetGraphicsEngine(GAME.Engine* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.RenderDevice* GraphicsEngine_GetRenderDevice(GAME.GraphicsEngine* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Frustum_Contains(GAME.Frustum* self, GAME.Vec3* point);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ABBox_AddPoint(GAME.ABBox* self, GAME.Vec3* point);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsMeshInstance* Actor_GetMeshInstance(GAME.Actor* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsMesh* MeshInstance_GetMesh(GAME.GraphicsMeshInstance* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.ABBox* GraphicsMesh_GetBoundingBox(GAME.GraphicsMesh* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_SetRenderTarget(GAME.GraphicsCanvas* self, GAME.RenderSurface* surface);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_RestoreRenderTarget(GAME.GraphicsCanvas* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.RenderTexture* GraphicsTexture_GetRenderTexture(GAME.GraphicsTexture* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_RenderRect(GAME.GraphicsCanvas* self, GAME.Rect* source, GAME.Rect* destination, GAME.RenderTexture* texture, int mode, int flags, GAME.Color* color, bool filter);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Rect* GraphicsTexture_GetRect(GAME.GraphicsTexture* self, GAME.Rect* rect);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Viewport* Viewport_Construct(GAME.Viewport* self, int x, int y, int width, int height);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_SetViewport(GAME.GraphicsCanvas* self, GAME.Viewport* viewport);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Viewport* Canvas_GetViewport(GAME.GraphicsCanvas* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_Clear(GAME.GraphicsCanvas* self, uint flags, float depth);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_SetClearColor(GAME.GraphicsCanvas* self, GAME.Color* color);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Canvas_BeginScene(GAME.GraphicsCanvas* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_Present(GAME.GraphicsCanvas* self, GAME.RenderSurface* surface);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsCanvas* GraphicsEngine_GetCanvas(GAME.GraphicsEngine* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Camera_SetCoords(GAME.Camera* self, GAME.Coords* coords);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Coords* Coords_Construct(GAME.Coords* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void String_Destroy(_STL.String* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BinaryWriter_WriteBool(GAME.BinaryWriter* self, bool value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BinaryWriter_WriteInt(GAME.BinaryWriter* self, int value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BinaryWriter_WriteFloat(GAME.BinaryWriter* self, float value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BinaryWriter_WriteBytes(GAME.BinaryWriter* self, void* data, int size);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* Allocate(uint size);

    /// <summary>
    /// Deallocate takes the byte size as well as the pointer. Every container release in this file
    /// passes end-of-storage minus begin, rounded down to whole elements, so the size matches what
    /// was allocated.
    /// </summary>
    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Deallocate(void* pointer, uint size);

    /// <summary>
    /// Several overloads share the managed name String_Construct, and EntryPoint binds each to its
    /// own export. This one binds to String_ConstructCopy and the no-argument one to
    /// String_ConstructEmpty. The text-and-allocator overload keeps the plain name.
    /// </summary>
    [DllImport("enginestub", EntryPoint = "String_ConstructCopy")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Construct(_STL.String* self, _STL.String* other);

    /// <summary>
    /// Frees a whole heap object. String_DeletingDestructor calls it after destroying a string when
    /// the low flag bit asks for the memory to go too.
    /// </summary>
    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* pointer);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Assign(_STL.String* self, _STL.String* other);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GraphicsTexture_GetHeight(GAME.GraphicsTexture* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GraphicsTexture_GetWidth(GAME.GraphicsTexture* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Frustum* Camera_GetFrustum(GAME.Camera* self, GAME.Frustum* frustum, GAME.Viewport* viewport);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BinaryReader_Destroy(GAME.BinaryReader* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeMemory(void* pointer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.BinaryReader* BinaryReader_Construct(GAME.BinaryReader* self, void* data, uint size);

    /// <summary>
    /// Returns the number of whole items read, which can be below count at end of file or on error;
    /// the buffer must hold size times count bytes.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fread(void* buffer, uint size, uint count, _iobuf* stream);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateMemory(uint size);

    /// <summary>
    /// Returns the current byte position, or -1 on failure, per the C standard. Seeking to the end
    /// and calling this is the usual way to learn a file's length before fread.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ftell(_iobuf* stream);

    /// <summary>
    /// Per the C standard, origin 0 counts from the start, 1 from the current position and 2 from
    /// the end. The call returns zero on success and nonzero on failure.
    /// </summary>
    [DllImport("libc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fseek(_iobuf* stream, int offset, int origin);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* state, int result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* exception, void* storage);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* exception);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* exception, void* type, int adjectives, void* handler);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsTexture* GraphicsEngine_LoadTexture(GAME.GraphicsEngine* self, _STL.String* fileName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint String_Hash(_STL.String* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.LoadTable* ObjectManager_GetLoadTable(GAME.ObjectManager* self, _STL.String* name);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Allocator_Destroy(_STL.Allocator* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.ObjectManager* ObjectManager_Get();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.LoadTable* ObjectManager_GetResourceTable(GAME.ObjectManager* self, _STL.String* name);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Construct(_STL.String* self, sbyte* text, _STL.Allocator* allocator);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.Allocator* Allocator_Construct(_STL.Allocator* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GraphicsEngine_UnloadTexture(GAME.GraphicsEngine* self, GAME.GraphicsTexture* texture);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetWorkingDirectory(_STL.String* result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MessageBoxA(HWND__* window, sbyte* text, sbyte* caption, uint type);

    /// <summary>
    /// Binds to String_AssignText, so this overload assigns from terminated text while the overload
    /// above assigns from another string object.
    /// </summary>
    [DllImport("enginestub", EntryPoint = "String_AssignText")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Assign(_STL.String* self, sbyte* text);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.WorldCoords* WorldCoords_Construct(GAME.WorldCoords* self, GAME.Region* region);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool World_AddEntity(GAME.World* self, GAME.Entity* entity, GAME.WorldCoords* coords, bool flag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GraphicsMesh_GetCount(GAME.GraphicsMesh* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ClassInfo_IsA(GAME.RTTI_ClassInfo* self, GAME.RTTI_ClassInfo* other);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Object* ObjectManager_LoadObject(GAME.ObjectManager* self, _STL.String* fileName, uint id, bool flag);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ObjectManager_DestroyObject(GAME.ObjectManager* self, GAME.Object* target, sbyte* file, int line);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void World_RemoveEntity(GAME.World* self, GAME.Entity* entity);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Region_SetLevel(GAME.Region* self, GAME.Level* level);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool Level_Load(GAME.Level* self, bool flag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Level_SetSize(GAME.Level* self, GAME.Vec2* size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Level* Level_Construct(GAME.Level* self, GAME.Region* region);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint size);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Region* World_GetRegion(GAME.World* self, int index);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.IntVec3* IntVec3_Construct(GAME.IntVec3* self, int x, int y, int z);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int World_AddLevel(GAME.World* self, GAME.Level* level, GAME.IntVec3* position);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Camera_SetDistance(GAME.Camera* self, float value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Camera_SetPitch(GAME.Camera* self, float value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Camera_SetYaw(GAME.Camera* self, float value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern float ClampAngle(float angle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Viewport* Viewport_Construct(GAME.Viewport* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Camera* Camera_Construct(GAME.Camera* self);

    [DllImport("enginestub", EntryPoint = "String_ConstructEmpty")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Construct(_STL.String* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.DisplayWidget* DisplayWidget_Construct(GAME.DisplayWidget* self);

    /// <summary>
    /// Case-insensitive comparison of two terminated strings. Zero means equal ignoring case, and
    /// the sign gives the order otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _stricmp(sbyte* first, sbyte* second);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.FileSystem* Engine_GetFileSystem(GAME.Engine* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FileSystem_GetFilesInDirectory(GAME.FileSystem* self, mem.StringList* files, _STL.String* directory);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.RenderTexture* NormalRenderer_Render(GAME.GraphicsNormalRenderer* self, GAME.GraphicsCanvas* canvas, bool first, bool second);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void NormalRenderer_EnableShadows(GAME.GraphicsNormalRenderer* self, bool value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SceneRenderer_SetScene(GAME.GraphicsSceneRenderer* self, GAME.Region* region, GAME.Camera* camera, GAME.Viewport* viewport, GAME.Frustum* frustum);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void NormalRenderer_SetAmbientColor(GAME.GraphicsNormalRenderer* self, GAME.Color* color);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void NormalRenderer_SetOption(GAME.GraphicsNormalRenderer* self, bool value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Coords* Camera_GetCoords(GAME.Camera* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsNormalRenderer* NormalRenderer_Construct(GAME.GraphicsNormalRenderer* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DebugRenderManager_Render(GAME.DebugRenderManager* self, GAME.GraphicsCanvas* canvas, GAME.Region* region, GAME.Camera* camera, GAME.Viewport* viewport);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.DebugRenderManager* DebugRenderManager_Get();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DebugRenderManager_AddBox(GAME.DebugRenderManager* self, GAME.Region* region, GAME.ABBox* box, GAME.Color* color);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Canvas_DrawRect(GAME.GraphicsCanvas* self, GAME.Rect* rect, bool filled);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Append(_STL.String* self, _STL.String* other);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_FixPath(_STL.String* result, _STL.String* path, bool flag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Append(_STL.String* self, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.ios_base._Loc_init* LocInit_Construct(_STL.ios_base._Loc_init* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.ios_base.Init* IosInit_Construct(_STL.ios_base.Init* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitializer1();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitializer2();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitializer3();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitializer4();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool FileSystem_CreateFile(GAME.FileSystem* self, int mode, _STL.String* fileName, sbyte* data, bool first, bool second, bool third);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Replace(_STL.String* self, _STL.String* other, uint position, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Erase(_STL.String* self, uint position, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint String_FindLast(_STL.String* self, sbyte character, uint position);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_Update(GAME.Engine* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_Render(GAME.Engine* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetWorldFrustum(GAME.Engine* self, GAME.WorldFrustum* frustum, bool flag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.WorldFrustum* WorldFrustum_Construct(GAME.WorldFrustum* self, GAME.Region* region, GAME.Frustum* frustum);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* String_End(_STL.String* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* String_Begin(_STL.String* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CompareRanges(sbyte* first1, sbyte* last1, sbyte* first2, sbyte* last2);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void String_Swap(_STL.String* self, _STL.String* other);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* String_Data(_STL.String* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CopyString(sbyte* destination, sbyte* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Lock_Enter(_STL.Lock* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Allocator_Deallocate(_STL.Allocator* self, sbyte* pointer, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void String_Set(_STL.String* self, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* Allocator_Allocate(_STL.Allocator* self, uint count, void* hint);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint String_Capacity(_STL.String* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Lock_Leave(_STL.Lock* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint String_MaxSize(_STL.String* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint String_Length(_STL.String* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Concat(_STL.String* self, _STL.String* other);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* String_Construct(_STL.String* self, _STL._String_reserve_t reserve, uint capacity, _STL.Allocator* allocator);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.Allocator* String_GetAllocator(_STL.String* self, _STL.Allocator* allocator);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint StringLength(sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GraphicsEngineSettings_Destroy(GAME.GraphicsEngineSettings* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_Initialize(GAME.Engine* self, GAME.DisplayWidget* widget);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_Poll(GAME.Engine* self);

    /// <summary>
    /// Win32 returns a module handle, or null when the library can't be found or loaded.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* LoadLibraryA(sbyte* fileName);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetFileSystem(GAME.Engine* self, GAME.FileSystem* fileSystem);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetBaseFolder(GAME.Engine* self, _STL.String* folder);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetDataFolder(GAME.Engine* self, _STL.String* folder);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetUserFolder(GAME.Engine* self, _STL.String* folder);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetToolsFolder(GAME.Engine* self, _STL.String* folder);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetModFolder(GAME.Engine* self, _STL.String* folder);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* Engine_GetBaseFolder(GAME.Engine* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_SetSaveFolder(GAME.Engine* self, _STL.String* folder);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Engine* Engine_Construct(GAME.Engine* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsEngineSettings* GraphicsEngineSettings_Construct(GAME.GraphicsEngineSettings* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void BreakUpDirectoryList(_STL.String* list, mem.StringList* directories);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* GetFixedPath(_STL.String* result, sbyte* path);

    /// <summary>
    /// Win32 copies the named key's value from the INI file into buffer, or defaultValue when the
    /// key is missing. It returns the number of characters copied, excluding the terminator, and
    /// truncates to fit size.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetPrivateProfileStringA(sbyte* section, sbyte* key, sbyte* defaultValue, sbyte* buffer, uint size, sbyte* fileName);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe _STL.String* GetMyDocumentsFolder(_STL.String* result);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.FileSystem* FileSystem_Construct(GAME.FileSystem* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FileSystem_Destroy(GAME.FileSystem* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void Engine_Destroy(GAME.Engine* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitializer5();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeInitializer6();

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.TransformGizmo* TransformGizmo_Construct(GAME.TransformGizmo* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool TransformGizmo_Mouse(GAME.TransformGizmo* self, GAME.Camera* camera, GAME.Viewport* viewport, int button, int state, GAME.Vec2* position);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool TransformGizmo_MouseMove(GAME.TransformGizmo* self, GAME.Camera* camera, GAME.Viewport* viewport, GAME.Vec2* position);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Coords* TransformGizmo_GetCoords(GAME.TransformGizmo* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DebugRenderManager_AddBox(GAME.DebugRenderManager* self, GAME.ABBox* box, GAME.Color* color);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void TransformGizmo_Render(GAME.TransformGizmo* self, GAME.GraphicsCanvas* canvas, GAME.Camera* camera, GAME.Viewport* viewport);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SceneRenderer_AddLight(GAME.GraphicsSceneRenderer* self, GAME.GraphicsLight* light);

    /// <summary>
    /// Binds to WorldCoords_ConstructAt. This overload also takes a Coords, unlike the region-only
    /// WorldCoords_Construct above.
    /// </summary>
    [DllImport("enginestub", EntryPoint = "WorldCoords_ConstructAt")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.WorldCoords* WorldCoords_Construct(GAME.WorldCoords* self, GAME.Region* region, GAME.Coords* coords);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GraphicsLight_SetCoords(GAME.GraphicsLight* self, GAME.WorldCoords* coords);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Coords* Coords_Build(GAME.Coords* self, GAME.Vec3* first, GAME.Vec3* second, GAME.Vec3* third);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GraphicsLight_EnableShadows(GAME.GraphicsLight* self, bool value);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GraphicsLight_SetColor(GAME.GraphicsLight* self, GAME.Color* color);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GraphicsLight_SetType(GAME.GraphicsLight* self, int type);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.GraphicsLight* GraphicsLight_Construct(GAME.GraphicsLight* self);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void TransformGizmo_SetCoords(GAME.TransformGizmo* self, GAME.Coords* coords);

    [DllImport("enginestub")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe GAME.Coords* Coords_Identity();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeFinalizer1();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeFinalizer2();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeFinalizer3();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void NativeFinalizer4();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint _WinMainCRTStartup();

    /// <summary>
    /// Placement form of operator new: it hands back _Where unchanged and ignores the size, so the
    /// object is built in memory the caller already has.
    /// </summary>
    public static unsafe void* @new(uint __unnamed0, void* _Where)
    {
        return _Where;
    }

    public static unsafe void delete(void* __unnamed0, void* __unnamed1)
    {
    }

    /// <summary>
    /// Copies the bytes of [first, last) to result and returns one past the last byte written.
    /// Example: a 12-byte range copied to 0x2000 returns 0x200C. When first equals last nothing is
    /// copied and result comes back unchanged.
    /// </summary>
    public static unsafe void* CopyTrivial(void* __first, void* __last, void* __result)
    {
        void* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            // memmove returns its destination, so adding size yields the end of the copied block
            // rather than its start.
            end = (void*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// A list iterator is just the node pointer stored as an int in its first four bytes.
    /// </summary>
    [SpecialName]
    public static unsafe _STL._List_iterator_base* ListIterator_Construct(_STL._List_iterator_base* self, _STL._List_node_base* __x)
    {
        *(int*)self = (int)__x;
        return self;
    }

    /// <summary>
    /// Two iterators differ exactly when their stored node pointers differ; nothing past the first
    /// four bytes is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool ListIterator_NotEquals(_STL._List_iterator_base* self, _STL._List_iterator_base* __y)
    {
        int differs;
        if (*(int*)self == *(int*)__y)
        {
            differs = 0;
        }
        else
        {
            differs = 1;
        }
        return differs != 0;
    }

    /// <summary>
    /// Rect layout is four floats: x at 0, y at 4, width at 8 and height at 12.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Rect* Rect_Construct(GAME.Rect* self, float inX, float inY, float _xSize, float _ySize)
    {
        *(float*)self = inX;
        *(float*)((nint)self + 4) = inY;
        *(float*)((nint)self + 8) = _xSize;
        *(float*)((nint)self + 12) = _ySize;
        return self;
    }

    /// <summary>
    /// Vec2 layout is x at offset 0 and y at offset 4.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Vec2* Vec2_Construct(GAME.Vec2* self, float x, float y)
    {
        *(float*)self = x;
        *(float*)((nint)self + 4) = y;
        return self;
    }

    /// <summary>
    /// Returns x only when it is strictly smaller. On a tie, or when either value is NaN, the
    /// comparison fails and y is returned.
    /// </summary>
    public static float Min(float x, float y)
    {
        if (x < y)
        {
            return x;
        }
        return y;
    }

    /// <summary>
    /// Returns x only when it is strictly larger. On a tie, or when either value is NaN, y is
    /// returned.
    /// </summary>
    public static float Max(float x, float y)
    {
        if (x > y)
        {
            return x;
        }
        return y;
    }

    /// <summary>
    /// Raises x to min first, then caps the result at max. Clamp(5, 0, 3) gives 3 and Clamp(-2, 0,
    /// 3) gives 0. If min exceeds max, max wins. A NaN x fails the first test and becomes min.
    /// </summary>
    public static float Clamp(float x, float min, float max)
    {
        float low;
        if (x > min)
        {
            low = x;
        }
        else
        {
            low = min;
        }
        float result;
        if (low < max)
        {
            result = low;
        }
        else
        {
            result = max;
        }
        return result;
    }

    /// <summary>
    /// The no-argument constructor writes nothing, so the three floats hold whatever bytes the
    /// storage already had.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Vec3* Vec3_Construct(GAME.Vec3* self)
    {
        return self;
    }

    /// <summary>
    /// Vec3 layout is x at 0, y at 4 and z at 8.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Vec3* Vec3_Construct(GAME.Vec3* self, float x, float y, float z)
    {
        *(float*)self = x;
        *(float*)((nint)self + 4) = y;
        *(float*)((nint)self + 8) = z;
        return self;
    }

    /// <summary>
    /// Sets self to left plus right, component by component. The y and z sums are read into locals
    /// before any write, and x is read in the same statement that writes it, so self may be the
    /// same vector as left or right.
    /// </summary>
    public static unsafe GAME.Vec3* Vec3_Add(GAME.Vec3* self, GAME.Vec3* left, GAME.Vec3* right)
    {
        float sumY;
        float sumZ = *(float*)((nint)left + 8) + *(float*)((nint)right + 8);
        sumY = *(float*)((nint)left + 4) + *(float*)((nint)right + 4);
        *(float*)self = *(float*)left + *(float*)right;
        *(float*)((nint)self + 4) = sumY;
        *(float*)((nint)self + 8) = sumZ;
        return self;
    }

    /// <summary>
    /// Scales each component by factor and returns self. As in Vec3_Add, every input component is
    /// read before the matching output is written, so self may equal vector.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Vec3* Vec3_Multiply(GAME.Vec3* self, GAME.Vec3* vector, float factor)
    {
        float productY;
        float productZ = *(float*)((nint)vector + 8) * factor;
        productY = *(float*)((nint)vector + 4) * factor;
        *(float*)self = *(float*)vector * factor;
        *(float*)((nint)self + 4) = productY;
        *(float*)((nint)self + 8) = productZ;
        return self;
    }

    /// <summary>
    /// The list has the same layout as the vector of uints, so assignment is handed to
    /// UintVector_Assign, and self is returned so assignments can chain.
    /// </summary>
    [SpecialName]
    public static unsafe mem.UintList* UintList_Assign(mem.UintList* self, mem.UintList* other)
    {
        UintVector_Assign((_STL.UintVector*)self, (_STL.UintVector*)other);
        return self;
    }

    /// <summary>
    /// Like the empty Vec3 constructor, this leaves the four channels as they were in memory.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Color* Color_Construct(GAME.Color* self)
    {
        return self;
    }

    /// <summary>
    /// Color layout is four floats in the order red, green, blue, alpha, at offsets 0, 4, 8 and 12.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Color* Color_Construct(GAME.Color* self, float _r, float _g, float _b, float _a)
    {
        *(float*)self = _r;
        *(float*)((nint)self + 4) = _g;
        *(float*)((nint)self + 8) = _b;
        *(float*)((nint)self + 12) = _a;
        return self;
    }

    /// <summary>
    /// Copies all 16 bytes of the source color channel by channel; source and destination may be
    /// the same object.
    /// </summary>
    [SpecialName]
    public static unsafe GAME.Color* Color_Construct(GAME.Color* self, GAME.Color* color)
    {
        *(float*)self = *(float*)color;
        *(float*)((nint)self + 4) = *(float*)((nint)color + 4);
        *(float*)((nint)self + 8) = *(float*)((nint)color + 8);
        *(float*)((nint)self + 12) = *(float*)((nint)color + 12);
        return self;
    }

    [SpecialName]
    public static unsafe GAME.ABBox* ABBox_Construct(GAME.ABBox* self)
    {
        return self;
    }

    /// <summary>
    /// The list is laid out as the vector of strings, so its destruction is the vector's.
    /// </summary>
    public static unsafe void StringList_Destroy(mem.StringList* self)
    {
        StringVector_Destroy((_STL.StringVector*)self);
    }

    /// <summary>
    /// Backend layout used below: flags at 4, 76 and 77; size fields at 8 to 20; region at 28; the
    /// light manager at 80; output size at 104 and 108; texture at 112. Snap values sit at 116 to
    /// 124, window handles at 140 and 144, the progress entity at 148 and the colour at 152. Camera
    /// state is at 168 to 192, the camera at 200 and the viewport at 308.
    /// </summary>
    public static unsafe void Backend_SetEnabled(BitmapCreator.Backend* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)self + 4) = value;
    }

    /// <summary>
    /// The output width at 104 and output height at 108 are separate from the texture size fields
    /// at 8 and 12 that Backend_UpdateSize maintains.
    /// </summary>
    public static unsafe void Backend_SetOutputWidth(BitmapCreator.Backend* self, int value)
    {
        *(int*)((nint)self + 104) = value;
    }

    public static unsafe void Backend_SetOutputHeight(BitmapCreator.Backend* self, int value)
    {
        *(int*)((nint)self + 108) = value;
    }

    public static unsafe GAME.Region* Backend_GetRegion(BitmapCreator.Backend* self)
    {
        // The region pointer is stored as a 32-bit int at offset 28 and widened back to a pointer
        // here.
        return (GAME.Region*)(*(int*)((nint)self + 28));
    }

    /// <summary>
    /// Records the start of a drag. The flag at 192 is set, and the current yaw, pitch and distance
    /// at 168, 172 and 176 are copied to 180, 184 and 188 so Backend_CancelDrag can put them back.
    /// </summary>
    public static unsafe void Backend_StartDrag(BitmapCreator.Backend* self)
    {
        *(sbyte*)((nint)self + 192) = 1;
        *(float*)((nint)self + 184) = *(float*)((nint)self + 172);
        *(float*)((nint)self + 180) = *(float*)((nint)self + 168);
        *(float*)((nint)self + 188) = *(float*)((nint)self + 176);
    }

    public static unsafe void Backend_CancelDrag(BitmapCreator.Backend* self)
    {
        // The snapshot is restored only when a drag was started. The flag is left set, so
        // cancelling twice restores the same snapshot both times.
        if (*(byte*)((nint)self + 192) != 0)
        {
            *(float*)((nint)self + 172) = *(float*)((nint)self + 184);
            *(float*)((nint)self + 168) = *(float*)((nint)self + 180);
            *(float*)((nint)self + 176) = *(float*)((nint)self + 188);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Backend_ClickLights(BitmapCreator.Backend* self, int button, int state, GAME.Vec2* position)
    {
        // Mouse clicks are passed to the embedded light manager at 80, together with the backend's
        // own camera at 200 and viewport at 308. The result is true when a light's gizmo took the
        // click.
        return LightManager_Mouse((BitmapCreator.LightManager*)((nint)self + 80), (GAME.Camera*)((nint)self + 200), (GAME.Viewport*)((nint)self + 308), button, state, position);
    }

    /// <summary>
    /// Yaw is stored as given, with no wrapping or clamping, unlike pitch and distance.
    /// </summary>
    public static unsafe void Backend_SetViewerDirection(BitmapCreator.Backend* self, float cameraYaw)
    {
        *(float*)((nint)self + 168) = cameraYaw;
    }

    public static unsafe void Backend_SetViewerPitch(BitmapCreator.Backend* self, float cameraPitch)
    {
        float clamped;
        // The limit is a quarter turn minus PitchMargin, and pitch is held between minus limit and
        // limit.
        float limit = Pi * 0.5f - PitchMargin;
        float pitch;
        float lower = -limit;
        // A NaN pitch fails this test and is replaced by the lower bound, so the stored pitch is
        // always a number inside the range.
        if (cameraPitch > lower)
        {
            clamped = cameraPitch;
        }
        else
        {
            clamped = lower;
        }
        if (clamped < limit)
        {
            pitch = clamped;
        }
        else
        {
            pitch = limit;
        }
        *(float*)((nint)self + 172) = pitch;
    }

    public static unsafe void Backend_SetViewerDistance(BitmapCreator.Backend* self, float cameraDistance)
    {
        float distance;
        // The negated test also catches NaN, which becomes the minimum. Inputs map as follows:
        // 0.05 becomes 0.1, 10 stays 10, and 80 becomes 50.
        if (!(cameraDistance > 0.1f))
        {
            distance = 0.1f;
        }
        else if (cameraDistance < 50f)
        {
            distance = cameraDistance;
        }
        else
        {
            distance = 50f;
        }
        *(float*)((nint)self + 176) = distance;
    }

    /// <summary>
    /// The three getters read back the yaw at 168, pitch at 172 and distance at 176, which the
    /// setters and the drag snapshot write.
    /// </summary>
    public static unsafe float Backend_GetCameraYaw(BitmapCreator.Backend* self)
    {
        return *(float*)((nint)self + 168);
    }

    public static unsafe float Backend_GetCameraPitch(BitmapCreator.Backend* self)
    {
        return *(float*)((nint)self + 172);
    }

    public static unsafe float Backend_GetCameraDistance(BitmapCreator.Backend* self)
    {
        return *(float*)((nint)self + 176);
    }

    /// <summary>
    /// Returns the address of the camera object embedded at offset 200, not a pointer read from
    /// that offset, so it lives exactly as long as the backend does.
    /// </summary>
    public static unsafe GAME.Camera* Backend_GetCamera(BitmapCreator.Backend* self)
    {
        return (GAME.Camera*)((nint)self + 200);
    }

    /// <summary>
    /// Copies the four channel floats stored at 152 into the caller's color and returns that color.
    /// The backend's own copy is never exposed.
    /// </summary>
    public static unsafe GAME.Color* Backend_GetEnvColor(BitmapCreator.Backend* self, GAME.Color* color)
    {
        *(float*)color = *(float*)((nint)self + 152);
        *(float*)((nint)color + 4) = *(float*)((nint)self + 152 + 4);
        *(float*)((nint)color + 8) = *(float*)((nint)self + 152 + 8);
        *(float*)((nint)color + 12) = *(float*)((nint)self + 152 + 12);
        return color;
    }

    /// <summary>
    /// Window handles are truncated to 32-bit ints when stored; the icon window goes at 140 and the
    /// preview window at 144.
    /// </summary>
    public static unsafe void Backend_SetIconWindow(BitmapCreator.Backend* self, HWND__* _iconHWND)
    {
        *(int*)((nint)self + 140) = (int)_iconHWND;
    }

    public static unsafe void Backend_SetPreviewWindow(BitmapCreator.Backend* self, HWND__* _previewHWND)
    {
        *(int*)((nint)self + 144) = (int)_previewHWND;
    }

    public static unsafe void Backend_UpdateRenderProgress(BitmapCreator.Backend* self)
    {
        // Offset 148 holds an entity pointer as an int; zero means there is nothing to notify, so
        // no call is made.
        uint target = (uint)(*(int*)((nint)self + 148));
        if (target != 0u)
        {
            NotifyProgress((GAME.Entity*)target, 100);
        }
    }

    public static unsafe int Backend_GetWidth(BitmapCreator.Backend* self)
    {
        return *(int*)((nint)self + 8);
    }

    public static unsafe int Backend_GetHeight(BitmapCreator.Backend* self)
    {
        return *(int*)((nint)self + 12);
    }

    /// <summary>
    /// Copies the current texture's width and height into 8 and 12, or zeros when the texture
    /// pointer at 112 is null. It calls Backend_Resize only when the result differs from the size
    /// last applied at 16 and 20. Example: a 256 by 128 texture after 0 by 0 stores both pairs and
    /// resizes; the next call with the same texture does nothing.
    /// </summary>
    public static unsafe void Backend_UpdateSize(BitmapCreator.Backend* self)
    {
        int* heightField, widthField;
        int width, height;
        uint texture = (uint)(*(int*)((nint)self + 112));
        if (texture != 0u)
        {
            widthField = (int*)((nint)self + 8);
            *widthField = GraphicsTexture_GetWidth((GAME.GraphicsTexture*)texture);
            heightField = (int*)((nint)self + 12);
            *heightField = GraphicsTexture_GetHeight((GAME.GraphicsTexture*)(*(int*)((nint)self + 112)));
        }
        else
        {
            widthField = (int*)((nint)self + 8);
            *widthField = 0;
            heightField = (int*)((nint)self + 12);
            *heightField = 0;
        }
        width = *widthField;
        // Offsets 16 and 20 are updated before Backend_Resize is called, so a resize that reaches
        // this method again sees no change and does not resize a second time.
        if (*(int*)((nint)self + 16) != width || *(int*)((nint)self + 20) != *heightField)
        {
            *(int*)((nint)self + 16) = width;
            height = *heightField;
            *(int*)((nint)self + 20) = height;
            Backend_Resize(self, width, height);
        }
    }

    public static unsafe void NormalRenderer_Destroy(GAME.GraphicsNormalRenderer* self)
    {
        // The normal renderer is torn down through its scene-renderer part, which therefore starts
        // at the same address.
        SceneRenderer_Destroy((GAME.GraphicsSceneRenderer*)self);
    }

    public static unsafe void BackendScene_Destroy(GAME.BackendScene* self)
    {
        uint begin;
        // The scene keeps a vector of entity pointers at offset 4; its end-of-storage pointer is 8
        // bytes further on.
        _STL.EntityVector* entities = (_STL.EntityVector*)((nint)self + 4);
        begin = (uint)(*(int*)entities);
        if (begin != 0u)
        {
            // The capacity in bytes is end-of-storage minus begin, rounded down to a multiple of 4
            // by the shifts. Example: begin 0x2000 and end-of-storage 0x2010 free 16 bytes. The
            // entities pointed to are not destroyed.
            Deallocate((void*)begin, (uint)((int)((uint)(*(int*)((nint)entities + 8)) - begin) >> 2 << 2));
        }
    }

    public static unsafe void RenderableList_Destroy(mem.RenderableList* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            // Entries are 36 bytes, so dividing and multiplying by 36 rounds the capacity down to
            // whole entries before the buffer is freed. The entries are not individually
            // destroyed.
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 36 * 36));
        }
    }

    public static unsafe void LightList_Destroy(mem.LightList* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            // The same release as above for 96-byte light entries: capacity 192 bytes means two
            // entries.
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 96 * 96));
        }
    }

    public static unsafe void ResourceMap_Destroy(mem.ResourceMap* self)
    {
        // The map is a tree underneath, so destroying it means destroying that tree.
        Tree_Destroy((_STL.Tree*)self);
    }

    public static unsafe void ResourceTree_Destroy(_STL.ResourceTree* self)
    {
        Tree_Destroy((_STL.Tree*)self);
    }

    public static unsafe void Backend_AddLight(BitmapCreator.Backend* self)
    {
        // Adding and deleting lights act on the light manager embedded at offset 80 of the
        // backend.
        LightManager_AddLight((BitmapCreator.LightManager*)((nint)self + 80));
    }

    public static unsafe void Backend_DeleteSelectedLight(BitmapCreator.Backend* self)
    {
        LightManager_DeleteSelected((BitmapCreator.LightManager*)((nint)self + 80));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Backend_GetRenderShadows(BitmapCreator.Backend* self)
    {
        // The two flag bytes are separate: 76 records whether shadows are on, and 77 whether
        // lights render in their default color.
        return *(byte*)((nint)self + 76) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool Backend_GetRenderLightsInDefaultColor(BitmapCreator.Backend* self)
    {
        return *(byte*)((nint)self + 77) != 0;
    }

    public static unsafe void Backend_SetRenderShadows(BitmapCreator.Backend* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        // The light manager is updated first, so every existing light gets the new shadow setting;
        // only then is the backend's own flag at 76 recorded.
        LightManager_EnableShadows((BitmapCreator.LightManager*)((nint)self + 80), value);
        *(bool*)((nint)self + 76) = value;
    }

    public static unsafe void Backend_SetRenderLightsInDefaultColor(BitmapCreator.Backend* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)self + 77) = value;
    }

    public static unsafe int Backend_GetSnapDivisions(BitmapCreator.Backend* self)
    {
        // The divisions count at 124 is the divisor for both snap values below.
        return *(int*)((nint)self + 124);
    }

    public static unsafe int Backend_GetSnapAngle(BitmapCreator.Backend* self)
    {
        // Integer division truncates: 90 at 116 with 4 divisions gives 22. The divisions value
        // must be nonzero, since integer division by zero throws DivideByZeroException.
        return *(int*)((nint)self + 116) / *(int*)((nint)self + 124);
    }

    public static unsafe int Backend_GetSnapTranslation(BitmapCreator.Backend* self)
    {
        // Same rule as the angle, using the total at 120: 10 with 4 divisions gives 2.
        return *(int*)((nint)self + 120) / *(int*)((nint)self + 124);
    }

    public static unsafe void UintVector_Destroy(_STL.UintVector* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            // Uints are 4 bytes, so the capacity is rounded down to a multiple of 4 and freed; the
            // pointers are left as they were.
            Deallocate((void*)storage, (uint)((int)((uint)(*(int*)((nint)self + 8)) - storage) >> 2 << 2));
        }
    }

    /// <summary>
    /// Zeroing begin, end and end-of-storage gives an empty list with no buffer. Size is zero and
    /// the later destroy calls skip the free because begin is zero.
    /// </summary>
    [SpecialName]
    public static unsafe mem.StringList* StringList_Construct(mem.StringList* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    public static unsafe _STL.String* StringVector_Begin(_STL.StringVector* self)
    {
        // Strings in the vector are 12 bytes each, from begin at offset 0 to end at offset 4, with
        // end-of-storage at 8.
        return (_STL.String*)(*(int*)self);
    }

    public static unsafe _STL.String* StringVector_End(_STL.StringVector* self)
    {
        return (_STL.String*)(*(int*)((nint)self + 4));
    }

    public static unsafe uint StringVector_Size(_STL.StringVector* self)
    {
        // Example: begin 0x1000 and end 0x1024 give 36 / 12, which is 3 strings.
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 12);
    }

    public static unsafe _STL.String* StringVector_At(_STL.StringVector* self, uint __n)
    {
        // Returns the address of element n without checking it against the size, so n must be
        // below StringVector_Size.
        return (_STL.String*)((int)(__n * 12u) + *(int*)self);
    }

    [SpecialName]
    public static unsafe _STL.StringAllocator* StringAllocator_Construct(_STL.StringAllocator* self)
    {
        return self;
    }

    public static unsafe void StringAllocator_Destroy(_STL.StringAllocator* self)
    {
    }

    /// <summary>
    /// The allocator argument is ignored; entity vectors start with all three pointers zero.
    /// </summary>
    [SpecialName]
    public static unsafe _STL.EntityVector* EntityVector_Construct(_STL.EntityVector* self, _STL.EntityAllocator* __a)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    public static unsafe void EntityVector_Deallocate(_STL.EntityVector* self)
    {
        // Frees the buffer but leaves the three pointers unchanged, so the vector must be reset or
        // dropped afterwards.
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((int)((uint)(*(int*)((nint)self + 8)) - storage) >> 2 << 2));
        }
    }

    [SpecialName]
    public static unsafe _STL.EntityAllocator* EntityAllocator_Construct(_STL.EntityAllocator* self)
    {
        return self;
    }

    public static unsafe void EntityAllocator_Destroy(_STL.EntityAllocator* self)
    {
    }

    public static unsafe void RenderableVector_Destroy(_STL.RenderableVector* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 36 * 36));
        }
    }

    public static unsafe void GraphicsLightVector_Destroy(_STL.GraphicsLightVector* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 96 * 96));
        }
    }

    [SpecialName]
    public static unsafe _STL.StringLinkedList* StringLinkedList_Construct(_STL.StringLinkedList* self, _STL.StringAllocator* __a)
    {
        *(int*)self = 0;
        // The sentinel node is 20 bytes: next at 0, prev at 4 and a 12-byte string slot at 8.
        // Pointing next and prev at itself makes an empty circular list.
        _STL.StringListNode* node = (_STL.StringListNode*)Allocate(20u);
        *(int*)node = (int)node;
        *(int*)((nint)node + 4) = (int)node;
        *(int*)self = (int)node;
        return self;
    }

    public static unsafe _STL.StringListIterator* StringLinkedList_Begin(_STL.StringLinkedList* self, _STL.StringListIterator* result)
    {
        *(int*)result = *(int*)(*(int*)self);
        return result;
    }

    public static unsafe void StringLinkedList_Destroy(_STL.StringLinkedList* self)
    {
        // The elements are cleared first; only after that is the 20-byte sentinel freed. Freeing
        // it first would cut the ring the clear walks.
        StringListBase_Clear((_STL.StringListBase*)self);
        int node = *(int*)self;
        if (node != 0)
        {
            Deallocate((void*)node, 20u);
        }
    }

    [SpecialName]
    public static unsafe _STL.String* StringListIterator_Value(_STL.StringListIterator* self)
    {
        // The string inside a list node starts at byte 8, after the next and prev pointers.
        return (_STL.String*)(*(int*)self + 8);
    }

    public static unsafe void UintAllocator_Destroy(_STL.UintAllocator* self)
    {
    }

    public static unsafe _STL.UintAllocator* UintVector_GetAllocator(_STL.UintVector* self, _STL.UintAllocator* result)
    {
        // The allocator holds no state, so the caller's result storage is returned untouched.
        return result;
    }

    public static unsafe uint UintVector_Size(_STL.UintVector* self)
    {
        // Example: a 16-byte span shifted right by 2 gives 4 uints.
        return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);
    }

    [SpecialName]
    public static unsafe _STL.UintVectorBase* UintVectorBase_Construct(_STL.UintVectorBase* self, uint __n, _STL.UintAllocator* __a)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        void* storage;
        // The proxy at offset 8 is also the end-of-storage slot; it is first set to null, then
        // overwritten below.
        _STL.UintVectorBase* endOfStorage = (_STL.UintVectorBase*)((nint)self + 8);
        UintAllocProxy_Construct((_STL.UintAllocProxy*)endOfStorage, __a, null);
        if (__n != 0u)
        {
            // Example: n = 3 asks for 12 bytes. Begin and end both start at the buffer because no
            // values have been added yet, and end-of-storage is buffer plus 12. With n = 0 nothing
            // is allocated and all three are zero.
            storage = Allocate(__n << 2);
        }
        else
        {
            storage = null;
        }
        *(int*)self = (int)storage;
        *(int*)((nint)self + 4) = (int)storage;
        *(int*)endOfStorage = (int)((int)__n * 4 + (nint)storage);
        return self;
    }

    public static unsafe void UintVectorBase_Destroy(_STL.UintVectorBase* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((int)((uint)(*(int*)((nint)self + 8)) - storage) >> 2 << 2));
        }
    }

    /// <summary>
    /// Like the other vector constructors, this ignores the allocator and leaves an empty vector
    /// with no buffer.
    /// </summary>
    [SpecialName]
    public static unsafe _STL.StringVector* StringVector_Construct(_STL.StringVector* self, _STL.StringAllocator* __a)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    public static unsafe void StringVectorBase_Destroy(_STL.StringVectorBase* self)
    {
        // Frees only the buffer; the strings in it are not destroyed here, unlike
        // StringVector_Release.
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 12 * 12));
        }
    }

    [SpecialName]
    public static unsafe _STL.EntityVectorBase* EntityVectorBase_Construct(_STL.EntityVectorBase* self, _STL.EntityAllocator* __a)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        // The proxy writes null into end-of-storage at offset 8, so all three pointers end up
        // zero.
        EntityAllocProxy_Construct((_STL.EntityAllocProxy*)((nint)self + 8), __a, null);
        return self;
    }

    public static unsafe void EntityVectorBase_Destroy(_STL.EntityVectorBase* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((int)((uint)(*(int*)((nint)self + 8)) - storage) >> 2 << 2));
        }
    }

    public static unsafe void RenderableVectorBase_Destroy(_STL.RenderableVectorBase* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 36 * 36));
        }
    }

    public static unsafe void GraphicsLightVectorBase_Destroy(_STL.GraphicsLightVectorBase* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 96 * 96));
        }
    }

    public static unsafe void TreeNodeHolder_Destroy(_STL.TreeNodeHolder* self)
    {
        // Frees a held 68-byte tree node, if any; the value inside is not destroyed.
        int node = *(int*)self;
        if (node != 0)
        {
            Deallocate((void*)node, 68u);
        }
    }

    public static unsafe _STL.StringListConstIterator* StringLinkedList_Begin(_STL.StringLinkedList* self, _STL.StringListConstIterator* result)
    {
        *(int*)result = *(int*)(*(int*)self);
        return result;
    }

    public static unsafe _STL.StringListIterator* StringLinkedList_Insert(_STL.StringLinkedList* self, _STL.StringListIterator* result, _STL.StringListIterator* __position, _STL.String* __x)
    {
        // The new node is linked just before position, which may be the sentinel to append. The
        // node's next becomes position and its prev becomes position's old prev. Then that prev's
        // next and position's prev are pointed at the new node. The result iterator names the new
        // node.
        _STL.StringListNode* node = StringLinkedList_CreateNode(self, __x);
        _STL._List_node_base* next = (_STL._List_node_base*)(*(int*)__position);
        _STL._List_node_base* previous = (_STL._List_node_base*)(*(int*)((nint)next + 4));
        *(int*)node = (int)next;
        *(int*)((nint)node + 4) = (int)previous;
        *(int*)previous = (int)node;
        *(int*)((nint)next + 4) = (int)node;
        *(int*)result = (int)node;
        return result;
    }

    public static unsafe void StringListBase_Destroy(_STL.StringListBase* self)
    {
        // Same order as StringLinkedList_Destroy: clear the elements, then free the 20-byte
        // sentinel.
        StringListBase_Clear(self);
        int node = *(int*)self;
        if (node != 0)
        {
            Deallocate((void*)node, 20u);
        }
    }

    [SpecialName]
    public static unsafe _STL.StringListIterator* StringListIterator_Construct(_STL.StringListIterator* self, _STL.StringListNode* __x)
    {
        *(int*)self = (int)__x;
        return self;
    }

    [SpecialName]
    public static unsafe _STL.StringListIterator* StringListIterator_Construct(_STL.StringListIterator* self, _STL.StringListIterator* __x)
    {
        *(int*)self = *(int*)__x;
        return self;
    }

    public static unsafe void UintAllocProxy_Destroy(_STL.UintAllocProxy* self)
    {
    }

    public static unsafe void StringAllocProxy_Destroy(_STL.StringAllocProxy* self)
    {
    }

    public static unsafe void EntityAllocProxy_Destroy(_STL.EntityAllocProxy* self)
    {
    }

    public static unsafe void RenderableAllocProxy_Destroy(_STL.RenderableAllocProxy* self)
    {
    }

    public static unsafe void GraphicsLightAllocProxy_Destroy(_STL.GraphicsLightAllocProxy* self)
    {
    }

    public static unsafe void TreeNodeAllocProxy_Destroy(_STL.TreeNodeAllocProxy* self)
    {
    }

    public static unsafe void ListNodeAllocProxy_Destroy(_STL.ListNodeAllocProxy* self)
    {
    }

    [SpecialName]
    public static unsafe _STL.UintAllocator* UintAllocator_Construct(_STL.UintAllocator* self, _STL.UintAllocator* __unnamed0)
    {
        return self;
    }

    /// <summary>
    /// A null pointer is skipped; otherwise n uints are n times 4 bytes.
    /// </summary>
    public static unsafe void UintAllocator_Deallocate(_STL.UintAllocator* self, uint* __p, uint __n)
    {
        if (__p != null)
        {
            Deallocate(__p, __n << 2);
        }
    }

    [SpecialName]
    public static unsafe _STL.UintAllocProxy* UintAllocProxy_Construct(_STL.UintAllocProxy* self, _STL.UintAllocator* __a, uint* __p)
    {
        *(int*)self = (int)__p;
        return self;
    }

    public static unsafe void StringVector_Release(_STL.StringVector* self)
    {
        int current, storage, begin;
        int end = *(int*)((nint)self + 4);
        current = *(int*)self;
        if (current != end)
        {
            // Each string from begin to end is destroyed in 12-byte steps; an empty vector skips
            // the loop.
            do
            {
                String_Destroy((_STL.String*)current);
                current += 12;
            } while (current != end);
        }
        begin = *(int*)self;
        storage = begin;
        if (storage != 0)
        {
            // After the strings are gone the buffer is freed by its capacity in bytes. Begin, end
            // and end-of-storage still hold the old values, and callers overwrite them.
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - begin) / 12 * 12));
        }
    }

    /// <summary>
    /// Sets start, finish and end-of-storage in the order they sit in memory: offsets 0, 4 and 8.
    /// </summary>
    public static unsafe void StringVector_SetPointers(_STL.StringVector* self, _STL.String* __s, _STL.String* __f, _STL.String* __e)
    {
        *(int*)self = (int)__s;
        *(int*)((nint)self + 4) = (int)__f;
        *(int*)((nint)self + 8) = (int)__e;
    }

    [SpecialName]
    public static unsafe _STL.StringVectorBase* StringVectorBase_Construct(_STL.StringVectorBase* self, _STL.StringAllocator* __a)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        // As with the entity and uint bases, the proxy at offset 8 clears end-of-storage to null.
        StringAllocProxy_Construct((_STL.StringAllocProxy*)((nint)self + 8), __a, null);
        return self;
    }

    public static unsafe void StringAllocator_Deallocate(_STL.StringAllocator* self, _STL.String* __p, uint __n)
    {
        if (__p != null)
        {
            // Bytes freed are n strings of 12 bytes each; null is skipped.
            Deallocate(__p, __n * 12u);
        }
    }

    public static unsafe void EntityAllocator_Deallocate(_STL.EntityAllocator* self, GAME.Entity** __p, uint __n)
    {
        if (__p != null)
        {
            // Entity pointers are 4 bytes, so n entries free n times 4 bytes.
            Deallocate(__p, __n << 2);
        }
    }

    [SpecialName]
    public static unsafe _STL.EntityAllocProxy* EntityAllocProxy_Construct(_STL.EntityAllocProxy* self, _STL.EntityAllocator* __a, GAME.Entity** __p)
    {
        *(int*)self = (int)__p;
        return self;
    }

    public static unsafe void RenderableAllocator_Destroy(_STL.RenderableAllocator* self)
    {
    }

    public static unsafe void RenderableAllocator_Deallocate(_STL.RenderableAllocator* self, GAME.GraphicsSceneRenderer.RenderableEntry* __p, uint __n)
    {
        if (__p != null)
        {
            // Renderable entries are 36 bytes each; null is skipped.
            Deallocate(__p, __n * 36u);
        }
    }

    public static unsafe void GraphicsLightAllocator_Destroy(_STL.GraphicsLightAllocator* self)
    {
    }

    public static unsafe void GraphicsLightAllocator_Deallocate(_STL.GraphicsLightAllocator* self, GAME.GraphicsLight* __p, uint __n)
    {
        if (__p != null)
        {
            // Graphics lights are 96 bytes each; null is skipped.
            Deallocate(__p, __n * 96u);
        }
    }

    public static unsafe _STL.TreeNode** Tree_Root(_STL.Tree* self)
    {
        // The tree's first field points to its header node. The root pointer is at header plus 4,
        // the leftmost node at plus 8 and the rightmost at plus 12.
        return (_STL.TreeNode**)(*(int*)self + 4);
    }

    public static unsafe _STL.TreeNode** Tree_Leftmost(_STL.Tree* self)
    {
        return (_STL.TreeNode**)(*(int*)self + 8);
    }

    public static unsafe _STL.TreeNode** Tree_Rightmost(_STL.Tree* self)
    {
        return (_STL.TreeNode**)(*(int*)self + 12);
    }

    public static unsafe void TreeNodeAllocator_Destroy(_STL.TreeNodeAllocator* self)
    {
    }

    public static unsafe void TreeNodeAllocator_Deallocate(_STL.TreeNodeAllocator* self, _STL.TreeNode* __p, uint __n)
    {
        if (__p != null)
        {
            // Tree nodes are 68 bytes each, matching Tree_Erase and TreeNodeHolder_Destroy.
            Deallocate(__p, __n * 68u);
        }
    }

    [SpecialName]
    public static unsafe _STL.ListNodeAllocProxy* ListNodeAllocProxy_Construct(_STL.ListNodeAllocProxy* self, _STL.ListNodeAllocator* __a, _STL.StringListNode* __p)
    {
        *(int*)self = (int)__p;
        return self;
    }

    public static unsafe void ListNodeAllocator_Destroy(_STL.ListNodeAllocator* self)
    {
    }

    public static unsafe void ListNodeAllocator_Deallocate(_STL.ListNodeAllocator* self, _STL.StringListNode* __p, uint __n)
    {
        if (__p != null)
        {
            Deallocate(__p, __n * 20u);
        }
    }

    [SpecialName]
    public static unsafe _STL.StringListConstIterator* StringListConstIterator_Construct(_STL.StringListConstIterator* self, _STL.StringListNode* __x)
    {
        *(int*)self = (int)__x;
        return self;
    }

    [SpecialName]
    public static unsafe _STL.StringAllocProxy* StringAllocProxy_Construct(_STL.StringAllocProxy* self, _STL.StringAllocator* __a, _STL.String* __p)
    {
        *(int*)self = (int)__p;
        return self;
    }

    [SpecialName]
    public static unsafe _STL.EntityAllocator* EntityAllocator_Construct(_STL.EntityAllocator* self, _STL.EntityAllocator* __unnamed0)
    {
        return self;
    }

    [SpecialName]
    public static unsafe _STL.ListNodeAllocator* ListNodeAllocator_Construct(_STL.ListNodeAllocator* self, _STL.ListNodeAllocator* __unnamed0)
    {
        return self;
    }

    [SpecialName]
    public static unsafe _STL.StringAllocator* StringAllocator_Construct(_STL.StringAllocator* self, _STL.StringAllocator* __unnamed0)
    {
        return self;
    }

    /// <summary>
    /// Grows the buffer to hold at least n strings; a request at or below the current capacity
    /// changes nothing.
    /// </summary>
    public static unsafe void StringVector_Reserve(_STL.StringVector* self, uint __n)
    {
        _STL.String* storage;
        int begin = *(int*)self;
        if ((uint)((*(int*)((nint)self + 8) - begin) / 12) < __n)
        {
            int end = *(int*)((nint)self + 4);
            // The element count is read before the old buffer is released, because the new end
            // pointer is rebuilt from it.
            uint count = (uint)((end - begin) / 12);
            if (begin != 0)
            {
                // With an existing buffer, the strings are copied into a fresh n-element
                // allocation. Only then does StringVector_Release destroy the old strings and free
                // the old buffer.
                storage = StringVector_AllocateAndCopy(self, __n, begin, end);
                StringVector_Release(self);
            }
            else if (__n != 0u)
            {
                storage = (_STL.String*)Allocate(__n * 12u);
            }
            else
            {
                storage = null;
            }
            *(int*)self = (int)storage;
            *(int*)((nint)self + 4) = (int)((int)count * 12 + (nint)storage);
            *(int*)((nint)self + 8) = (int)((int)__n * 12 + (nint)storage);
        }
    }

    /// <summary>
    /// Frees a subtree of 68-byte nodes. The right child at offset 12 is erased recursively, and
    /// the loop then walks down the left child at offset 8. The left pointer is read before its
    /// node is freed. A null subtree does nothing, and the node values are not destroyed.
    /// </summary>
    public static unsafe void Tree_Erase(_STL.Tree* self, _STL.TreeNode* __x)
    {
        if (__x != null)
        {
            _STL.TreeNode* left;
            do
            {
                Tree_Erase(self, (_STL.TreeNode*)(*(int*)((nint)__x + 12)));
                left = (_STL.TreeNode*)(*(int*)((nint)__x + 8));
                Deallocate(__x, 68u);
                __x = left;
            } while (left != null);
        }
    }

    /// <summary>
    /// The same memmove copy as CopyTrivial, typed for uint ranges.
    /// </summary>
    public static unsafe uint* UintCopyTrivial(uint* __first, uint* __last, uint* __result, _STL.__true_type* __unnamed3)
    {
        uint* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (uint*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// Uints need no teardown, so destroying a range of them does nothing.
    /// </summary>
    public static unsafe void DestroyUints(uint* __first, uint* __last)
    {
    }

    /// <summary>
    /// Destroys each 12-byte string in [first, last); an empty range does nothing. The memory
    /// itself is not freed.
    /// </summary>
    public static unsafe void DestroyStrings(_STL.String* __first, _STL.String* __last)
    {
        _STL.String* current = __first;
        if (__first != __last)
        {
            do
            {
                String_Destroy(current);
                current = (_STL.String*)((nint)current + 12);
            } while (current != __last);
        }
    }

    /// <summary>
    /// Copy-constructs a string at p when p is non-null. A null p skips construction but still
    /// counts as success.
    /// </summary>
    public static unsafe void ConstructString(_STL.String* __p, _STL.String* __val)
    {
        _STL.String* original = __p;
        bool constructed = false;
        try
        {
            if (__p != null)
            {
                String_Construct(__p, __val);
            }
            constructed = true;
        }
        finally
        {
            // This runs only when String_Construct threw. It calls the no-op placement delete on
            // the same address, then the exception continues.
            if (!constructed)
            {
                delete((void*)original, (void*)__p);
            }
        }
    }

    /// <summary>
    /// Assigns count strings forward from first to result and returns result plus count times 12.
    /// </summary>
    public static unsafe _STL.String* CopyStrings(_STL.String* __first, _STL.String* __last, _STL.String* __result, _STL.__false_type* __unnamed3)
    {
        _STL.String* current = __result;
        uint remaining;
        int count = (int)(((nint)__last - (nint)__first) / 12);
        if (count > 0)
        {
            // Each source is reached as the destination plus a fixed distance, so both walk in
            // step. Because copying goes forward, result must not lie inside (first, last) when
            // the ranges overlap.
            nint distance = (nint)__first - (nint)__result;
            remaining = (uint)count;
            do
            {
                String_Assign(current, (_STL.String*)(distance + (nint)current));
                current = (_STL.String*)((nint)current + 12);
                remaining--;
            } while (remaining > 0u);
        }
        return current;
    }

    /// <summary>
    /// Destroys one string in place; its storage is not freed.
    /// </summary>
    public static unsafe void DestroyString(_STL.String* __pointer)
    {
        String_Destroy(__pointer);
    }

    /// <summary>
    /// Entity pointers need no teardown, so destroying a range of them does nothing.
    /// </summary>
    public static unsafe void DestroyEntities(GAME.Entity** __first, GAME.Entity** __last)
    {
    }

    /// <summary>
    /// Does nothing; renderable entries are not torn down one by one when their vector is freed.
    /// </summary>
    public static unsafe void DestroyRenderables(GAME.GraphicsSceneRenderer.RenderableEntry* __first, GAME.GraphicsSceneRenderer.RenderableEntry* __last)
    {
    }

    /// <summary>
    /// Does nothing; 96-byte light entries are not torn down one by one.
    /// </summary>
    public static unsafe void DestroyGraphicsLights(GAME.GraphicsLight* __first, GAME.GraphicsLight* __last)
    {
    }

    /// <summary>
    /// Compares the pointed-to values as unsigned and returns the pointer to the larger; on a tie
    /// it returns a.
    /// </summary>
    public static unsafe uint* MaxUint(uint* __a, uint* __b)
    {
        uint* larger;
        if ((uint)(*(int*)__a) < (uint)(*(int*)__b))
        {
            larger = __b;
        }
        else
        {
            larger = __a;
        }
        return larger;
    }

    [SpecialName]
    public static unsafe _STL.ListNodeAllocator* ListNodeAllocator_Construct(_STL.ListNodeAllocator* self, _STL.StringAllocator* __unnamed0)
    {
        return self;
    }

    /// <summary>
    /// Destroys the string in place and, when bit 0 of flags is set, also frees its memory with
    /// delete. It returns self either way; after a freed call that pointer must not be used.
    /// </summary>
    public static unsafe void* String_DeletingDestructor(_STL.String* self, uint flags)
    {
        String_Destroy(self);
        if ((flags & 1u) != 0u)
        {
            delete(self);
        }
        return self;
    }

    public static unsafe uint StringVector_Capacity(_STL.StringVector* self)
    {
        // Capacity counts whole 12-byte slots from begin to end-of-storage, not the strings in
        // use.
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) / 12);
    }

    public static unsafe _STL.TreeNode** TreeNode_Left(_STL.TreeNode* __x)
    {
        // Tree nodes keep the left child at offset 8 and the right child at offset 12, the same
        // offsets Tree_Erase follows.
        return (_STL.TreeNode**)((nint)__x + 8);
    }

    public static unsafe _STL.TreeNode** TreeNode_Right(_STL.TreeNode* __x)
    {
        return (_STL.TreeNode**)((nint)__x + 12);
    }

    /// <summary>
    /// Tree values are not torn down by this helper.
    /// </summary>
    public static unsafe void DestroyTreeValue(_STL.TreeValue* __pointer)
    {
    }

    /// <summary>
    /// Copies uints into storage that holds no objects yet; because uints are plain bytes, this is
    /// the same memmove as an ordinary copy.
    /// </summary>
    public static unsafe uint* UintUninitializedCopy(uint* __first, uint* __last, uint* __result, _STL.__true_type* __unnamed3)
    {
        uint* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (uint*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    public static unsafe void DestroyUints(uint* __first, uint* __last, uint* __unnamed2)
    {
    }

    /// <summary>
    /// The same destroy loop as the two-argument DestroyStrings, with an extra unused pointer
    /// argument.
    /// </summary>
    public static unsafe void DestroyStrings(_STL.String* __first, _STL.String* __last, _STL.String* __unnamed2)
    {
        _STL.String* current = __first;
        if (__first != __last)
        {
            do
            {
                String_Destroy(current);
                current = (_STL.String*)((nint)current + 12);
            } while (current != __last);
        }
    }

    /// <summary>
    /// Assigns count strings forward, stepping both pointers by 12, and returns result advanced
    /// past the last one written.
    /// </summary>
    public static unsafe _STL.String* CopyStringsRandomAccess(_STL.String* __first, _STL.String* __last, _STL.String* __result, _STL.random_access_iterator_tag* __unnamed3, int* __unnamed4)
    {
        uint remaining;
        int count = (int)(((nint)__last - (nint)__first) / 12);
        if (count > 0)
        {
            remaining = (uint)count;
            do
            {
                String_Assign(__result, __first);
                __first = (_STL.String*)((nint)__first + 12);
                __result = (_STL.String*)((nint)__result + 12);
                remaining--;
            } while (remaining > 0u);
        }
        return __result;
    }

    public static unsafe void DestroyEntities(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __unnamed2)
    {
    }

    public static unsafe void DestroyRenderables(GAME.GraphicsSceneRenderer.RenderableEntry* __first, GAME.GraphicsSceneRenderer.RenderableEntry* __last, GAME.GraphicsSceneRenderer.RenderableEntry* __unnamed2)
    {
    }

    public static unsafe void DestroyGraphicsLights(GAME.GraphicsLight* __first, GAME.GraphicsLight* __last, GAME.GraphicsLight* __unnamed2)
    {
    }

    /// <summary>
    /// The dispatch overload for uints goes straight to the memmove copy.
    /// </summary>
    public static unsafe uint* UintCopyDispatch(uint* __first, uint* __last, uint* __result, _STL.__true_type* __unnamed3)
    {
        uint* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (uint*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    public static unsafe void DestroyUints(uint* __unnamed0, uint* __unnamed1, _STL.__true_type* __unnamed2)
    {
    }

    /// <summary>
    /// Here the pointer argument itself moves forward; the loop stops when it reaches last.
    /// </summary>
    public static unsafe void DestroyStrings(_STL.String* __first, _STL.String* __last, _STL.__false_type* __unnamed2)
    {
        if (__first != __last)
        {
            do
            {
                String_Destroy(__first);
                __first = (_STL.String*)((nint)__first + 12);
            } while (__first != __last);
        }
    }

    public static unsafe void DestroyEntities(GAME.Entity** __unnamed0, GAME.Entity** __unnamed1, _STL.__true_type* __unnamed2)
    {
    }

    public static unsafe void DestroyRenderables(GAME.GraphicsSceneRenderer.RenderableEntry* __first, GAME.GraphicsSceneRenderer.RenderableEntry* __last, _STL.__false_type* __unnamed2)
    {
    }

    public static unsafe void DestroyGraphicsLights(GAME.GraphicsLight* __first, GAME.GraphicsLight* __last, _STL.__false_type* __unnamed2)
    {
    }

    /// <summary>
    /// These single-element destroys do nothing, like their range forms.
    /// </summary>
    public static unsafe void DestroyRenderable(GAME.GraphicsSceneRenderer.RenderableEntry* __pointer)
    {
    }

    public static unsafe void DestroyGraphicsLight(GAME.GraphicsLight* __pointer)
    {
    }

    /// <summary>
    /// Copies [first, last) so the copy ends exactly at result and returns the new start. Example:
    /// 8 bytes with result 0x3010 fill 0x3008 to 0x3010 and return 0x3008. A zero or negative span
    /// returns result.
    /// </summary>
    public static unsafe void* CopyBackwardTrivial(void* __first, void* __last, void* __result)
    {
        int size = (int)((nint)__last - (nint)__first);
        void* start;
        if (size > 0)
        {
            start = memmove((void*)((nint)__result - size), __first, (uint)size);
        }
        else
        {
            start = __result;
        }
        return start;
    }

    public static unsafe void BackendScene_CollectRegions(GAME.BackendScene* self, _STL.RegionVector* regions, GAME.Region* startRegion, GAME.Frustum* frustum)
    {
    }

    public static unsafe GAME.Entity** EntityVector_Begin(_STL.EntityVector* self)
    {
        // Entity vectors hold 4-byte pointers, with begin at 0 and end at 4.
        return (GAME.Entity**)(*(int*)self);
    }

    public static unsafe GAME.Entity** EntityVector_End(_STL.EntityVector* self)
    {
        return (GAME.Entity**)(*(int*)((nint)self + 4));
    }

    public static unsafe GAME.Entity** EntityVector_EndConst(_STL.EntityVector* self)
    {
        return (GAME.Entity**)(*(int*)((nint)self + 4));
    }

    public static unsafe uint EntityVector_Size(_STL.EntityVector* self)
    {
        // Example: a 16-byte span shifted right by 2 gives 4 entities.
        return (uint)(*(int*)((nint)self + 4) - *(int*)self >> 2);
    }

    public static unsafe void EntityVector_Release(_STL.EntityVector* self)
    {
        int storage;
        int begin = *(int*)self;
        storage = begin;
        if (storage != 0)
        {
            // Frees the capacity rounded down to whole 4-byte slots; the pointers are left
            // unchanged and the entities are untouched.
            Deallocate((void*)storage, (uint)(*(int*)((nint)self + 8) - begin >> 2 << 2));
        }
    }

    public static unsafe void EntityVector_SetPointers(_STL.EntityVector* self, GAME.Entity** __s, GAME.Entity** __f, GAME.Entity** __e)
    {
        *(int*)self = (int)__s;
        *(int*)((nint)self + 4) = (int)__f;
        *(int*)((nint)self + 8) = (int)__e;
    }

    public static unsafe void ConstructEntityPointer(GAME.Entity** __p, GAME.Entity** __val)
    {
        // Writes the copied entity pointer only when the slot is non-null.
        if (__p != null)
        {
            *(int*)__p = *(int*)__val;
        }
    }

    /// <summary>
    /// Writes val into n consecutive slots and returns one past the last. Example: n = 3 starting
    /// at 0x4000 returns 0x400C, and n = 0 returns first.
    /// </summary>
    public static unsafe GAME.Entity** FillEntityPointers(GAME.Entity** __first, uint __n, GAME.Entity** __val)
    {
        if (__n > 0u)
        {
            uint remaining = __n;
            do
            {
                *(int*)__first = *(int*)__val;
                __first = (GAME.Entity**)((nint)__first + 4);
                remaining--;
            } while (remaining > 0u);
        }
        return __first;
    }

    public static unsafe int EntityDistance(GAME.Entity*** __first, GAME.Entity*** __last)
    {
        // The arguments point to iterators, so both are read before subtracting. Example: a
        // 16-byte gap is 4 entities.
        return *(int*)__last - *(int*)__first >> 2;
    }

    /// <summary>
    /// The entity copy overloads from here on all share the same memmove body and the same
    /// empty-range shortcut.
    /// </summary>
    public static unsafe GAME.Entity** EntityCopyTrivial(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result, _STL.__true_type* __unnamed3)
    {
        GAME.Entity** end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (GAME.Entity**)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// Same backward copy as CopyBackwardTrivial, typed for entity pointers.
    /// </summary>
    public static unsafe GAME.Entity** EntityCopyBackwardTrivial(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result, _STL.__true_type* __unnamed3)
    {
        int size = (int)((nint)__last - (nint)__first);
        void* start;
        if (size > 0)
        {
            start = memmove((void*)((nint)__result - size), __first, (uint)size);
        }
        else
        {
            start = __result;
        }
        return (GAME.Entity**)start;
    }

    public static unsafe GAME.Entity** EntityCopy(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result)
    {
        GAME.Entity** end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (GAME.Entity**)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// Moves the iterator n entity slots, that is n times 4 bytes; it does not check the vector's
    /// end.
    /// </summary>
    public static unsafe void AdvanceEntityIterator(GAME.Entity*** __i, uint __n)
    {
        *(int*)__i = *(int*)__i + ((int)__n << 2);
    }

    public static unsafe GAME.Entity** EntityCopyDispatch(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result, _STL.__true_type* __unnamed3)
    {
        GAME.Entity** end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (GAME.Entity**)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    public static unsafe int EntityDistance(GAME.Entity*** __first, GAME.Entity*** __last, _STL.random_access_iterator_tag* __unnamed2)
    {
        return *(int*)__last - *(int*)__first >> 2;
    }

    public static unsafe GAME.Entity** EntityUninitializedCopy(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result, _STL.__true_type* __unnamed3)
    {
        GAME.Entity** end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (GAME.Entity**)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    public static unsafe GAME.Entity** EntityUninitializedCopyTrivial(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result, _STL.__true_type* __unnamed3)
    {
        GAME.Entity** end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (GAME.Entity**)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    public static unsafe void AdvanceEntityIterator(GAME.Entity*** __i, uint __n, _STL.random_access_iterator_tag* __unnamed2)
    {
        *(int*)__i = *(int*)__i + ((int)__n << 2);
    }

    public static unsafe GAME.Entity** EntityMoveTrivial(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result, _STL.__true_type* __unnamed3)
    {
        GAME.Entity** end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (GAME.Entity**)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    public static unsafe GAME.Entity** EntityRelocate(GAME.Entity** __first, GAME.Entity** __last, GAME.Entity** __result, _STL.__true_type* __unnamed3)
    {
        GAME.Entity** end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (GAME.Entity**)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// Chars need no teardown.
    /// </summary>
    public static unsafe void DestroyChars(sbyte* __unnamed0, sbyte* __unnamed1)
    {
    }

    /// <summary>
    /// Byte-for-byte memmove copy of a char range, returning one past the last byte written.
    /// </summary>
    public static unsafe sbyte* CharCopy(sbyte* __first, sbyte* __last, sbyte* __result)
    {
        sbyte* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (sbyte*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// All four Win32 arguments are ignored. Application.Run shows the main form and blocks in its
    /// message loop until the form closes; 0 is then returned.
    /// </summary>
    public static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        Application.Run(new BitmapCreator.MainForm());
        return 0;
    }

    /// <summary>
    /// Sorts the 12-byte strings in place by byte order. An empty range returns at once.
    /// </summary>
    public static unsafe void SortStrings(_STL.String* __first, _STL.String* __last)
    {
        if (__first != __last)
        {
            int count = (int)(((nint)__last - (nint)__first) / 12);
            int depth = 0;
            if (count != 1)
            {
                // Computes floor(log2(count)) by halving. Example: 100 halves 50, 25, 12, 6, 3, 1,
                // so depth is 6 and IntroSortLoop gets a limit of 12.
                do
                {
                    depth++;
                    count >>= 1;
                } while (count != 1);
            }
            // Both comparators are stateless, so creating two default values just gives each call
            // its own copy.
            _STL.StringLess finalCompare = default(_STL.StringLess);
            _STL.StringLess loopCompare = default(_STL.StringLess);
            IntroSortLoop(__first, __last, 0, depth << 1, loopCompare);
            FinalInsertionSort(__first, __last, finalCompare);
        }
    }

    /// <summary>
    /// Floor of log2 by repeated halving: 12 becomes 6, 3, 1, giving 3. The input must be at least
    /// 1.
    /// </summary>
    public static int Log2(int __n)
    {
        int result = 0;
        if (__n != 1)
        {
            do
            {
                result++;
                __n >>= 1;
            } while (__n != 1);
        }
        return result;
    }

    public static unsafe _STL.StringLess* StringLess_Construct(_STL.StringLess* self, _STL.String* __unnamed0)
    {
        return self;
    }

    public static unsafe void FinalInsertionSort(_STL.String* __first, _STL.String* __last, _STL.StringLess __comp)
    {
        // The 192-byte offset is 16 strings of 12 bytes. Ranges of 16 or fewer go wholly through
        // InsertionSort. Longer ones have the first 16 sorted with InsertionSort and the rest
        // passed to UnguardedInsertionSort.
        if (!(((nint)__last - (nint)__first) / 12 <= 16))
        {
            _STL.String* middle = (_STL.String*)((nint)__first + 192);
            InsertionSort(__first, middle, __comp);
            UnguardedInsertionSort(middle, __last, __comp);
        }
        else
        {
            InsertionSort(__first, __last, __comp);
        }
    }

    public static unsafe void PartialSort(_STL.String* __first, _STL.String* __middle, _STL.String* __last, _STL.StringLess __comp)
    {
        PartialSortAux(__first, __middle, __last, 0, __comp);
    }

    /// <summary>
    /// Returns a pointer to the middle value of the three by byte-order comparison. Example: with
    /// "b", "a", "c", the first test fails, "b" is below "c", and "b" is returned.
    /// </summary>
    public static unsafe _STL.String* MedianOfThree(_STL.String* __a, _STL.String* __b, _STL.String* __c, _STL.StringLess __comp)
    {
        if (CompareRanges(String_Begin(__a), String_End(__a), String_Begin(__b), String_End(__b)) < 0)
        {
            if (CompareRanges(String_Begin(__b), String_End(__b), String_Begin(__c), String_End(__c)) < 0)
            {
                return __b;
            }
            if (CompareRanges(String_Begin(__a), String_End(__a), String_Begin(__c), String_End(__c)) < 0)
            {
                return __c;
            }
            return __a;
        }
        if (CompareRanges(String_Begin(__a), String_End(__a), String_Begin(__c), String_End(__c)) < 0)
        {
            return __a;
        }
        if (CompareRanges(String_Begin(__b), String_End(__b), String_Begin(__c), String_End(__c)) < 0)
        {
            return __c;
        }
        return __b;
    }

    public static unsafe void UnguardedInsertionSort(_STL.String* __first, _STL.String* __last, _STL.StringLess __comp)
    {
        UnguardedInsertionSortAux(__first, __last, 0, __comp);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool StringLess_Invoke(_STL.StringLess* self, _STL.String* __x, _STL.String* __y)
    {
        // Compares the two strings' character ranges lexicographically; the comparator itself
        // holds nothing.
        return CompareRanges(String_Begin(__x), String_End(__x), String_Begin(__y), String_End(__y)) < 0;
    }

    public static unsafe void IterSwapStrings(_STL.String* __i1, _STL.String* __i2)
    {
        // Swaps the two strings through String_Swap rather than copying their characters.
        String_Swap(__i1, __i2);
    }

    public static unsafe int CharDistance(sbyte** __first, sbyte** __last)
    {
        // Both iterators are read, and chars are one byte, so the byte gap is the element count.
        return *(int*)__last - *(int*)__first;
    }

    public static unsafe sbyte* CharUninitializedCopy(sbyte* __first, sbyte* __last, sbyte* __result)
    {
        sbyte* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (sbyte*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool StringLessThan(_STL.String* __x, _STL.String* __y)
    {
        return CompareRanges(String_Begin(__x), String_End(__x), String_Begin(__y), String_End(__y)) < 0;
    }

    public static unsafe void MakeHeap(_STL.String* __first, _STL.String* __last, _STL.StringLess __comp)
    {
        // The whole heap build is left to MakeHeapAux; the two zeros are its extra arguments.
        MakeHeapAux(__first, __last, __comp, 0, 0);
    }

    /// <summary>
    /// Pops the largest remaining string to the back, then shrinks the range by one 12-byte
    /// element. This repeats until one element is left. Example: 4 strings take 3 pops.
    /// </summary>
    public static unsafe void SortHeap(_STL.String* __first, _STL.String* __last, _STL.StringLess __comp)
    {
        nint remaining;
        nint span = (nint)__last - (nint)__first;
        if (!(span / 12 <= 1))
        {
            remaining = span;
            do
            {
                PopHeap(__first, __last, __comp);
                __last = (_STL.String*)((nint)__last - 12);
                remaining -= 12;
            } while (remaining / 12 > 1);
        }
    }

    public static unsafe void SwapStrings(_STL.String* __x, _STL.String* __y)
    {
        // The same String_Swap as IterSwapStrings, under the swap name.
        String_Swap(__x, __y);
    }

    public static unsafe int CharDistance(sbyte** __first, sbyte** __last, _STL.random_access_iterator_tag* __unnamed2)
    {
        return *(int*)__last - *(int*)__first;
    }

    public static unsafe sbyte* CharCopyTrivial(sbyte* __first, sbyte* __last, sbyte* __result, _STL.__true_type* __unnamed3)
    {
        sbyte* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (sbyte*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    public static unsafe void PopHeap(_STL.String* __first, _STL.String* __last, _STL.StringLess __comp)
    {
        // Forwards to PopHeapAux with the full range.
        PopHeapAux(__first, __last, 0, __comp);
    }

    public static unsafe sbyte* CharCopyDispatch(sbyte* __first, sbyte* __last, sbyte* __result, _STL.__true_type* __unnamed3)
    {
        sbyte* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (sbyte*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// Assigns count strings from the back, so the copy ends at result. It returns result minus
    /// count times 12, the start of the copy.
    /// </summary>
    public static unsafe _STL.String* CopyStringsBackward(_STL.String* __first, _STL.String* __last, _STL.String* __result, _STL.__false_type* __unnamed3)
    {
        _STL.String* current = __result;
        uint remaining;
        int count = (int)(((nint)__last - (nint)__first) / 12);
        if (count > 0)
        {
            // The source for each destination is the destination plus a fixed gap, measured from
            // last back to result. Walking backward lets result lie inside the source range when
            // shifting right.
            nint distance = (nint)__last - (nint)__result;
            remaining = (uint)count;
            do
            {
                current = (_STL.String*)((nint)current - 12);
                String_Assign(current, (_STL.String*)(distance + (nint)current));
                remaining--;
            } while (remaining > 0u);
        }
        return current;
    }

    public static unsafe sbyte* CharUninitializedCopyTrivial(sbyte* __first, sbyte* __last, sbyte* __result, _STL.__true_type* __unnamed3)
    {
        sbyte* end;
        if (__last == __first)
        {
            end = __result;
        }
        else
        {
            nint size = (nint)__last - (nint)__first;
            end = (sbyte*)((nint)memmove(__result, __first, (uint)size) + size);
        }
        return end;
    }

    /// <summary>
    /// Same backward assignment as CopyStringsBackward, but it steps both pointers down by 12
    /// instead of using a fixed gap, and returns the lowered result.
    /// </summary>
    public static unsafe _STL.String* CopyStringsBackwardRandomAccess(_STL.String* __first, _STL.String* __last, _STL.String* __result, _STL.random_access_iterator_tag* __unnamed3, int* __unnamed4)
    {
        uint remaining;
        int count = (int)(((nint)__last - (nint)__first) / 12);
        if (count > 0)
        {
            remaining = (uint)count;
            do
            {
                __last = (_STL.String*)((nint)__last - 12);
                __result = (_STL.String*)((nint)__result - 12);
                String_Assign(__result, __last);
                remaining--;
            } while (remaining > 0u);
        }
        return __result;
    }

    /// <summary>
    /// The flag at +4 is the manager's own copy of the shadow setting. Backend_SetRenderShadows
    /// keeps it matched with the backend flag; every light gets it, and LightManager_AddLight gives
    /// it to lights added later.
    /// </summary>
    public static unsafe void LightManager_EnableShadows(BitmapCreator.LightManager* self, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)self + 4) = value;
        // Light records are 164 bytes, and each one's GraphicsLight sits 68 bytes in. The size is
        // read again on each pass; the list is not changed here.
        for (uint index = 0; index < LightVector_Size((_STL.LightVector*)((nint)self + 12)); index++)
        {
            GraphicsLight_EnableShadows((GAME.GraphicsLight*)((nint)LightVector_At((_STL.LightVector*)((nint)self + 12), index) + 68), value);
        }
    }

    /// <summary>
    /// Offers a mouse click to each light's gizmo, which sits at the start of its 164-byte record.
    /// The first gizmo that takes a click with nonzero state is recorded at offset 8 as the
    /// selected index, and the call returns true. A gizmo that answers with state zero doesn't stop
    /// the loop.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool LightManager_Mouse(BitmapCreator.LightManager* self, GAME.Camera* camera, GAME.Viewport* viewport, int button, int state, GAME.Vec2* position)
    {
        _STL.LightVector* lights = (_STL.LightVector*)((nint)self + 12);
        int index = 0;
        int offset = 0;
        while ((uint)index < (uint)((*(int*)((nint)lights + 4) - *(int*)lights) / 164))
        {
            int first = *(int*)((nint)self + 12);
            if (TransformGizmo_Mouse((GAME.TransformGizmo*)(offset + first), camera, viewport, button, state, position) && state != 0)
            {
                *(int*)((nint)self + 8) = index;
                return true;
            }
            index++;
            offset += 164;
        }
        // A click with nonzero state that no gizmo took clears the selection to -1; a zero-state
        // event leaves the selection unchanged.
        if (state != 0)
        {
            *(int*)((nint)self + 8) = -1;
        }
        return false;
    }

    /// <summary>
    /// The first gizmo that reports the move becomes the selected light. When none does, the
    /// selection is set to -1 on every call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool LightManager_MouseMove(BitmapCreator.LightManager* self, GAME.Camera* camera, GAME.Viewport* viewport, GAME.Vec2* position)
    {
        _STL.LightVector* lights = (_STL.LightVector*)((nint)self + 12);
        int index = 0;
        int offset = 0;
        while ((uint)index < (uint)((*(int*)((nint)lights + 4) - *(int*)lights) / 164))
        {
            int first = *(int*)((nint)self + 12);
            if (TransformGizmo_MouseMove((GAME.TransformGizmo*)(offset + first), camera, viewport, position))
            {
                *(int*)((nint)self + 8) = index;
                return true;
            }
            index++;
            offset += 164;
        }
        *(int*)((nint)self + 8) = -1;
        return false;
    }

    [SpecialName]
    public static unsafe BitmapCreator.LightManager.LightStruct* LightStruct_Construct(BitmapCreator.LightManager.LightStruct* self)
    {
        // The record begins with its gizmo, so constructing the record constructs the gizmo at the
        // same address; the rest of the record is left as it was.
        TransformGizmo_Construct((GAME.TransformGizmo*)self);
        return self;
    }

    public static unsafe void LightManager_DeleteSelected(BitmapCreator.LightManager* self)
    {
        _STL.LightVector* lights;
        // -1 means no selection. Otherwise the record at begin plus index times 164 is erased;
        // index 2 means begin plus 328. The selection is always -1 afterwards.
        int selected = *(int*)((nint)self + 8);
        if (selected != -1)
        {
            lights = (_STL.LightVector*)((nint)self + 12);
            LightVector_Erase(lights, selected * 164 + *(int*)lights);
        }
        *(int*)((nint)self + 8) = -1;
    }

    public static unsafe BitmapCreator.LightManager.LightStruct* LightVector_Begin(_STL.LightVector* self)
    {
        return (BitmapCreator.LightManager.LightStruct*)(*(int*)self);
    }

    public static unsafe uint LightVector_Size(_STL.LightVector* self)
    {
        // Light count is the byte span divided by the 164-byte record size.
        return (uint)((*(int*)((nint)self + 4) - *(int*)self) / 164);
    }

    public static unsafe BitmapCreator.LightManager.LightStruct* LightVector_At(_STL.LightVector* self, uint __n)
    {
        // Returns record n without a bounds check, so n must be below LightVector_Size.
        return (BitmapCreator.LightManager.LightStruct*)((int)(__n * 164u) + *(int*)self);
    }

    public static unsafe BitmapCreator.LightManager.LightStruct* LightVector_AtConst(_STL.LightVector* self, uint __n)
    {
        return (BitmapCreator.LightManager.LightStruct*)((int)(__n * 164u) + *(int*)self);
    }

    /// <summary>
    /// Starts empty with no buffer; the allocator argument is ignored.
    /// </summary>
    [SpecialName]
    public static unsafe _STL.LightVector* LightVector_Construct(_STL.LightVector* self, _STL.LightAllocator* __a)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    public static unsafe void LightVector_Deallocate(_STL.LightVector* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            // Frees the capacity rounded down to whole 164-byte records; the pointers are left
            // unchanged.
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 164 * 164));
        }
    }

    [SpecialName]
    public static unsafe _STL.LightAllocator* LightAllocator_Construct(_STL.LightAllocator* self)
    {
        return self;
    }

    public static unsafe void LightAllocator_Destroy(_STL.LightAllocator* self)
    {
    }

    public static unsafe BitmapCreator.LightManager.LightStruct* LightVector_BeginConst(_STL.LightVector* self)
    {
        return (BitmapCreator.LightManager.LightStruct*)(*(int*)self);
    }

    public static unsafe BitmapCreator.LightManager.LightStruct* LightVector_End(_STL.LightVector* self)
    {
        return (BitmapCreator.LightManager.LightStruct*)(*(int*)((nint)self + 4));
    }

    /// <summary>
    /// Shrinks by erasing from record n to the end. Otherwise it appends copies of x at the end
    /// until the size reaches n. Example: size 3 resized to 5 appends 2 copies, and resizing to the
    /// current size appends none.
    /// </summary>
    public static unsafe void LightVector_Resize(_STL.LightVector* self, uint __new_size, BitmapCreator.LightManager.LightStruct* __x)
    {
        int begin, end;
        int last = *(int*)((nint)self + 4);
        begin = *(int*)self;
        if (__new_size < (uint)((last - begin) / 164))
        {
            LightVector_Erase(self, (int)(__new_size * 164u) + begin, last);
        }
        else
        {
            end = *(int*)((nint)self + 4);
            LightVector_FillInsert(self, end, __new_size - (uint)((end - begin) / 164), __x);
        }
    }

    [SpecialName]
    public static unsafe _STL.LightVectorBase* LightVectorBase_Construct(_STL.LightVectorBase* self, _STL.LightAllocator* __a)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        // The proxy at offset 8 clears end-of-storage, so the base starts with all three pointers
        // zero.
        LightAllocProxy_Construct((_STL.LightAllocProxy*)((nint)self + 8), __a, null);
        return self;
    }

    public static unsafe void LightVectorBase_Destroy(_STL.LightVectorBase* self)
    {
        uint storage = (uint)(*(int*)self);
        if (storage != 0u)
        {
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - (int)storage) / 164 * 164));
        }
    }

    public static unsafe void LightAllocProxy_Destroy(_STL.LightAllocProxy* self)
    {
    }

    public static unsafe void LightVector_Insert(_STL.LightVector* self, BitmapCreator.LightManager.LightStruct* __pos, uint __n, BitmapCreator.LightManager.LightStruct* __x)
    {
        // Inserts n copies of x before pos.
        LightVector_FillInsert(self, __pos, __n, __x);
    }

    public static unsafe void LightVector_Release(_STL.LightVector* self)
    {
        int storage;
        int begin = *(int*)self;
        storage = begin;
        if (storage != 0)
        {
            // Frees the buffer by its whole-record capacity; unlike StringVector_Release, no
            // element is destroyed first.
            Deallocate((void*)storage, (uint)((*(int*)((nint)self + 8) - begin) / 164 * 164));
        }
    }

    /// <summary>
    /// Sets start, finish and end-of-storage at offsets 0, 4 and 8, in that order.
    /// </summary>
    public static unsafe void LightVector_SetPointers(_STL.LightVector* self, BitmapCreator.LightManager.LightStruct* __s, BitmapCreator.LightManager.LightStruct* __f, BitmapCreator.LightManager.LightStruct* __e)
    {
        *(int*)self = (int)__s;
        *(int*)((nint)self + 4) = (int)__f;
        *(int*)((nint)self + 8) = (int)__e;
    }

    public static unsafe void LightAllocator_Deallocate(_STL.LightAllocator* self, BitmapCreator.LightManager.LightStruct* __p, uint __n)
    {
        if (__p != null)
        {
            // Bytes freed are n light records of 164 bytes each; null is skipped.
            Deallocate(__p, __n * 164u);
        }
    }

    [SpecialName]
    public static unsafe _STL.LightAllocProxy* LightAllocProxy_Construct(_STL.LightAllocProxy* self, _STL.LightAllocator* __a, BitmapCreator.LightManager.LightStruct* __p)
    {
        *(int*)self = (int)__p;
        return self;
    }

    [SpecialName]
    public static unsafe _STL.LightAllocator* LightAllocator_Construct(_STL.LightAllocator* self, _STL.LightAllocator* __unnamed0)
    {
        return self;
    }

    /// <summary>
    /// Light records are not torn down one by one here, for either single records or ranges.
    /// </summary>
    public static unsafe void DestroyLights(BitmapCreator.LightManager.LightStruct* __first, BitmapCreator.LightManager.LightStruct* __last)
    {
    }

    public static unsafe void DestroyLight(BitmapCreator.LightManager.LightStruct* __pointer)
    {
    }

    public static unsafe void DestroyLights(BitmapCreator.LightManager.LightStruct* __first, BitmapCreator.LightManager.LightStruct* __last, BitmapCreator.LightManager.LightStruct* __unnamed2)
    {
    }

    public static unsafe void DestroyLights(BitmapCreator.LightManager.LightStruct* __first, BitmapCreator.LightManager.LightStruct* __last, _STL.__false_type* __unnamed2)
    {
    }
}
