using System.Runtime.InteropServices;

/// <summary>
/// STL-style members: the string sort, and the vector, list and tree helpers. Strings are 12 bytes,
/// lights 164, list nodes 20 and tree nodes 68, as everywhere in Module.cs.
/// </summary>
internal partial class Module
{
    public const float Pi = 3.14159265f;

    /// <summary>
    /// How far short of straight up or down the camera pitch stops, in radians.
    /// </summary>
    public const float PitchMargin = 0.01f;

    /// <summary>
    /// Partitions around a median-of-three pivot until a range holds 16 strings or fewer, which
    /// FinalInsertionSort then finishes. When the depth limit runs out the range is heap sorted.
    /// </summary>
    public static unsafe void IntroSortLoop(_STL.String* __first, _STL.String* __last, int __unnamed2, int __depth_limit, _STL.StringLess __comp)
    {
        while (__last - __first > 16)
        {
            if (__depth_limit == 0)
            {
                PartialSort(__first, __last, __last, __comp);
                return;
            }
            __depth_limit--;
            // The pivot is copied, because the swaps below move the string it was taken from.
            _STL.String pivot;
            String_Construct(&pivot, MedianOfThree(__first, __first + (__last - __first) / 2, __last - 1, __comp));
            _STL.String* low = __first;
            _STL.String* high = __last;
            while (true)
            {
                while (StringLessThan(low, &pivot))
                {
                    low++;
                }
                high--;
                while (StringLessThan(&pivot, high))
                {
                    high--;
                }
                if (low >= high)
                {
                    break;
                }
                String_Swap(low, high);
                low++;
            }
            String_Destroy(&pivot);
            IntroSortLoop(low, __last, 0, __depth_limit, __comp);
            __last = low;
        }
    }

    public static unsafe void InsertionSort(_STL.String* __first, _STL.String* __last, _STL.StringLess __comp)
    {
        for (_STL.String* next = __first + 1; next < __last; next++)
        {
            for (_STL.String* current = next; current > __first && StringLessThan(current, current - 1); current--)
            {
                String_Swap(current, current - 1);
            }
        }
    }

    /// <summary>
    /// Has no bound at the front: a string no greater than every one in the range must lie before
    /// __first.
    /// </summary>
    public static unsafe void UnguardedInsertionSortAux(_STL.String* __first, _STL.String* __last, int __unnamed2, _STL.StringLess __comp)
    {
        for (_STL.String* next = __first; next < __last; next++)
        {
            for (_STL.String* current = next; StringLessThan(current, current - 1); current--)
            {
                String_Swap(current, current - 1);
            }
        }
    }

    /// <summary>
    /// Leaves the smallest (__middle - __first) strings, sorted, in front.
    /// </summary>
    public static unsafe void PartialSortAux(_STL.String* __first, _STL.String* __middle, _STL.String* __last, int __unnamed3, _STL.StringLess __comp)
    {
        MakeHeap(__first, __middle, __comp);
        for (_STL.String* current = __middle; current < __last; current++)
        {
            if (StringLessThan(current, __first))
            {
                String_Swap(current, __first);
                AdjustHeap(__first, 0, (int)(__middle - __first));
            }
        }
        SortHeap(__first, __middle, __comp);
    }

    public static unsafe void MakeHeapAux(_STL.String* __first, _STL.String* __last, _STL.StringLess __comp, int __unnamed3, int __unnamed4)
    {
        int count = (int)(__last - __first);
        for (int parent = (count - 2) / 2; parent >= 0; parent--)
        {
            AdjustHeap(__first, parent, count);
        }
    }

    /// <summary>
    /// Moves the largest string to the back and restores the heap in front of it.
    /// </summary>
    public static unsafe void PopHeapAux(_STL.String* __first, _STL.String* __last, int __unnamed2, _STL.StringLess __comp)
    {
        String_Swap(__first, __last - 1);
        AdjustHeap(__first, 0, (int)(__last - 1 - __first));
    }

    /// <summary>
    /// Sifts the string at __hole down a max-heap of __count strings.
    /// </summary>
    public static unsafe void AdjustHeap(_STL.String* __first, int __hole, int __count)
    {
        int child;
        while ((child = __hole * 2 + 1) < __count)
        {
            if (child + 1 < __count && StringLessThan(__first + child, __first + child + 1))
            {
                child++;
            }
            if (!StringLessThan(__first + __hole, __first + child))
            {
                break;
            }
            String_Swap(__first + __hole, __first + child);
            __hole = child;
        }
    }

    public static unsafe void StringVector_Destroy(_STL.StringVector* self)
    {
        DestroyStrings(StringVector_Begin(self), StringVector_End(self));
        StringVectorBase_Destroy((_STL.StringVectorBase*)self);
    }

    /// <summary>
    /// A block for __n strings, the first ones copied from [__first, __last).
    /// </summary>
    public static unsafe _STL.String* StringVector_AllocateAndCopy(_STL.StringVector* self, uint __n, int __first, int __last)
    {
        _STL.String* storage = (_STL.String*)Allocate(__n * 12u);
        for (_STL.String* current = storage; __first != __last; __first += 12)
        {
            ConstructString(current++, (_STL.String*)__first);
        }
        return storage;
    }

