// Stand-in for OLE Automation and the compiler's COM support that the decompiled module 004_AdvMdl
// calls: BSTR (SysAllocString, SysAllocStringByteLen, SysFreeString, SysStringByteLen), VARIANT
// (tagVARIANT, VariantCopy, VariantClear, ATL.CComVariant), _bstr_t with its Data_t, the BSTR to
// char string conversion (ConvertBSTRToString) and the COM error throws (AtlThrow,
// _com_issue_error). Compiled into that module; there is no COM on this machine.
//
// Layouts are the 32-bit ones the module reads. A BSTR is a block from the module's operator new:
// the byte length in a 4-byte prefix, then the characters and a terminating null character; the
// BSTR points at the characters. A VARIANT is 16 bytes: the type at 0, the value at 8 (a BSTR there
// is a 32-bit word).
using System;
using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Explicit, Size = 16)]
internal struct tagVARIANT
{
    [FieldOffset(0)] public ushort vt;
    [FieldOffset(8)] public int lVal;
    [FieldOffset(8)] public long llVal;
    [FieldOffset(8)] public double dblVal;
    [FieldOffset(8)] public int bstrVal;   // char*, a 32-bit word
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct CComVariant { public tagVARIANT Value; }
}

internal unsafe struct _bstr_t
{
    public Data_t* m_Data;

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct Data_t
    {
        public int m_wstr;
        public int m_str;
        public int m_RefCount;
    }
}

internal unsafe partial class Module1
{
    private const int S_OK = 0;
    private const int DISP_E_BADVARTYPE = unchecked((int)0x80020008);
    private const int E_OUTOFMEMORY = unchecked((int)0x8007000E);

    internal static char* SysAllocString(char* text)
    {
        if (text == null)
        {
            return null;
        }
        uint length = 0;
        while (text[length] != '\0')
        {
            length++;
        }
        return SysAllocStringByteLen((sbyte*)text, length * 2);
    }

    internal static char* SysAllocStringByteLen(sbyte* source, uint length)
    {
        byte* block = (byte*)@new(length + 4 + 2);
        if (block == null)
        {
            return null;
        }
        *(uint*)block = length;
        if (source != null)
        {
            Buffer.MemoryCopy(source, block + 4, length, length);
        }
        block[4 + length] = 0;
        block[4 + length + 1] = 0;
        return (char*)(block + 4);
    }

    internal static void SysFreeString(char* bstr)
    {
        if (bstr != null)
        {
            delete((byte*)bstr - 4);
        }
    }

    internal static uint SysStringByteLen(char* bstr)
    {
        return bstr == null ? 0u : *(uint*)((byte*)bstr - 4);
    }

    internal static sbyte* ConvertBSTRToString(char* bstr)
    {
        if (bstr == null)
        {
            return null;
        }
        int characters = (int)(SysStringByteLen(bstr) / 2);
        int bytes = Encoding.UTF8.GetByteCount(bstr, characters);
        byte* result = (byte*)NewArray((uint)bytes + 1);
        if (result == null)
        {
            _com_issue_error(E_OUTOFMEMORY);
        }
        Encoding.UTF8.GetBytes(bstr, characters, result, bytes);
        result[bytes] = 0;
        return (sbyte*)result;
    }

    internal static int VariantClear(tagVARIANT* variant)
    {
        VarEnum type = (VarEnum)variant->vt;
        if (!IsKnownType(type))
        {
            return DISP_E_BADVARTYPE;
        }
        if (type == VarEnum.VT_BSTR)
        {
            SysFreeString((char*)variant->bstrVal);
        }
        variant->vt = (ushort)VarEnum.VT_EMPTY;
        variant->llVal = 0;
        return S_OK;
    }

    internal static int VariantCopy(tagVARIANT* target, tagVARIANT* source)
    {
        VarEnum type = (VarEnum)source->vt;
        if (!IsKnownType(type))
        {
            return DISP_E_BADVARTYPE;
        }
        if (target == source)
        {
            return S_OK;
        }
        int cleared = VariantClear(target);
        if (cleared < 0)
        {
            return cleared;
        }
        if (type == VarEnum.VT_BSTR)
        {
            char* bstr = (char*)source->bstrVal;
            char* copy = bstr == null ? null : SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            if (bstr != null && copy == null)
            {
                return E_OUTOFMEMORY;
            }
            target->llVal = 0;
            target->bstrVal = (int)copy;
        }
        else
        {
            target->llVal = source->llVal;
        }
        target->vt = source->vt;
        return S_OK;
    }

    private static bool IsKnownType(VarEnum type)
    {
        switch (type)
        {
            case VarEnum.VT_EMPTY:
            case VarEnum.VT_NULL:
            case VarEnum.VT_I2:
            case VarEnum.VT_I4:
            case VarEnum.VT_R4:
            case VarEnum.VT_R8:
            case VarEnum.VT_CY:
            case VarEnum.VT_DATE:
            case VarEnum.VT_ERROR:
            case VarEnum.VT_BOOL:
            case VarEnum.VT_I1:
            case VarEnum.VT_UI1:
            case VarEnum.VT_UI2:
            case VarEnum.VT_UI4:
            case VarEnum.VT_I8:
            case VarEnum.VT_UI8:
            case VarEnum.VT_INT:
            case VarEnum.VT_UINT:
            case VarEnum.VT_BSTR:
                return true;
            default:
                return false;
        }
    }

    internal static void AtlThrow(int hr)
    {
        throw new COMException("ATL error", hr);
    }

    internal static void _com_issue_error(int hr)
    {
        throw new COMException("COM error", hr);
    }
}
