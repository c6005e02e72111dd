/*
 * Engine stand-in for BitmapCreator: not the real engine; keeps what the program
 * sets on it and hands it back; draws each mesh as the flat rectangle its bounding
 * box projects to; loads "meshes" as plain text lists of vertex coordinates.
 * It does not do real meshes, lighting, shadows, or textures from files.
 *
 * The C# side keeps every pointer in a 32-bit int, so all memory handed out comes
 * from one arena mapped below 2 GiB, and every pointer field here is a uint32_t.
 *
 * Build: gcc -shared -fPIC -O1 -o stubs/bin/libenginestub.so stubs/engine.c -lX11 -lm
 */
#define _GNU_SOURCE
#include <stdbool.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <dirent.h>
#include <unistd.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <X11/Xlib.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define P32(p) ((uint32_t)(uintptr_t)(p))
#define PTR(T, u) ((T *)(uintptr_t)(u))
#define CHECK_SIZE(name, cond) typedef char check_##name[(cond) ? 1 : -1]

/* ---------------------------------------------------------------- arena */

#define ARENA_BASE 0x20000000UL
#define ARENA_SIZE (256UL << 20)
#define SMALL_MAX 1024 /* blocks up to this size use per-16-byte free lists */

typedef struct { uint32_t size, next, pad[2]; } Block; /* 16-byte header before each block */

static unsigned char *arena_top, *arena_end;
static uint32_t small_free[SMALL_MAX / 16];
static uint32_t big_free;

static void arena_map(void)
{
    void *p = mmap((void *)ARENA_BASE, ARENA_SIZE, PROT_READ | PROT_WRITE,
                   MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0);
    if (p != (void *)ARENA_BASE) {
        fprintf(stderr, "enginestub: cannot map arena at %#lx\n", ARENA_BASE);
        abort();
    }
    arena_top = p;
    arena_end = arena_top + ARENA_SIZE;
}

static void *arena_alloc(size_t n)
{
    size_t size = n ? (n + 15) & ~(size_t)15 : 16;
    Block *b = NULL;
    if (!arena_top)
        arena_map();
    if (size <= SMALL_MAX) {
        uint32_t *head = &small_free[size / 16 - 1];
        if (*head) {
            b = PTR(Block, *head);
            *head = b->next;
        }
    } else {
        for (uint32_t *link = &big_free; *link; link = &PTR(Block, *link)->next) {
            Block *c = PTR(Block, *link);
            if (c->size >= size) {
                *link = c->next;
                b = c;
                break;
            }
        }
    }
    if (!b) {
        if (size + sizeof(Block) > (size_t)(arena_end - arena_top)) {
            fprintf(stderr, "enginestub: arena exhausted (%zu bytes requested)\n", n);
            abort();
        }
        b = (Block *)arena_top;
        b->size = (uint32_t)size;
        arena_top += sizeof(Block) + size;
    }
    b->next = 0;
    memset(b + 1, 0, b->size);
    return b + 1;
}

static void arena_free(void *p)
{
    if (!p)
        return;
    Block *b = (Block *)p - 1;
    uint32_t *head = b->size <= SMALL_MAX ? &small_free[b->size / 16 - 1] : &big_free;
    b->next = *head;
    *head = P32(b);
}

/* New block of ncap bytes holding the first used bytes of old; frees old. */
static void *arena_regrow(void *old, size_t used, size_t ncap)
{
    void *p = arena_alloc(ncap);
    if (used)
        memcpy(p, old, used);
    arena_free(old);
    return p;
}

void *new(uint32_t size) { return arena_alloc(size); }
void delete(void *p) { arena_free(p); }
void *Allocate(uint32_t size) { return arena_alloc(size); }
void Deallocate(void *p, uint32_t size) { (void)size; arena_free(p); }
void *AllocateMemory(uint32_t size) { return arena_alloc(size); }
void FreeMemory(void *p) { arena_free(p); }

char *Allocator_Allocate(void *alloc, uint32_t n, void *hint) { (void)alloc, (void)hint; return arena_alloc(n); }
void Allocator_Deallocate(void *alloc, char *p, uint32_t n) { (void)alloc, (void)n; arena_free(p); }

/* ---------------------------------------------------------------- types */

typedef struct { float x, y; } Vec2;
typedef struct { float x, y, z; } Vec3;
typedef struct { float r, g, b, a; } Color;
typedef struct { float x, y, w, h; } Rect;
typedef struct { Vec3 min, max; } ABBox;
typedef struct { int32_t x, y, w, h; } Viewport;
typedef struct { Vec3 position, right, up, forward; } Coords;

typedef struct { uint32_t start, finish, eos; } String; /* STLport layout */
typedef struct { uint32_t begin, end, eos; } Vector;    /* STLport vector layout */

typedef struct { Coords coords; float yaw, pitch, distance, fov; } Camera;
typedef struct { Vec3 eye, right, up, forward; float tan_half, aspect, near; } Frustum;

typedef struct {
    int32_t type, shadows;
    Color color;
    Vec3 position;
    uint32_t region;
    uint8_t rest[56];
} GraphicsLight;

typedef struct { Coords coords; int32_t active; uint8_t rest[16]; } TransformGizmo;
typedef struct { uint32_t region; Coords coords; } WorldCoords;

