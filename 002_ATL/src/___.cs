/*
 * Exposes fields of native error-handling, string, list and COM-string objects to managed code by
 * reading and writing at fixed byte offsets from raw pointers, and declares the native routines
 * that build, assign, compare and free those objects. The manager helpers locate the manager's
 * embedded error object, access block and message buffer at fixed offsets, and each ReportError
 * overload appends an error through AddError and then fills it through a SetError overload. The
 * Destroy helpers run a destructor and then free the block only when bit 0 of their flag argument
 * is set. The bstr helpers keep a reference-counted data block that is freed when its count drops
 * to zero. EstWrapper's Dispose(true) calls brw and suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// Cdecl entry point that ReleaseBstrData calls on the second word of a bstr data block, and
    /// only when that word is nonzero.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void FreeArray(void* p0);

    /// <summary>
    /// Frees the block itself; each Destroy helper except DestroyException calls this after its
    /// destructor when bit 0 of its flag is set.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// ThisCall entry point, so p0 is the instance; ReleaseResourceString and
    /// ComStringBuffer.Release both forward to it.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void DestroyString(ComStringBuffer* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SysFreeString(char* p0);

    /// <summary>
    /// Has no DllImport target; the null-handle checks and InitBstrData call it with a negative
    /// status code.
    /// </summary>
    [SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void _com_issue_error(int p0);

    /// <summary>
    /// StringEquals treats a return of 0 as equal text and any other value as different.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int CompareStrings(ComStringBuffer* p0, sbyte* p1);

    /// <summary>
    /// InitBstrData stores the result as the first word of the bstr data block and checks it for a
    /// null return.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe char* SysAllocString(char* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void ClearErrors(CPEHManager* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetError(CPEHError* p0, int p1, CEstItem* p2);

    /// <summary>
    /// Differs from the managed four-argument SetError only in its last parameter type, so the
    /// ReportError call that passes a CAssembly* binds here.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetError(CPEHError* p0, int p1, ComStringBuffer* p2, CAssembly* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void SetError(CPEHError* p0, CEstItem* p1, CCrew* p2, int p3);

    /// <summary>
    /// Each ReportError overload checks this result for null and fills nothing when it is null, so
    /// the report is dropped without any signal.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CPEHError* AddError(CPEHManager* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void DestructManager(CPEHManager* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void LoadErrorMessage(CPEHError* p0, int p1);

    /// <summary>
    /// Wrapped by _tcsncpy_s, which only casts its sbyte pointers to byte pointers.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int _mbsnbcpy_s(byte* p0, uint p1, byte* p2, uint p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void DestructError(CPEHError* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe void DestructException(CPEHException* p0);

    /// <summary>
    /// Returns the destination; SetAccess uses it to copy into the access block embedded in the
    /// manager.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe CPEHAccess* AssignAccess(CPEHAccess* p0, CPEHAccess* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// Gives the character pointer of a buffer; StringEquals, SetError, SetErrorSource and
    /// AssignComBstr's callers use it to turn a ComStringBuffer into text.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe sbyte* GetBufferChars(AtlBuffer* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe ComStringBuffer* AssignString(ComStringBuffer* p0, ComStringBuffer* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe ComStringBuffer* AssignString(ComStringBuffer* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe ComStringBuffer* AssignString(ComStringBuffer* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe IAtlStringMgr* AfxGetStringManager();

    /// <summary>
    /// ReleaseBstrRef depends on this returning the count after the decrement, not before.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
    public static extern unsafe int InterlockedDecrement(int* p0);

    /// <summary>
    /// The flags word sits at offset 4 of the access block; the result is the masked bit (4096 or
    /// 0), not 1 or 0, so callers must test it for nonzero.
    /// </summary>
    internal static unsafe int GetFlag4096(CPEHAccess* h)
    {
        int n = (*(int*)((byte*)h + 4) & 4096);
        return n;
    }

    /// <summary>
    /// Only a Setting of exactly 1 sets the bit, and any other value, including 2 or -1, clears it.
    /// -131073 is the complement of 131072, so the clear leaves every other bit alone: a word of
    /// 196608 becomes 65536.
    /// </summary>
    internal static unsafe void SetFlag131072(CPEHAccess* h, int Setting)
    {
        if (Setting == 1)
        {
            *(int*)((byte*)h + 4) |= 131072;
        }
        else
        {
            *(int*)((byte*)h + 4) = (*(int*)((byte*)h + 4) & -131073);
        }
    }

    /// <summary>
    /// Returns 131072 when the bit is set and 0 otherwise.
    /// </summary>
    internal static unsafe int GetFlag131072(CPEHAccess* h)
    {
        int n = (*(int*)((byte*)h + 4) & 131072);
        return n;
    }

    /// <summary>
    /// Same pattern as SetFlag131072; -65537 masks out only bit 65536.
    /// </summary>
    internal static unsafe void SetFlag65536(CPEHAccess* h, int Setting)
    {
        if (Setting == 1)
        {
            *(int*)((byte*)h + 4) |= 65536;
        }
        else
        {
            *(int*)((byte*)h + 4) = (*(int*)((byte*)h + 4) & -65537);
        }
    }

    /// <summary>
    /// Returns 65536 when the bit is set and 0 otherwise.
    /// </summary>
    internal static unsafe int GetFlag65536(CPEHAccess* h)
    {
        int n = (*(int*)((byte*)h + 4) & 65536);
        return n;
    }

    /// <summary>
    /// Same pattern; -17 is the complement of 16, so a word of 48 cleared here becomes 32.
    /// </summary>
    internal static unsafe void SetFlag16(CPEHAccess* h, int Setting)
    {
        if (Setting == 1)
        {
            *(int*)((byte*)h + 4) |= 16;
        }
        else
        {
            *(int*)((byte*)h + 4) = (*(int*)((byte*)h + 4) & -17);
        }
    }

    /// <summary>
    /// Same pattern; -33 is the complement of 32, so clearing leaves bit 16 alone.
    /// </summary>
    internal static unsafe void SetFlag32(CPEHAccess* h, int Setting)
    {
        if (Setting == 1)
        {
            *(int*)((byte*)h + 4) |= 32;
        }
        else
        {
            *(int*)((byte*)h + 4) = (*(int*)((byte*)h + 4) & -33);
        }
    }

    /// <summary>
    /// The two password pointer types are handed to awn as the same address, with only a cast
    /// between them.
    /// </summary>
    internal static unsafe void SetDatabasePasswords(CPEHAccess* h, CPEDbPasswords* p)
    {
        awn(h, (CPEHDatabasePasswords*)p);
    }

    /// <summary>
    /// auq always runs; the block is freed only when bit 0 of p is set. The original pointer is
    /// returned either way, so when bit 0 was set the result must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyDatabasePasswords(CPEHDatabasePasswords* h, uint p)
    {
        auq(h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }

        var result = h;
        return result;
    }

    internal static unsafe CPEHDatabasePasswords* GetDatabasePasswords(CPEHAccess* h)
    {
        // The pointer is stored as a 32-bit int at offset 28; GetDbPasswords reads the same slot
        // under another type, and the secondary block lives at offset 32.
        CPEHDatabasePasswords* result = (CPEHDatabasePasswords*)(*(int*)((CPEHAccess*)((byte*)h + 28)));
        return result;
    }

    internal static unsafe CPEHDatabasePasswords* GetSecondaryDatabasePasswords(CPEHAccess* h)
    {
        CPEHDatabasePasswords* result = (CPEHDatabasePasswords*)(*(int*)((CPEHAccess*)((byte*)h + 32)));
        return result;
    }

    internal static unsafe CPEDbPasswords* GetDbPasswords(CPEHAccess* h)
    {
        CPEDbPasswords* result = (CPEDbPasswords*)(*(int*)((CPEHAccess*)((byte*)h + 28)));
        return result;

    }

    /// <summary>
    /// Unlike the other Destroy helpers, this one frees through aow instead of delete.
    /// </summary>
    internal static unsafe void* DestroyException(CPEHException* h, uint p)
    {
        DestructException(h);
        if ((p & 1u) != 0u)
        {
            aow(h);
        }

        var result = h;
        return result;
    }

    internal static unsafe void* DestroyError(CPEHError* h, uint p)
    {
        DestructError(h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }

        var result = h;
        return result;

    }

    internal static unsafe uint GetExceptionStatus(CPEHException* h)
    {
        // The stored int is reinterpreted as unsigned, so a stored -1 comes back as 4294967295.
        uint result = (uint)(*(int*)((CPEHException*)((byte*)h + 36)));
        return result;
    }

    internal static unsafe int GetExceptionFlag(CPEHException* h)
    {
        // Reads the four bytes that start at offset 297 of the exception object.
        int result = *(int*)((CPEHException*)((byte*)h + 297));
        return result;
    }

    internal static unsafe sbyte* GetExceptionMessageBuffer(CPEHException* h)
    {
        // Returns the address of the message text stored inline at offset 40, not a copy, so the
        // pointer is valid only while the exception object lives.
        var result = (sbyte*)((CPEHException*)((long)h + 40));
        return result;
    }

    /// <summary>
    /// The error layout as used here is: code at 4, subcode at 8, another int at 12, and string
    /// slots at 16 (message), 20 and 24 (source). This overload replaces the message and source,
    /// frees and nulls slot 20, and leaves the subcode unchanged.
    /// </summary>
    internal static unsafe void SetError(CPEHError* h, int Status, ComStringBuffer* Message, ComStringBuffer* DataSource)
    {
        *(int*)((byte*)h + 4) = Status;
        AssignComBstr(((CComBSTR*)((byte*)h + 16)), GetBufferChars((AtlBuffer*)Message));
        AssignComBstr(((CComBSTR*)((byte*)h + 24)), GetBufferChars((AtlBuffer*)DataSource));
        FreeComBstr((CComBSTR*)((byte*)h + 20));
    }

    /// <summary>
    /// The subcode is zeroed before LoadErrorMessage fills the text for Status, and slot 20 is
    /// freed afterward.
    /// </summary>
    internal static unsafe void SetError(CPEHError* h, int Status)
    {
        *(int*)((byte*)h + 4) = Status;
        *(int*)((byte*)h + 8) = 0;
        LoadErrorMessage(h, Status);
        FreeComBstr((CComBSTR*)((byte*)h + 20));
    }

    internal static unsafe void SetErrorCode(CPEHError* h, int p)
    {
        *(int*)((byte*)h + 4) = p;
    }

    internal static unsafe int GetErrorCode(CPEHError* h)
    {
        int result = *(int*)((byte*)h + 4);
        return result;
    }

    internal static unsafe void SetErrorSubcode(CPEHError* h, int p)
    {
        *(int*)((byte*)h + 8) = p;
    }

    internal static unsafe int GetErrorSubcode(CPEHError* h)
    {
        int result = *(int*)((byte*)h + 8);
        return result;
    }

    internal static unsafe void SetErrorSource(CPEHError* h, ComStringBuffer* p)
    {
        AssignComBstr(((CComBSTR*)((byte*)h + 24)), GetBufferChars((AtlBuffer*)p));
    }

    /// <summary>
    /// 2000 is the code HasError treats as "no error", so after this call HasError returns 0; all
    /// three string slots are freed and nulled.
    /// </summary>
    internal static unsafe void ResetError(CPEHError* h)
    {
        *(int*)((byte*)h + 4) = 2000;
        *(int*)((byte*)h + 8) = 0;
        *(int*)((byte*)h + 12) = 0;
        FreeComBstr((CComBSTR*)((byte*)h + 16));
        FreeComBstr((CComBSTR*)((byte*)h + 20));
        FreeComBstr((CComBSTR*)((byte*)h + 24));
    }

    /// <summary>
    /// Returns 1 for any code other than 2000, so an error whose code was set to 0 with
    /// SetErrorCode still counts as an error.
    /// </summary>
    internal static unsafe int HasError(CPEHError* h)
    {
        int num;
        if (*(int*)((byte*)h + 4) != 2000)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        int result = num;
        return result;
    }

    /// <summary>
    /// Runs DestructManager first; delete follows only when bit 0 of p is set, and h is returned
    /// either way.
    /// </summary>
    internal static unsafe void* DestroyManager(CPEHManager* h, uint p)
    {
        DestructManager(h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }

        var result = h;
        return result;
    }

    internal static unsafe CPEHError* GetErrorObject(CPEHManager* h)
    {
        // The error object is embedded in the manager at offset 64, not allocated separately, so
        // it lives only as long as the manager; ResetManager resets this same object.
        var result = (CPEHError*)((byte*)h + 64);
        return result;
    }

    internal static unsafe void SetAccess(CPEHManager* h, CPEHAccess* p)
    {
        // Copies into the access block embedded at offset 92 rather than storing p; GetAccess
        // returns the address of that embedded copy.
        AssignAccess((CPEHAccess*)((byte*)h + 92), p);
    }

    internal static unsafe CPEHAccess* GetAccess(CPEHManager* h)
    {
        var result = (CPEHAccess*)((byte*)h + 92);
        return result;
    }

    internal static unsafe ComStringBuffer* GetMessageBuffer(CPEHManager* h)
    {
        ComStringBuffer* result = (ComStringBuffer*)((byte*)h + 132);
        return result;
    }

    internal static unsafe int MessageEquals(CPEHManager* h, ComStringBuffer* p)
    {
        // The message buffer at offset 132 is the one GetMessageBuffer returns; the bool from
        // StringEquals is turned into 1 or 0.
        int num = ((StringEquals((ComStringBuffer*)((byte*)h + 132), p)) ? 1 : 0);
        return num;
    }

    /// <summary>
    /// The four Notify methods have empty bodies, so calling them changes no state.
    /// </summary>
    internal static unsafe void NotifyStep(CPEHManager* h, int p)
    {
    }

    internal static unsafe void NotifyBegin(CPEHManager* h)
    {
    }

    internal static unsafe void NotifyPercentage(CPEHManager* h, short Percentage)
    {
    }

    internal static unsafe void NotifyFinish(CPEHManager* h)
    {
    }

    /// <summary>
    /// Manager layout as used here: status at 4, severity at 8, level at 12, secondary state at 16,
    /// mode at 20, count at 24, buffer at 28, error list at 32, list cursor at 60. For a status of
    /// 3, ExchangeStatus(h, 7) returns 3 and leaves 7.
    /// </summary>
    internal static unsafe int ExchangeStatus(CPEHManager* h, int State)
    {
        int result;
        int num = *(int*)((byte*)h + 4);
        *(int*)((byte*)h + 4) = State;
        result = num;
        return result;
    }

    internal static unsafe int GetStatus(CPEHManager* h)
    {
        int result = *(int*)((byte*)h + 4);
        return result;
    }

    internal static unsafe int ExchangeSecondaryState(CPEHManager* h, int State)
    {
        int result;
        int num = *(int*)((byte*)h + 16);
        *(int*)((byte*)h + 16) = State;
        result = num;
        return result;
    }

    internal static unsafe int GetSecondaryState(CPEHManager* h)
    {
        int result = *(int*)((byte*)h + 16);
        return result;
    }

    /// <summary>
    /// A nonzero mode (the same field GetMode reads) makes 4983 the last argument, otherwise 0; if
    /// AddError returns null, nothing is recorded.
    /// </summary>
    internal static unsafe void ReportError(CPEHManager* h, CEstItem* p, CCrew* s)
    {
        int num;
        var cpehError = AddError(h);
        if (cpehError != null)
        {
            if (*(int*)((byte*)h + 20) != 0)
            {
                num = 4983;
            }
            else
            {
                num = 0;
            }
            SetError(cpehError, p, s, num);
        }
    }

    /// <summary>
    /// Binds to the extern SetError because t is a CAssembly*.
    /// </summary>
    internal static unsafe void ReportError(CPEHManager* h, int p, ComStringBuffer* s, CAssembly* t)
    {
        var cpehError = AddError(h);
        if (cpehError != null)
        {
            SetError(cpehError, p, s, t);
        }
    }

    /// <summary>
    /// Binds to the managed two-argument SetError, which loads the message text from the code.
    /// </summary>
    internal static unsafe void ReportError(CPEHManager* h, int p)
    {
        var cpehError = AddError(h);
        if (cpehError != null)
        {
            SetError(cpehError, p);
        }
    }

    internal static unsafe void ReportError(CPEHManager* h, int p, CEstItem* s)
    {
        var cpehError = AddError(h);
        if (cpehError != null)
        {
            SetError(cpehError, p, s);
        }
    }

    /// <summary>
    /// Points the cursor at offset 60 to the head of the error list at offset 32, then reads
    /// through GetCurrentError.
    /// </summary>
    internal static unsafe CPEHError* GetFirstError(CPEHManager* h)
    {
        *(int*)((byte*)h + 60) = (int)GetPtrListHead((CPtrList*)((byte*)h + 32));
        var result = GetCurrentError(h);
        return result;
    }

    /// <summary>
    /// GetListItem moves the cursor to the next node as a side effect, so each call returns a
    /// different error. With two errors, GetFirstError returns the first, the next call returns the
    /// second, and the call after that returns null because the cursor is 0.
    /// </summary>
    internal static unsafe CPEHError* GetCurrentError(CPEHManager* h)
    {
        CPEHError* result;
        if (*(int*)((byte*)h + 60) != 0)
        {
            result = (CPEHError*)(*(int*)GetListItem((CPtrList*)((byte*)h + 32), ((__POSITION**)((byte*)h + 60))));
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// The embedded error is reset before ClearErrors runs on the manager.
    /// </summary>
    internal static unsafe void ResetManager(CPEHManager* h)
    {
        ResetError((CPEHError*)((byte*)h + 64));
        ClearErrors(h);
    }

    internal static unsafe int GetSeverity(CPEHManager* h)
    {
        int result = *(int*)((byte*)h + 8);
        return result;
    }

    internal static unsafe int ExchangeSeverity(CPEHManager* h, int State)
    {
        int result;
        int num = *(int*)((byte*)h + 8);
        *(int*)((byte*)h + 8) = State;
        result = num;
        return result;
    }

    internal static unsafe int GetLevel(CPEHManager* h)
    {
        int result = *(int*)((byte*)h + 12);
        return result;
    }

    internal static unsafe int ExchangeLevel(CPEHManager* h, int State)
    {
        int result;
        int num = *(int*)((byte*)h + 12);
        *(int*)((byte*)h + 12) = State;
        result = num;
        return result;
    }

    internal static unsafe int GetMode(CPEHManager* h)
    {
        int result = *(int*)((byte*)h + 20);
        return result;
    }

    internal static unsafe int ExchangeMode(CPEHManager* h, int State)
    {
        int result;
        int num = *(int*)((byte*)h + 20);
        *(int*)((byte*)h + 20) = State;
        result = num;
        return result;
    }

    /// <summary>
    /// Count at offset 24 and the buffer at offset 28 are separate fields; SetCount does not touch
    /// the buffer.
    /// </summary>
    internal static unsafe int GetCount(CPEHManager* h)
    {
        int result = *(int*)((byte*)h + 24);
        return result;
    }

    internal static unsafe ComStringBuffer* GetBufferPointer(CPEHManager* h)
    {
        ComStringBuffer* result = (ComStringBuffer*)((byte*)h + 28);
        return result;
    }

    internal static unsafe void SetCount(CPEHManager* h, int p)
    {
        *(int*)((byte*)h + 24) = p;
    }

    internal static unsafe void SetBuffer(CPEHManager* h, ComStringBuffer* p)
    {
        // The buffer is assigned through AssignString, not pointed at p.
        AssignString((ComStringBuffer*)((byte*)h + 28), p);
    }

    internal static unsafe void ReleaseResourceString(CResourceString* h)
    {
        // The resource string is passed to DestroyString as if it were a ComStringBuffer at the
        // same address.
        DestroyString((ComStringBuffer*)h);
    }

    internal static unsafe void ReleaseStringBuffer(AtlValueHandle* h)
    {
        aza((AtlValueRef*)h);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEquals(ComStringBuffer* str1, ComStringBuffer* str2)
    {
        int num;
        if (CompareStrings(str1, GetBufferChars((AtlBuffer*)str2)) == 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEquals(ComStringBuffer* str1, sbyte* psz2)
    {
        int num;
        if (CompareStrings(str1, psz2) == 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    internal static unsafe void ReleaseEstimatingDialogHandle(EstimatingDialogHandle* h)
    {
        // The handle is released through azd; GetEstimatingFileDlgMgr reads the same handle's
        // first word.
        azd(h);
    }

    /// <summary>
    /// The first word of the handle is the interface pointer. When it is zero, _com_issue_error is
    /// called before the cast is returned.
    /// </summary>
    internal static unsafe IEstimatingFileDlgMgr* GetEstimatingFileDlgMgr(EstimatingDialogHandle* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        IEstimatingFileDlgMgr* result = (IEstimatingFileDlgMgr*)(*(int*)h);
        return result;
    }

    internal static unsafe void ReleaseSettingsHandle(SettingsHandle* h)
    {
        aze(h);
    }

    /// <summary>
    /// Same null check as GetEstimatingFileDlgMgr, applied to the settings handle.
    /// </summary>
    internal static unsafe IPeWinSettings* GetWindowSettings(SettingsHandle* h)
    {
        if (*(int*)h == 0)
        {
            _com_issue_error(-2147467261);
        }
        IPeWinSettings* result = (IPeWinSettings*)(*(int*)h);
        return result;
    }

    /// <summary>
    /// Only zeroes the first word through ClearValueRef and frees nothing, then returns h so calls
    /// can be chained.
    /// </summary>
    internal static unsafe AtlValueHandle* ResetValueHandle(AtlValueHandle* h)
    {
        ClearValueRef((AtlValueRef*)h);
        return h;
    }

    internal static unsafe AtlValueNode* GetValueNodePointer(AtlValueRef* h)
    {
        AtlValueNode* result = (AtlValueNode*)(*(int*)h);
        return result;
    }

    internal static unsafe AtlValueRef* ClearValueRef(AtlValueRef* h)
    {
        *(int*)h = 0;
        return h;
    }

    /// <summary>
    /// Data layout: wide string at 0, a second buffer pointer at 4 that starts at 0, and a
    /// reference count at 8 that starts at 1. The error path runs only when allocation returns null
    /// for a non-null s, so a null s gives a null string with no error.
    /// </summary>
    internal static unsafe _bstr_t.Data_t* InitBstrData(_bstr_t.Data_t* h, char* s)
    {
        *(int*)((byte*)h + 4) = 0;
        *(int*)((byte*)h + 8) = 1;
        *(int*)h = (int)SysAllocString(s);
        if (*(int*)h == 0 && s != null)
        {
            _com_issue_error(-2147024882);
        }

        _bstr_t.Data_t* result = h;
        return result;
    }

    internal static unsafe int GetStringArrayCount(CStringArray* h)
    {
        int result = *(int*)((byte*)h + 8);
        return result;
    }

    /// <summary>
    /// Returns the string in the current node (payload at offset 8) and moves rPosition to the next
    /// node, which is stored in the node's first word. A null position raises
    /// AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe ComStringBuffer* GetNextString(CStringList* h, __POSITION** rPosition)
    {
        CStringList.CNode* pNode = *(CStringList.CNode**)rPosition;
        if (pNode == null)
        {
            AfxThrowInvalidArgException();
        }

        *(int*)rPosition = *(int*)pNode;
        ComStringBuffer* result = (ComStringBuffer*)((byte*)pNode + 8);
        return result;
    }

    internal static unsafe __POSITION* GetHeadPosition(CStringList* h)
    {
        // The head node pointer is at offset 4 and the count is at offset 12.
        __POSITION* result = (__POSITION*)(*(int*)((byte*)h + 4));
        return result;
    }

    internal static unsafe int GetStringListCount(CStringList* h)
    {
        int result = *(int*)((byte*)h + 12);
        return result;
    }

    internal static unsafe void* AllocateRaw(uint sz)
    {
        void* result = @new(sz);
        return result;
    }

    internal static unsafe char** GetCharPointers(_bstr_t.Data_t* h)
    {
        char** result = (char**)h;
        return result;
    }

    /// <summary>
    /// The first word of a _bstr_t points to its data block; with no block the result is null,
    /// otherwise it is the block's wide-string pointer.
    /// </summary>
    internal static unsafe char* GetBstrChars(_bstr_t* h)
    {
        char* result;
        if (*(int*)h != 0)
        {
            result = *GetCharPointers(*(_bstr_t.Data_t**)h);
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Frees each of the two buffers only when its word is nonzero, and neither nulls the words nor
    /// changes the reference count.
    /// </summary>
    internal static unsafe void ReleaseBstrData(_bstr_t.Data_t* h)
    {
        if (*(int*)h != 0)
        {
            SysFreeString(*(char**)h);
        }

        if (*(int*)((byte*)h + 4) != 0)
        {
            FreeArray(*(void**)((byte*)h + 4));
        }
    }

    internal static unsafe void ReleaseBstr(_bstr_t.Data_t* h)
    {
        ReleaseBstrData(h);
    }

    /// <summary>
    /// Frees the strings, then the block itself when bit 0 of p is set.
    /// </summary>
    internal static unsafe void* DestroyBstrData(_bstr_t.Data_t* h, uint p)
    {
        ReleaseBstr(h);
        if ((p & 1u) != 0u)
        {
            delete(h);
        }

        var result = h;
        return result;
    }

    /// <summary>
    /// Returns the count after the decrement. Starting from 2, it returns 1 and frees nothing;
    /// starting from 1, it returns 0 and destroys the block with flag 1, so h must not be used
    /// after a 0 result.
    /// </summary>
    internal static unsafe uint ReleaseBstrRef(_bstr_t.Data_t* h)
    {
        var num = (uint)(InterlockedDecrement((int*)((byte*)h + 8)));
        uint result;
        if (num == 0u)
        {
            var data_t = h;
            void* ptr;
            if (data_t != null)
            {
                ptr = DestroyBstrData(data_t, 1u);
            }
            else
            {
                ptr = null;
            }
        }

        result = num;
        return result;
    }

    /// <summary>
    /// The reference is released and the pointer zeroed, so a second call on the same _bstr_t does
    /// nothing.
    /// </summary>
    internal static unsafe void ResetBstr(_bstr_t* h)
    {
        if (*(int*)h != 0)
        {
            ReleaseBstrRef(*(_bstr_t.Data_t**)h);
            *(int*)h = 0;
        }
    }

    internal static unsafe void ClearBstr(_bstr_t* h)
    {
        ResetBstr(h);
    }

    /// <summary>
    /// Returns the address of the node's payload at offset 8 and moves rPosition to the next node;
    /// a null position raises AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe void** GetListItem(CPtrList* h, __POSITION** rPosition)
    {
        CPtrList.CNode* pNode = *(CPtrList.CNode**)rPosition;
        if (pNode == null)
        {
            AfxThrowInvalidArgException();
        }

        *(int*)rPosition = *(int*)pNode;
        void** result = (void**)((byte*)pNode + 8);
        return result;
    }

    internal static unsafe __POSITION* GetPtrListHead(CPtrList* h)
    {
        __POSITION* result = (__POSITION*)(*(int*)((byte*)h + 4));
        return result;
    }

    /// <summary>
    /// Nulls the slot after freeing it, so a later AssignComBstr or FreeComBstr on the same slot
    /// frees nothing twice.
    /// </summary>
    internal static unsafe void FreeComBstr(CComBSTR* h)
    {
        SysFreeString(*(char**)h);
        *(int*)h = 0;
    }

    /// <summary>
    /// The old string is freed before the new one is built; A2WBSTR receives -1 as its length. apa
    /// is called only when aph(h) is true and pSrc is non-null.
    /// </summary>
    internal static unsafe CComBSTR* AssignComBstr(CComBSTR* h, sbyte* pSrc)
    {
        SysFreeString(*(char**)h);
        *(char**)h = A2WBSTR(pSrc, -1);
        if (aph(h) && pSrc != null)
        {
            apa(-2147024882);
        }

        CComBSTR* result = h;
        return result;
    }

    /// <summary>
    /// This narrow variant maps to a multibyte copy counted in bytes, so both sizes are byte
    /// counts.
    /// </summary>
    internal static unsafe int _tcsncpy_s(sbyte* _Destination, uint _Destination_size_chars, sbyte* _Source, uint _Count)
    {
        return _mbsnbcpy_s((byte*)_Destination, _Destination_size_chars, (byte*)_Source, _Count);
    }

    /// <summary>
    /// Valid indexes run from 0 to count-1, with the count at offset 8. The element address is the
    /// data pointer at offset 4 plus 4 bytes per index, so with data at 4096, index 3 gives 4108.
    /// </summary>
    internal static unsafe ComStringBuffer* GetStringAt(CStringArray* h, int nIndex)
    {
        if (nIndex < 0 || nIndex >= *(int*)((byte*)h + 8))
        {
            AfxThrowInvalidArgException();
        }

        ComStringBuffer* result = (ComStringBuffer*)(*(int*)((byte*)h + 4) + nIndex * 4);
        return result;
    }

    internal static unsafe ComStringBuffer* GetStringElement(CStringArray* h, int nIndex)
    {
        ComStringBuffer* result = GetStringAt(h, nIndex);
        return result;
    }

    /// <summary>
    /// Behaves the same as AllocateRaw.
    /// </summary>
    internal static unsafe void* AllocateSized(uint nSize)
    {
        void* result = @new(nSize);
        return result;
    }

    internal static unsafe IAtlStringMgr* GetStringManager()
    {
        IAtlStringMgr* result = AfxGetStringManager();
        return result;
    }
}

namespace ATL
{
    /// <summary>
    /// A single 4-byte word; AssignFrom forwards to bce and Release forwards to DestroyString.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
    public struct ComStringBuffer
    {
        [SpecialName]
        public static unsafe void AssignFrom(ComStringBuffer* h, ComStringBuffer* p)
        {
            Module1.bce((ComStringBuffer*)h, p);
        }

        [SpecialName]
        public static unsafe void Release(ComStringBuffer* h)
        {
            Module1.DestroyString((ComStringBuffer*)h);
        }
    }
}

/// <summary>
/// A single 4-byte word whose copy is done entirely by bcg.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass, DebugInfoInPDB, MiscellaneousBits(64)]
internal struct CategoryHandle
{
    [SpecialName]
    public static unsafe void CopyFrom(CategoryHandle* h, CategoryHandle* p)
    {
        Module1.bcg((CategoryHandle*)h, p);
    }
}

/// <summary>
/// A single 4-byte word; copying goes through bcz and release through bda.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
internal struct CExString
{
    [SpecialName]
    public static unsafe void CopyFrom(CExString* h, CExString* p)
    {
        Module1.bcz((CExString*)h, p);
    }

    [SpecialName]
    public static unsafe void Release(CExString* h)
    {
        Module1.bda((CExString*)h);
    }
}

namespace Sage.MINOVIO.OstManagedWrappers
{
    public partial class EstWrapper : IDisposable
    {
        private unsafe PEDatabase* m_pEstimatingDatabase;

        /// <summary>
        /// Holds eotNone (0) until assigned, since that is the field's default value.
        /// </summary>
        private eEstimateObjectType m_objectType;

        private unsafe CItem* m_pSelectedItem;

        private unsafe AssemblyHeader* m_pSelectedAssemblyHeader;

        private unsafe CEstimate* m_pEstimate;

        private unsafe TDbEnvironment* m_pDBEnv;

        /// <summary>
        /// brw runs only when disposing is true; a call with false does nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                brw();
            }
        }

        /// <summary>
        /// Runs the disposing path, then stops the finalizer from running for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Values are explicit: none is 0, item is 1 and assembly is 2.
    /// </summary>
    internal enum eEstimateObjectType
    {
        eotAssembly = 2,
        eotItem = 1,
        eotNone = 0
    }
}