    /// <summary>
    /// Frees every value node and leaves the sentinel linked to itself.
    /// </summary>
    public static unsafe void StringListBase_Clear(_STL.StringListBase* self)
    {
        int sentinel = *(int*)self;
        int node = *(int*)sentinel;
        while (node != sentinel)
        {
            int next = *(int*)node;
            String_Destroy((_STL.String*)(node + 8));
            Deallocate((void*)node, 20u);
            node = next;
        }
        *(int*)sentinel = sentinel;
        *(int*)(sentinel + 4) = sentinel;
    }

    public static unsafe _STL.StringListNode* StringLinkedList_CreateNode(_STL.StringLinkedList* self, _STL.String* __x)
    {
        _STL.StringListNode* node = (_STL.StringListNode*)Allocate(20u);
        ConstructString((_STL.String*)((nint)node + 8), __x);
        return node;
    }

    public static unsafe void UintVector_Assign(_STL.UintVector* self, _STL.UintVector* other)
    {
        if (self != other)
        {
            uint count = UintVector_Size(other);
            int begin = *(int*)self;
            if (count > (uint)(*(int*)((nint)self + 8) - begin >> 2))
            {
                UintVectorBase_Destroy((_STL.UintVectorBase*)self);
                begin = (int)Allocate(count << 2);
                *(int*)((nint)self + 8) = begin + (int)(count << 2);
            }
            UintCopyTrivial((uint*)(*(int*)other), (uint*)(*(int*)((nint)other + 4)), (uint*)begin, null);
            *(int*)self = begin;
            *(int*)((nint)self + 4) = begin + (int)(count << 2);
        }
    }

    /// <summary>
    /// Frees every node below the header, then the header itself.
    /// </summary>
    public static unsafe void Tree_Destroy(_STL.Tree* self)
    {
        if (*(int*)self != 0)
        {
            Tree_Erase(self, (_STL.TreeNode*)(*(int*)Tree_Root(self)));
            Deallocate((void*)(*(int*)self), 68u);
        }
    }

    /// <summary>
    /// The renderables vector is at +24 and the light copies at +36.
    /// </summary>
    public static unsafe void SceneRenderer_Destroy(GAME.GraphicsSceneRenderer* self)
    {
        RenderableList_Destroy((mem.RenderableList*)((nint)self + 24));
        LightList_Destroy((mem.LightList*)((nint)self + 36));
    }

    /// <summary>
    /// Inserts __n copies of __x before __pos, growing the storage to at least twice its size when
    /// it is full. Lights are plain bytes, so they move with memmove.
    /// </summary>
    public static unsafe void LightVector_FillInsert(_STL.LightVector* self, BitmapCreator.LightManager.LightStruct* __pos, uint __n, BitmapCreator.LightManager.LightStruct* __x)
    {
        // __x may lie inside the vector, so it is copied before anything moves.
        BitmapCreator.LightManager.LightStruct value = *__x;
        byte* begin = (byte*)(*(int*)self);
        byte* end = (byte*)(*(int*)((nint)self + 4));
        byte* position = (byte*)__pos;
        uint size = LightVector_Size(self);
        uint capacity = (uint)((*(int*)((nint)self + 8) - (int)begin) / 164);
        if (size + __n > capacity)
        {
            uint newCapacity = size * 2 > size + __n ? size * 2 : size + __n;
            byte* storage = (byte*)Allocate(newCapacity * 164u);
            memmove(storage, begin, (uint)(position - begin));
            memmove(storage + (position - begin) + __n * 164u, position, (uint)(end - position));
            LightVector_Release(self);
            position = storage + (position - begin);
            end = storage + size * 164u;
            begin = storage;
            *(int*)((nint)self + 8) = (int)(storage + newCapacity * 164u);
        }
        else
        {
            memmove(position + __n * 164u, position, (uint)(end - position));
        }
        for (uint index = 0; index < __n; index++)
        {
            *(BitmapCreator.LightManager.LightStruct*)(position + index * 164u) = value;
        }
        *(int*)self = (int)begin;
        *(int*)((nint)self + 4) = (int)(end + __n * 164u);
    }

    public static unsafe void LightVector_FillInsert(_STL.LightVector* self, int __pos, uint __n, BitmapCreator.LightManager.LightStruct* __x)
    {
        LightVector_FillInsert(self, (BitmapCreator.LightManager.LightStruct*)__pos, __n, __x);
    }

    public static unsafe void LightVector_Erase(_STL.LightVector* self, int __position)
    {
        LightVector_Erase(self, __position, __position + 164);
    }

    /// <summary>
    /// Moves the lights behind __last down over [__first, __last).
    /// </summary>
    public static unsafe void LightVector_Erase(_STL.LightVector* self, int __first, int __last)
    {
        int end = *(int*)((nint)self + 4);
        memmove((void*)__first, (void*)__last, (uint)(end - __last));
        *(int*)((nint)self + 4) = end - (__last - __first);
    }
}