typedef struct { uint32_t entity; ABBox box; uint32_t flags, pad; } RenderableEntry;

typedef struct {
    uint32_t region, camera;
    Viewport viewport;
    Vector renderables; /* RenderableEntry */
    Vector lights;      /* GraphicsLight copies */
    Color ambient;
    uint8_t shadows, option, pad[6];
} SceneRenderer;

typedef struct { uint32_t regions[16]; } World;
typedef struct { uint32_t entities, count, capacity; } Region;  /* entities: uint32_t[] */
typedef struct { ABBox box; uint32_t vertices; } Mesh;
typedef struct { uint32_t mesh; } MeshInstance;
typedef struct { uint32_t instance, region, id; } Actor;        /* also Entity / Object */
typedef struct { uint32_t loaded; } ObjectManager;

typedef struct { int32_t w, h; uint32_t pad[2]; } Texture;      /* pixels follow the header */
typedef struct { uint32_t back, target; Viewport viewport; Color clear; } Canvas;
typedef struct { uint32_t canvas; } GraphicsEngine;

typedef struct { uint32_t fs, graphics, widget; String data; uint32_t pad[10]; } Engine;
typedef struct { uint32_t w, h, format, pixels; } Image;
typedef struct { uint32_t buffer, size, capacity, pad; } BinaryWriter;

CHECK_SIZE(coords, sizeof(Coords) == 48);
CHECK_SIZE(camera, sizeof(Camera) <= 108);
CHECK_SIZE(frustum, sizeof(Frustum) <= 96);
CHECK_SIZE(light, sizeof(GraphicsLight) == 96);
CHECK_SIZE(gizmo, sizeof(TransformGizmo) == 68);
CHECK_SIZE(worldcoords, sizeof(WorldCoords) <= 64);
CHECK_SIZE(entry, sizeof(RenderableEntry) == 36);
CHECK_SIZE(renderer, sizeof(SceneRenderer) == 72);
CHECK_SIZE(renderer_ambient, offsetof(SceneRenderer, ambient) == 48);
CHECK_SIZE(world, sizeof(World) == 64);
CHECK_SIZE(engine, sizeof(Engine) == 64);
CHECK_SIZE(image, sizeof(Image) == 16);
CHECK_SIZE(writer, sizeof(BinaryWriter) == 16);
CHECK_SIZE(texture, sizeof(Texture) == 16);

/* Appends one zeroed element; grows into a new arena block (what Allocate gives). */
static void *vec_push(Vector *v, uint32_t elem)
{
    if (v->end == v->eos) {
        uint32_t used = v->end - v->begin, cap = v->eos - v->begin;
        uint32_t ncap = cap ? cap * 2 : elem * 8;
        v->begin = P32(arena_regrow(PTR(void, v->begin), used, ncap));
        v->end = v->begin + used;
        v->eos = v->begin + ncap;
    }
    void *slot = PTR(void, v->end);
    memset(slot, 0, elem);
    v->end += elem;
    return slot;
}

/* ---------------------------------------------------------------- strings */

/* Replaces the buffer with a copy of text[0..n); end_of_storage = start + n + 1. */
static void str_set(String *s, const char *text, size_t n)
{
    char *buf = arena_alloc(n + 1);
    if (n)
        memcpy(buf, text, n);
    arena_free(PTR(void, s->start));
    s->start = P32(buf);
    s->finish = s->start + (uint32_t)n;
    s->eos = s->finish + 1;
}

static const char *str_text(const String *s) { return s->start ? PTR(const char, s->start) : ""; }
static size_t str_len(const String *s) { return s->finish - s->start; }

static String *str_init(String *s, const char *text, size_t n)
{
    memset(s, 0, sizeof *s);
    str_set(s, text, n);
    return s;
}

String *String_ConstructEmpty(String *s) { return str_init(s, "", 0); }
String *String_ConstructCopy(String *s, String *other) { return str_init(s, str_text(other), str_len(other)); }

String *String_Construct(String *s, const char *text, void *allocator)
{
    (void)allocator;
    return str_init(s, text ? text : "", text ? strlen(text) : 0);
}

void String_Destroy(String *s)
{
    arena_free(PTR(void, s->start));
    memset(s, 0, sizeof *s);
}

String *String_Assign(String *s, String *other)
{
    if (s != other)
        str_set(s, str_text(other), str_len(other));
    return s;
}

String *String_AssignText(String *s, const char *text)
{
    str_set(s, text ? text : "", text ? strlen(text) : 0);
    return s;
}

char *String_CStr(String *s) { return PTR(char, s->start); }
char *String_Begin(String *s) { return PTR(char, s->start); }
char *String_End(String *s) { return PTR(char, s->finish); }

void String_Swap(String *a, String *b)
{
    String t = *a;
    *a = *b;
    *b = t;
}

int CompareRanges(const char *f1, const char *l1, const char *f2, const char *l2)
{
    for (; f1 != l1 && f2 != l2; f1++, f2++) {
        unsigned char a = (unsigned char)*f1, b = (unsigned char)*f2;
        if (a != b)
            return a < b ? -1 : 1;
    }
    if (f1 == l1)
        return f2 == l2 ? 0 : -1;
    return 1;
}

void GetWorkingDirectory(String *result)
{
    char buf[4096];
    String_Construct(result, getcwd(buf, sizeof buf) ? buf : "", NULL);
}

/* ---------------------------------------------------------------- math */

#define PI 3.14159265358979f

float Sin(float v) { return sinf(v); }
float Cos(float v) { return cosf(v); }

float ClampAngle(float a)
{
    if (a >= -PI && a < PI)
        return a;
    float r = fmodf(a + PI, 2 * PI);
    if (r < 0)
        r += 2 * PI;
    r -= PI;
    return r >= PI ? r - 2 * PI : r;
}

static Vec3 v3(float x, float y, float z) { return (Vec3){ x, y, z }; }
static Vec3 v3_add(Vec3 a, Vec3 b) { return v3(a.x + b.x, a.y + b.y, a.z + b.z); }
static Vec3 v3_sub(Vec3 a, Vec3 b) { return v3(a.x - b.x, a.y - b.y, a.z - b.z); }
static Vec3 v3_scale(Vec3 a, float s) { return v3(a.x * s, a.y * s, a.z * s); }
static float v3_dot(Vec3 a, Vec3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

static Vec3 v3_cross(Vec3 a, Vec3 b)
{
    return v3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

static Vec3 v3_norm(Vec3 a)
{
    float l = sqrtf(v3_dot(a, a));
    return l > 0 ? v3_scale(a, 1 / l) : a;
}

static Coords identity_coords(void) { return (Coords){ { 0, 0, 0 }, { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } }; }

/* Lives in the arena so the C# side can keep the pointer in an int. */
Coords *Coords_Identity(void)
{
    static Coords *identity;
    if (!identity) {
        identity = arena_alloc(sizeof *identity);
        *identity = identity_coords();
    }
    return identity;
}

Coords *Coords_Build(Coords *out, Vec3 *position, Vec3 *target, Vec3 *up)
{
    Vec3 p = *position, t = *target, u = *up;
    out->position = p;
    out->forward = v3_norm(v3_sub(t, p));
    out->right = v3_norm(v3_cross(u, out->forward));
    out->up = v3_cross(out->forward, out->right);
    return out;
}

/* ---------------------------------------------------------------- engine, files */

static String g_data_folder;

/* out = <data folder>/<rel> ("." or the folder itself when parts are empty). */
static void data_path(char *out, size_t size, const char *rel)
{
    const char *data = str_text(&g_data_folder);
    if (!data[0])
        snprintf(out, size, "%s", rel[0] ? rel : ".");
    else if (!rel[0])
        snprintf(out, size, "%s", data);
    else
        snprintf(out, size, "%s/%s", data, rel);
}

/* The engine looks data files up whatever their case: where the exact path is missing, each folder
 * and file name of rel is found among its folder's entries ignoring case. */
static void data_path_any_case(char *out, size_t size, const char *rel)
{
    char name[256];
    struct dirent *ent;
    data_path(out, size, rel);
    if (access(out, F_OK) == 0)
        return;
    data_path(out, size, "");
    for (size_t n; *rel; rel += n + (rel[n] == '/')) {
        n = strcspn(rel, "/");
        snprintf(name, sizeof name, "%.*s", (int)n, rel);
        DIR *d = opendir(out);
        if (d) {
            while ((ent = readdir(d)) && strcasecmp(ent->d_name, name) != 0)
                ;
            if (ent)
                snprintf(name, sizeof name, "%s", ent->d_name);
            closedir(d);
        }
        size_t used = strlen(out);
        snprintf(out + used, size - used, "/%s", name);
    }
}

Engine *Engine_Construct(Engine *e)
{
    memset(e, 0, sizeof *e);
    String_ConstructEmpty(&e->data);
    return e;
}

void Engine_Destroy(Engine *e)
{
    GraphicsEngine *g = PTR(GraphicsEngine, e->graphics);
    if (g) {
        Canvas *c = PTR(Canvas, g->canvas);
        arena_free(PTR(void, c->back));
        arena_free(c);
        arena_free(g);
    }
    String_Destroy(&e->data);
    memset(e, 0, sizeof *e);
}

void Engine_SetFileSystem(Engine *e, void *fs) { e->fs = P32(fs); }
void *Engine_GetFileSystem(Engine *e) { return PTR(void, e->fs); }

void Engine_SetDataFolder(Engine *e, String *folder)
{
    String_Assign(&e->data, folder);
    String_Assign(&g_data_folder, folder);
}

void *DisplayWidget_Construct(void *w) { return memset(w, 0, 16); }
void *FileSystem_Construct(void *fs) { return memset(fs, 0, 16); }
void FileSystem_Destroy(void *fs) { (void)fs; }

static Texture *texture_new(int w, int h)
{
    Texture *t = arena_alloc(sizeof(Texture) + (size_t)w * h * 4);
    t->w = w;
    t->h = h;
    return t;
}

static uint32_t *tex_pixels(Texture *t) { return (uint32_t *)(t + 1); }
static Texture *tex_of(void *pixels) { return (Texture *)pixels - 1; }

void Engine_Initialize(Engine *e, void *widget)
{
    GraphicsEngine *g = arena_alloc(sizeof *g);
    Canvas *c = arena_alloc(sizeof *c);
    c->back = c->target = P32(texture_new(1024, 1024));
    c->viewport = (Viewport){ 0, 0, 1024, 1024 };
    c->clear = (Color){ 0, 0, 0, 1 };
    g->canvas = P32(c);
    e->graphics = P32(g);
    e->widget = P32(widget);
}

GraphicsEngine *Engine_GetGraphicsEngine(Engine *e) { return PTR(GraphicsEngine, e->graphics); }
Canvas *GraphicsEngine_GetCanvas(GraphicsEngine *g) { return PTR(Canvas, g->canvas); }

/* Depth-first, in readdir order; rel is relative to the data folder. */
static void list_files(Vector *files, const char *rel)
{
    char full[4096], sub[4096];
    struct dirent *ent;
    struct stat st;
    data_path(full, sizeof full, rel);
    DIR *d = opendir(full);
    if (!d)
        return;
    while ((ent = readdir(d))) {
        if (ent->d_name[0] == '.')
            continue;
        if (rel[0])
            snprintf(sub, sizeof sub, "%s/%s", rel, ent->d_name);
        else
            snprintf(sub, sizeof sub, "%s", ent->d_name);
        data_path(full, sizeof full, sub);
        if (stat(full, &st) != 0)
            continue;
        if (S_ISDIR(st.st_mode))
            list_files(files, sub);
        else if (S_ISREG(st.st_mode))
            str_set(vec_push(files, sizeof(String)), sub, strlen(sub));
    }
    closedir(d);
}

void FileSystem_GetFilesInDirectory(void *fs, Vector *files, String *directory)
{
    char rel[4096];
    (void)fs;
    snprintf(rel, sizeof rel, "%s", str_text(directory));
    for (size_t n = strlen(rel); n > 0 && rel[n - 1] == '/'; n--)
        rel[n - 1] = 0;
    list_files(files, rel);
}

/* ---------------------------------------------------------------- textures */

Texture *GraphicsEngine_LoadTexture(GraphicsEngine *g, String *name)
{
    int w, h;
    char extra;
    (void)g;
    if (sscanf(str_text(name), "render:%dx%d%c", &w, &h, &extra) != 2 || w <= 0 || h <= 0)
        return NULL;
    return texture_new(w, h);
}

void GraphicsEngine_UnloadTexture(GraphicsEngine *g, Texture *t) { (void)g; arena_free(t); }

int GraphicsTexture_GetWidth(Texture *t) { return t->w; }
int GraphicsTexture_GetHeight(Texture *t) { return t->h; }
uint32_t *GraphicsTexture_GetRenderTexture(Texture *t) { return tex_pixels(t); }

/* ---------------------------------------------------------------- scene */

Region *World_GetRegion(World *w, int index)
{
    if (index < 0 || index >= 16)
        return NULL;
    if (!w->regions[index])
        w->regions[index] = P32(arena_alloc(sizeof(Region)));
    return PTR(Region, w->regions[index]);
}

WorldCoords *WorldCoords_ConstructAt(WorldCoords *wc, Region *r, Coords *c)
{
    wc->region = P32(r);
    wc->coords = *c;
    return wc;
}

WorldCoords *WorldCoords_Construct(WorldCoords *wc, Region *r)
{
    Coords id = identity_coords();
    return WorldCoords_ConstructAt(wc, r, &id);
}

static void region_remove(Region *r, Actor *a)
{
    uint32_t *list = PTR(uint32_t, r->entities);
    for (uint32_t i = 0; i < r->count; i++) {
        if (list[i] == P32(a)) {
            memmove(list + i, list + i + 1, (r->count - i - 1) * sizeof *list);
            r->count--;
            i--;
        }
    }
    if (a->region == P32(r))
        a->region = 0;
}

bool World_AddEntity(World *w, Actor *a, WorldCoords *wc, int flag)
{
    Region *r = PTR(Region, wc->region);
    (void)w, (void)flag;
    if (r->count == r->capacity) {
        r->capacity = r->capacity ? r->capacity * 2 : 8;
        r->entities = P32(arena_regrow(PTR(void, r->entities), r->count * 4, r->capacity * 4));
    }
    PTR(uint32_t, r->entities)[r->count++] = P32(a);
    a->region = P32(r);
    return true;
}

void World_RemoveEntity(World *w, Actor *a)
{
    for (int i = 0; i < 16; i++)
        if (w->regions[i])
            region_remove(PTR(Region, w->regions[i]), a);
}

ObjectManager *ObjectManager_Get(void)
{
    static ObjectManager *manager;
    if (!manager)
        manager = arena_alloc(sizeof *manager);
    return manager;
}

Actor *ObjectManager_LoadObject(ObjectManager *m, String *fileName, uint32_t id, int flag)
{
    char path[4096];
    float v[3];
    int n = 0;
    uint32_t count = 0;
    ABBox box = { { 0, 0, 0 }, { 0, 0, 0 } };
    (void)flag;
    data_path_any_case(path, sizeof path, str_text(fileName));
    FILE *f = fopen(path, "r");
    if (!f)
        return NULL;
    while (fscanf(f, "%f", &v[n]) == 1) {
        if (++n < 3)
            continue;
        n = 0;
        Vec3 p = { v[0], v[1], v[2] };
        box.min = count ? v3(fminf(box.min.x, p.x), fminf(box.min.y, p.y), fminf(box.min.z, p.z)) : p;
        box.max = count ? v3(fmaxf(box.max.x, p.x), fmaxf(box.max.y, p.y), fmaxf(box.max.z, p.z)) : p;
        count++;
    }
    fclose(f);
    if (count == 0)
        return NULL;
    Mesh *mesh = arena_alloc(sizeof *mesh);
    MeshInstance *inst = arena_alloc(sizeof *inst);
    Actor *a = arena_alloc(sizeof *a);
    mesh->box = box;
    mesh->vertices = count;
    inst->mesh = P32(mesh);
    a->instance = P32(inst);
    a->id = id;
    m->loaded++;
    return a;
}

void ObjectManager_DestroyObject(ObjectManager *m, Actor *a, const char *file, int line)
{
    (void)file, (void)line;
    if (!a)
        return;
    if (a->region)
        region_remove(PTR(Region, a->region), a);
    MeshInstance *inst = PTR(MeshInstance, a->instance);
    arena_free(PTR(void, inst->mesh));
    arena_free(inst);
    arena_free(a);
    m->loaded--;
}

MeshInstance *Actor_GetMeshInstance(Actor *a) { return PTR(MeshInstance, a->instance); }
Mesh *MeshInstance_GetMesh(MeshInstance *i) { return PTR(Mesh, i->mesh); }
ABBox *GraphicsMesh_GetBoundingBox(Mesh *m) { return &m->box; }

/* ---------------------------------------------------------------- camera */

Camera *Camera_Construct(Camera *c)
{
    c->coords = identity_coords();
    c->yaw = c->pitch = 0;
    c->distance = 5;
    c->fov = 45 * PI / 180;
    return c;
}

void Camera_SetYaw(Camera *c, float v) { c->yaw = v; }
void Camera_SetPitch(Camera *c, float v) { c->pitch = v; }
void Camera_SetDistance(Camera *c, float v) { c->distance = v; }
void Camera_SetCoords(Camera *c, Coords *coords) { c->coords = *coords; }
Coords *Camera_GetCoords(Camera *c) { return &c->coords; }

Viewport *Viewport_ConstructEmpty(Viewport *vp) { return memset(vp, 0, sizeof *vp); }

Viewport *Viewport_Construct(Viewport *vp, int x, int y, int w, int h)
{
    *vp = (Viewport){ x, y, w, h };
    return vp;
}

/* Orbit camera: eye on a sphere around the target, looking at it with world up. */
static Frustum camera_frustum(const Camera *c, const Viewport *vp)
{
    Frustum f;
    float cp = cosf(c->pitch), sp = sinf(c->pitch), cy = cosf(c->yaw), sy = sinf(c->yaw);
    Vec3 target = c->coords.position;
    f.eye = v3_add(target, v3_scale(v3(cp * sy, sp, cp * cy), c->distance));
    f.forward = v3_norm(v3_sub(target, f.eye));
    f.right = v3(cy, 0, -sy); /* = normalize(cross(forward, world up)), also at the poles */
    f.up = v3_cross(f.right, f.forward);
    f.tan_half = tanf(c->fov / 2);
    f.aspect = vp && vp->h > 0 ? (float)vp->w / vp->h : 1;
    f.near = 0.01f;
    return f;
}

/* Projects p to viewport pixels; 0 when it is behind the near plane. */
static int project(const Frustum *f, const Viewport *vp, Vec3 p, float *px, float *py)
{
    Vec3 d = v3_sub(p, f->eye);
    float z = v3_dot(d, f->forward);
    if (z <= f->near)
        return 0;
    float nx = v3_dot(d, f->right) / (z * f->tan_half * f->aspect);
    float ny = v3_dot(d, f->up) / (z * f->tan_half);
    *px = vp->x + (nx * 0.5f + 0.5f) * vp->w;
    *py = vp->y + (0.5f - ny * 0.5f) * vp->h;
    return 1;
}

Frustum *Camera_GetFrustum(Camera *c, Frustum *out, Viewport *vp)
{
    *out = camera_frustum(c, vp);
    return out;
}

bool Frustum_Contains(Frustum *f, Vec3 *point)
{
    Vec3 d = v3_sub(*point, f->eye);
    float z = v3_dot(d, f->forward);
    if (z <= f->near)
        return false;
    return fabsf(v3_dot(d, f->up)) <= z * f->tan_half &&
           fabsf(v3_dot(d, f->right)) <= z * f->tan_half * f->aspect;
}

/* ---------------------------------------------------------------- pixels */

typedef struct { int x0, y0, x1, y1; } Clip; /* pixel bounds, ends exclusive */

static Clip target_clip(const Texture *t, const Viewport *vp)
{
    Clip c = { 0, 0, t->w, t->h };
    if (vp) {
        if (vp->x > c.x0) c.x0 = vp->x;
        if (vp->y > c.y0) c.y0 = vp->y;
        if (vp->x + vp->w < c.x1) c.x1 = vp->x + vp->w;
        if (vp->y + vp->h < c.y1) c.y1 = vp->y + vp->h;
    }
    return c;
}

/* First pixel whose centre is at or past edge v, limited to [lo, hi]. */
static int pixel_edge(float v, int lo, int hi)
{
    v = ceilf(v - 0.5f);
    return v < lo ? lo : v > hi ? hi : (int)v;
}

/* Fills the pixels whose centres lie in [x0,x1) x [y0,y1), within clip. */
static void fill_rect(Texture *t, Clip c, float x0, float y0, float x1, float y1, uint32_t color)
{
    int ix0 = pixel_edge(x0, c.x0, c.x1), ix1 = pixel_edge(x1, c.x0, c.x1);
    int iy0 = pixel_edge(y0, c.y0, c.y1), iy1 = pixel_edge(y1, c.y0, c.y1);
    uint32_t *px = tex_pixels(t);
    for (int y = iy0; y < iy1; y++)
        for (int x = ix0; x < ix1; x++)
            px[(size_t)y * t->w + x] = color;
}

static uint32_t channel(float v)
{
    v = v < 0 ? 0 : v > 1 ? 1 : v;
    return (uint32_t)(v * 255 + 0.5f);
}

static uint32_t pack(Color c)
{
    return channel(c.a) << 24 | channel(c.r) << 16 | channel(c.g) << 8 | channel(c.b);
}

/* ---------------------------------------------------------------- renderer */

SceneRenderer *NormalRenderer_Construct(SceneRenderer *r)
{
    memset(r, 0, sizeof *r);
    r->ambient = (Color){ 0.2f, 0.2f, 0.2f, 1 };
    return r;
}

void SceneRenderer_SetScene(SceneRenderer *r, Region *region, Camera *camera, Viewport *vp, Frustum *f)
{
    (void)f;
    r->region = P32(region);
    r->camera = P32(camera);
    r->viewport = *vp;
    r->renderables.end = r->renderables.begin;
    r->lights.end = r->lights.begin;
    for (uint32_t i = 0; region && i < region->count; i++) {
        Actor *a = PTR(Actor, PTR(uint32_t, region->entities)[i]);
        RenderableEntry *e = vec_push(&r->renderables, sizeof *e);
        e->entity = P32(a);
        e->box = MeshInstance_GetMesh(Actor_GetMeshInstance(a))->box;
    }
}

void SceneRenderer_AddLight(SceneRenderer *r, GraphicsLight *light)
{
    memcpy(vec_push(&r->lights, sizeof *light), light, sizeof *light);
}

void NormalRenderer_SetAmbientColor(SceneRenderer *r, Color *c) { r->ambient = *c; }
void NormalRenderer_EnableShadows(SceneRenderer *r, int on) { r->shadows = on != 0; }

uint32_t *NormalRenderer_Render(SceneRenderer *r, Canvas *canvas, int first, int second)
{
    Texture *t = PTR(Texture, canvas->target);
    (void)first, (void)second;
    if (r->camera) {
        Frustum f = camera_frustum(PTR(Camera, r->camera), &r->viewport);
        Clip clip = target_clip(t, &r->viewport);
        Color c = r->ambient;
        for (uint32_t at = r->lights.begin; at < r->lights.end; at += sizeof(GraphicsLight)) {
            Color lc = PTR(GraphicsLight, at)->color;
            c.r += lc.r, c.g += lc.g, c.b += lc.b;
        }
        c.a = 1;
        uint32_t color = pack(c);
        for (uint32_t at = r->renderables.begin; at < r->renderables.end; at += sizeof(RenderableEntry)) {
            ABBox b = PTR(RenderableEntry, at)->box;
            float x0 = INFINITY, y0 = INFINITY, x1 = -INFINITY, y1 = -INFINITY, px, py;
            int seen = 0;
            for (int k = 0; k < 8; k++) {
                Vec3 p = v3(k & 1 ? b.max.x : b.min.x, k & 2 ? b.max.y : b.min.y, k & 4 ? b.max.z : b.min.z);
                if (!project(&f, &r->viewport, p, &px, &py))
                    continue;
                seen = 1;
                x0 = fminf(x0, px), y0 = fminf(y0, py);
                x1 = fmaxf(x1, px), y1 = fmaxf(y1, py);
            }
            if (seen)
                fill_rect(t, clip, x0, y0, x1, y1, color);
        }
    }
    return canvas->target == canvas->back ? NULL : tex_pixels(t);
}

/* ---------------------------------------------------------------- canvas */

void Canvas_SetRenderTarget(Canvas *c, uint32_t *surface)
{
    c->target = surface ? P32(tex_of(surface)) : c->back;
}

void Canvas_RestoreRenderTarget(Canvas *c) { c->target = c->back; }
void Canvas_SetViewport(Canvas *c, Viewport *vp) { c->viewport = *vp; }
Viewport *Canvas_GetViewport(Canvas *c) { return &c->viewport; }
void Canvas_SetClearColor(Canvas *c, Color *color) { c->clear = *color; }

void Canvas_Clear(Canvas *c, uint32_t flags, float depth)
{
    Texture *t = PTR(Texture, c->target);
    (void)flags, (void)depth;
    fill_rect(t, target_clip(t, &c->viewport), -INFINITY, -INFINITY, INFINITY, INFINITY, pack(c->clear));
}

void Canvas_RenderRect(Canvas *c, Rect *src, Rect *dst, uint32_t *tex, int mode, int flags, Color *color, int filter)
{
    Texture *t = PTR(Texture, c->target), *s = tex_of(tex);
    Clip clip = target_clip(t, NULL);
    (void)mode, (void)flags, (void)color, (void)filter;
    if (dst->w <= 0 || dst->h <= 0)
        return;
    int x0 = pixel_edge(dst->x, clip.x0, clip.x1), x1 = pixel_edge(dst->x + dst->w, clip.x0, clip.x1);
    int y0 = pixel_edge(dst->y, clip.y0, clip.y1), y1 = pixel_edge(dst->y + dst->h, clip.y0, clip.y1);
    uint32_t *out = tex_pixels(t);
    for (int y = y0; y < y1; y++) {
        int sy = (int)floorf(src->y + (y + 0.5f - dst->y) * src->h / dst->h);
        if (sy < 0 || sy >= s->h)
            continue;
        for (int x = x0; x < x1; x++) {
            int sx = (int)floorf(src->x + (x + 0.5f - dst->x) * src->w / dst->w);
            if (sx >= 0 && sx < s->w)
                out[(size_t)y * t->w + x] = tex[(size_t)sy * s->w + sx];
        }
    }
}

void Canvas_DrawRect(Canvas *c, Rect *r, int filled)
{
    Texture *t = PTR(Texture, c->target);
    Clip clip = target_clip(t, NULL);
    uint32_t color = pack(c->clear);
    float x0 = r->x, y0 = r->y, x1 = r->x + r->w, y1 = r->y + r->h;
    if (filled) {
        fill_rect(t, clip, x0, y0, x1, y1, color);
        return;
    }
    fill_rect(t, clip, x0, y0, x1, y0 + 1, color);
    fill_rect(t, clip, x0, y1 - 1, x1, y1, color);
    fill_rect(t, clip, x0, y0, x0 + 1, y1, color);
    fill_rect(t, clip, x1 - 1, y0, x1, y1, color);
}

static int ignore_x_error(Display *d, XErrorEvent *e) { (void)d, (void)e; return 0; }

void Canvas_Present(Canvas *c, void *surface)
{
    static Display *dpy;
    static int tried;
    Window win = (Window)(uintptr_t)surface;
    Texture *t = PTR(Texture, c->target);
    if (!win)
        return;
    if (!tried) {
        tried = 1;
        dpy = XOpenDisplay(NULL);
    }
    if (!dpy)
        return;
    Clip r = target_clip(t, &c->viewport);
    int w = r.x1 - r.x0, h = r.y1 - r.y0;
    if (w <= 0 || h <= 0)
        return;
    uint32_t *buf = arena_alloc((size_t)w * h * 4), *px = tex_pixels(t);
    for (int y = 0; y < h; y++)
        memcpy(buf + (size_t)y * w, px + (size_t)(r.y0 + y) * t->w + r.x0, (size_t)w * 4);
    int scr = DefaultScreen(dpy);
    Visual *vis = DefaultVisual(dpy, scr);
    XImage img = { .width = w, .height = h, .format = ZPixmap, .data = (char *)buf,
                   .byte_order = LSBFirst, /* host order of the uint32 pixels (x86) */
                   .bitmap_unit = 32, .bitmap_bit_order = LSBFirst, .bitmap_pad = 32,
                   .depth = DefaultDepth(dpy, scr), .bytes_per_line = w * 4, .bits_per_pixel = 32,
                   .red_mask = vis->red_mask, .green_mask = vis->green_mask, .blue_mask = vis->blue_mask };
    if (XInitImage(&img)) {
        /* A window may be gone: its errors are ignored, and the program's own handler is put back. */
        XErrorHandler previous = XSetErrorHandler(ignore_x_error);
        XPutImage(dpy, win, DefaultGC(dpy, scr), &img, 0, 0, 0, 0, (unsigned)w, (unsigned)h);
        XSync(dpy, False);
        XSetErrorHandler(previous);
    }
    arena_free(buf);
}

/* ---------------------------------------------------------------- gizmo, lights */

TransformGizmo *TransformGizmo_Construct(TransformGizmo *g)
{
    g->coords = identity_coords();
    g->active = 0;
    return g;
}

void TransformGizmo_SetCoords(TransformGizmo *g, Coords *c) { g->coords = *c; }
Coords *TransformGizmo_GetCoords(TransformGizmo *g) { return &g->coords; }

static int gizmo_hit(TransformGizmo *g, Camera *cam, Viewport *vp, Vec2 *pos)
{
    Frustum f = camera_frustum(cam, vp);
    float px, py;
    if (!project(&f, vp, g->coords.position, &px, &py))
        return 0;
    float dx = px - pos->x, dy = py - pos->y;
    return dx * dx + dy * dy <= 8 * 8;
}

bool TransformGizmo_Mouse(TransformGizmo *g, Camera *cam, Viewport *vp, int button, int state, Vec2 *pos)
{
    (void)button;
    if (gizmo_hit(g, cam, vp, pos)) {
        g->active = state != 0;
        return true;
    }
    if (state != 0)
        g->active = 0;
    return false;
}

bool TransformGizmo_MouseMove(TransformGizmo *g, Camera *cam, Viewport *vp, Vec2 *pos)
{
    return gizmo_hit(g, cam, vp, pos);
}

void TransformGizmo_Render(TransformGizmo *g, Canvas *c, Camera *cam, Viewport *vp)
{
    Texture *t = PTR(Texture, c->target);
    Frustum f = camera_frustum(cam, vp);
    float px, py;
    if (!project(&f, vp, g->coords.position, &px, &py))
        return;
    float x = floorf(px) - 4, y = floorf(py) - 4;
    fill_rect(t, target_clip(t, NULL), x, y, x + 9, y + 9, 0xFF000000u); /* a black frame, seen on a white model */
    fill_rect(t, target_clip(t, NULL), x + 1, y + 1, x + 8, y + 8, g->active ? 0xFFFFFF00u : 0xFFFFFFFFu);
}

GraphicsLight *GraphicsLight_Construct(GraphicsLight *l)
{
    l->type = l->shadows = 0;
    l->color = (Color){ 1, 1, 1, 1 };
    return l;
}

void GraphicsLight_SetType(GraphicsLight *l, int type) { l->type = type; }
void GraphicsLight_SetColor(GraphicsLight *l, Color *c) { l->color = *c; }
void GraphicsLight_EnableShadows(GraphicsLight *l, int on) { l->shadows = on != 0; }

void GraphicsLight_SetCoords(GraphicsLight *l, WorldCoords *wc)
{
    l->position = wc->coords.position;
    l->region = wc->region;
}

/* ---------------------------------------------------------------- image, writer */

Image *Image_Construct(Image *img) { return memset(img, 0, sizeof *img); }

void Image_Destroy(Image *img)
{
    arena_free(PTR(void, img->pixels));
    memset(img, 0, sizeof *img);
}

void Image_Create(Image *img, uint32_t w, uint32_t h, int format, void *data)
{
    size_t size = (size_t)w * h * 4;
    void *pixels = arena_alloc(size);
    if (data)
        memcpy(pixels, data, size);
    arena_free(PTR(void, img->pixels));
    img->w = w;
    img->h = h;
    img->format = (uint32_t)format;
    img->pixels = P32(pixels);
}

BinaryWriter *BinaryWriter_Construct(BinaryWriter *bw, uint32_t initialCapacity)
{
    memset(bw, 0, sizeof *bw);
    bw->capacity = initialCapacity ? initialCapacity : 16;
    bw->buffer = P32(arena_alloc(bw->capacity));
    return bw;
}

void BinaryWriter_Destroy(BinaryWriter *bw)
{
    arena_free(PTR(void, bw->buffer));
    memset(bw, 0, sizeof *bw);
}

void BinaryWriter_WriteBytes(BinaryWriter *bw, void *data, int size)
{
    if (size <= 0)
        return;
    if (bw->size + (uint32_t)size > bw->capacity) {
        uint32_t ncap = bw->capacity ? bw->capacity : 16;
        while (ncap < bw->size + (uint32_t)size)
            ncap *= 2;
        bw->buffer = P32(arena_regrow(PTR(void, bw->buffer), bw->size, ncap));
        bw->capacity = ncap;
    }
    memcpy(PTR(char, bw->buffer) + bw->size, data, (size_t)size);
    bw->size += (uint32_t)size;
}

static void write_u32(BinaryWriter *bw, uint32_t v)
{
    uint8_t b[4] = { v & 0xFF, (v >> 8) & 0xFF, (v >> 16) & 0xFF, v >> 24 };
    BinaryWriter_WriteBytes(bw, b, 4);
}

void BinaryWriter_WriteBool(BinaryWriter *bw, int v)
{
    uint8_t b = v != 0;
    BinaryWriter_WriteBytes(bw, &b, 1);
}

void BinaryWriter_WriteInt(BinaryWriter *bw, int32_t v) { write_u32(bw, (uint32_t)v); }

void BinaryWriter_WriteFloat(BinaryWriter *bw, float v)
{
    uint32_t u;
    memcpy(&u, &v, 4);
    write_u32(bw, u);
}

void *BinaryWriter_GetBuffer(BinaryWriter *bw) { return PTR(void, bw->buffer); }
uint32_t BinaryWriter_GetSize(BinaryWriter *bw) { return bw->size; }

/* Uncompressed 32-bit TGA, top-left origin, pixels as stored (B,G,R,A). */
bool Image_Save(Image *img, BinaryWriter *bw)
{
    uint8_t header[18] = { [2] = 2, [12] = img->w & 0xFF, [13] = (img->w >> 8) & 0xFF,
                           [14] = img->h & 0xFF, [15] = (img->h >> 8) & 0xFF, [16] = 32, [17] = 0x28 };
    BinaryWriter_WriteBytes(bw, header, sizeof header);
    if (img->pixels)
        BinaryWriter_WriteBytes(bw, PTR(void, img->pixels), (int)(img->w * img->h * 4));
    return true;
}
