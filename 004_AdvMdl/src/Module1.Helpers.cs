using System.Runtime.InteropServices;

internal partial class Module1
{
    internal unsafe static std.iq* bdv(uint _Count, std.iq* hint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (_Count > 8259552)
            {
                bxf();
                return null;
            }
            memory = @new(_Count * 520);
            if (memory == null)
            {
                bxf();
                return null;
            }
        }
        return (std.iq*)memory;
    }
    internal unsafe static std.iw* bdw(uint _Count, std.iw* hint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (_Count > 13094412)
            {
                bxf();
                return null;
            }
            memory = @new(_Count * 328);
            if (memory == null)
            {
                bxf();
                return null;
            }
        }
        return (std.iw*)memory;
    }
    internal unsafe static std.jg* bdx(uint _Count, std.jg* hint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (_Count > 97612893)
            {
                bxf();
                return null;
            }
            memory = @new(_Count * 44);
            if (memory == null)
            {
                bxf();
                return null;
            }
        }
        return (std.jg*)memory;
    }
    internal unsafe static void bdy(std.fr* this_, uint _Newcap)
    {
        uint _Oldsize = *(uint*)((byte*)this_ + 16);
        if (_Oldsize <= _Newcap && *(uint*)((byte*)this_ + 20) != _Newcap)
        {
            if (blr(this_, _Newcap, true))
            {
                *(uint*)((byte*)this_ + 16) = _Oldsize;
                char* buffer = *(uint*)((byte*)this_ + 20) >= 8 ? *(char**)this_ : (char*)this_;
                buffer[_Oldsize] = '\0';
            }
        }
    }
    internal unsafe static void bdz(kb* this_)
    {
    }
    internal unsafe static void bee(kc* this_)
    {
    }
    internal unsafe static std.fx* bfj(std.fx* _First, std.fx* _Last, std.fx* _Dest, std.ib* _Al)
    {
        return bhh(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static std.ga* bfk(std.ga* _First, std.ga* _Last, std.ga* _Dest, std.ic* _Al)
    {
        return bhi(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static bi* bfl(bi* _First, bi* _Last, bi* _Dest, std.ie* _Al)
    {
        return bhj(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static std.n* bfm(std.n* _First, std.n* _Last, std.n* _Dest, std.ig* _Al)
    {
        return bhk(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static void bfv(std.ft* this_, std.hv* _Newnode)
    {
        delete(_Newnode);
    }
    internal unsafe static void bfx(std.fu* this_, std.hy* _Newnode)
    {
        var _Value = (std.de*)((byte*)_Newnode + 16);
        alk(_Value, true, 0U);
        delete(_Newnode);
    }
    internal unsafe static void bgf(std.ha* this_, std.jg* _Newnode)
    {
        var _Value = (std.de*)((byte*)_Newnode + 16);
        alk(_Value, true, 0U);
        delete(_Newnode);
    }
    internal unsafe static uint bgi(std.fx* this_)
    {
        return (uint)(*(int*)((byte*)this_ + 4) - *(int*)this_ >> 4);
    }
    internal unsafe static void bgj(std.fx* this_)
    {
        var items = (int*)this_;
        bxh((std._Container_base0*)this_);
        bgl(this_, (std.fy*)items[0], (std.fy*)items[1]);
        items[1] = items[0];
    }
    internal unsafe static void bgm(std.fx* this_)
    {
        var items = (int*)this_;
        if (items[0] != 0)
        {
            bxh((std._Container_base0*)this_);
            bgl(this_, (std.fy*)items[0], (std.fy*)items[1]);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static void bgn(std.ga* this_)
    {
        var items = (int*)this_;
        bxh((std._Container_base0*)this_);
        bgp(this_, (std.gb*)items[0], (std.gb*)items[1]);
        items[1] = items[0];
    }
    internal unsafe static void bgp(std.ga* this_, std.gb* _First, std.gb* _Last)
    {
        for (var _Dest = _First; _Dest != _Last; ++_Dest)
        {
            bjp(_Dest);
        }
    }
    internal unsafe static void bgq(std.ga* this_)
    {
        var items = (int*)this_;
        if (items[0] != 0)
        {
            bxh((std._Container_base0*)this_);
            bgp(this_, (std.gb*)items[0], (std.gb*)items[1]);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static void bgw(std.n* this_)
    {
        var items = (int*)this_;
        bxh((std._Container_base0*)this_);
        items[1] = items[0];
    }
    internal unsafe static void bgy(std.n* this_)
    {
        var items = (int*)this_;
        if (items[0] != 0)
        {
            bxh((std._Container_base0*)this_);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static std.kd* bgz(std.kd* _Mytail2, std.jx* _Right)
    {
        var target = (int*)_Mytail2;
        var source = (int*)_Right;
        target[0] = source[0];
        target[1] = source[1];
        return _Mytail2;
    }
    internal unsafe static cg* bha(cg* this_, cg* _Right)
    {
        if (this_ != _Right)
        {
            var fields = (int*)this_;
            var rightFields = (int*)_Right;
            var _Vptr = (double**)((byte*)this_ + 12);
            if (*_Vptr != null)
            {
                bxd((byte**)_Vptr);
                *_Vptr = null;
                fields[1] = 0;
                fields[0] = 0;
            }
            alc(this_, rightFields[0]);
            fields[0] = rightFields[0];
            fields[2] = rightFields[2];
            var _Count = fields[0];
            var _Val = *(double**)((byte*)_Right + 12);
            var _Dest = *_Vptr;
            if (_Count != 0)
            {
                do
                {
                    --_Count;
                    *_Dest = *_Val;
                    ++_Dest;
                    ++_Val;
                } while (_Count != 0);
            }
        }
        return this_;
    }
    internal unsafe static cl* bhb(cl* this_, cl* _Right)
    {
        if (this_ != _Right)
        {
            var fields = (int*)this_;
            var rightFields = (int*)_Right;
            var _Vptr = (aldenorGeomPoint3d**)((byte*)this_ + 12);
            if (*_Vptr != null)
            {
                acv((aa*)((byte*)this_ + 16), _Vptr, (int*)((byte*)this_ + 4));
                *_Vptr = null;
                fields[1] = 0;
                fields[0] = 0;
            }
            bin(this_, rightFields[0]);
            fields[0] = rightFields[0];
            fields[2] = rightFields[2];
            var _Count = fields[0];
            var _Val = *(aldenorGeomPoint3d**)((byte*)_Right + 12);
            var _Dest = *_Vptr;
            if (_Count != 0)
            {
                do
                {
                    --_Count;
                    bxb(_Dest, _Val);
                    ++_Dest;
                    ++_Val;
                } while (_Count != 0);
            }
        }
        return this_;
    }
    internal unsafe static uint* big(uint* _First, uint* _Last, uint* _Dest, std.jy* allocator, uint* unused, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (uint*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static uint* bih(uint* _Dest, uint _Count, uint* _Val)
    {
        if (0 < _Count)
        {
            do
            {
                *_Dest = *(_Val);
                --_Count;
                ++_Dest;
            } while (_Count > 0);
        }
        return _Dest;
    }
    internal unsafe static std.fy* bjf(std.fy* _First, std.fy* _Last, std.fy* _Dest, std.ke* _Al)
    {
        return bju(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static std.gb* bjg(std.gb* _First, std.gb* _Last, std.gb* _Dest, std.kf* _Al)
    {
        return bjv(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static double* bjh(double* _First, double* _Last, double* _Dest, std.w* _Al)
    {
        var _Count = (uint)(((byte*)_Last - (byte*)_First >> 3) * 8);
        return (double*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static void bji(km* this_, std.fg** curArray, int* numElements)
    {
        var _SrcBegin = *curArray;
        if (_SrcBegin != null)
        {
            int _SrcSize = *numElements;
            if (_SrcSize > 0)
            {
                var _DstBegin = _SrcBegin;
                var remaining = _SrcSize;
                do
                {
                    --remaining;
                    caq((aldenorGeomVector3d*)((byte*)_DstBegin + 8));
                    ++_DstBegin;
                } while (remaining != 0);
            }
            bxd((byte**)curArray);
        }
    }
    internal unsafe static std.fy* bjj(std.fy* this_, std.fy* _Right)
    {
        *(int*)((byte*)this_ + 12) = *(int*)((byte*)_Right + 12);
        bjm((std.jv*)this_, (std.jv*)_Right);
        return this_;
    }
    internal unsafe static void bjn(std.gb* this_)
    {
        var items = (int*)this_;
        bxh((std._Container_base0*)this_);
        items[1] = items[0];
    }
    internal unsafe static void bjp(std.gb* this_)
    {
        var items = (int*)this_;
        if (items[0] != 0)
        {
            bxh((std._Container_base0*)this_);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static void bjr(std.jv* this_)
    {
        var items = (int*)this_;
        if (items[0] != 0)
        {
            bxh((std._Container_base0*)this_);
            delete((void*)items[0]);
            items[0] = 0;
            items[1] = 0;
            items[2] = 0;
        }
    }
    internal unsafe static double* bjw(double* _First, double* _Last, double* _Dest, std.w* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 3) * 8);
        return (double*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static void bjx(std.fx* this_)
    {
        bgm(this_);
    }
    internal unsafe static void bjy(std.ga* this_)
    {
        bgq(this_);
    }
    internal unsafe static void bjz(std.n* this_)
    {
        bgy(this_);
    }
    internal unsafe static std.gm* bkc(std.gm* _First, std.gm* _Last, std.gm* _Dest, std.ik* _Al)
    {
        return bkh(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal unsafe static uint* bkd(uint* _First, uint* _Last, uint* _Dest, std.jy* _Al)
    {
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (uint*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static uint* bki(uint* _First, uint* _Last, uint* _Dest, std.jy* allocator, std._Scalar_ptr_iterator_tag category)
    {
        uint _Count = (uint)(((byte*)_Last - (byte*)_First >> 2) * 4);
        return (uint*)((byte*)memmove(_Dest, _First, _Count) + _Count);
    }
    internal unsafe static void bkk(std.gb* this_)
    {
        bjp(this_);
    }
    internal unsafe static void bkl(std.ju* this_)
    {
        bjr((std.jv*)this_);
    }
    internal unsafe static void bkm(std.jv* this_)
    {
        bjr(this_);
    }
    internal unsafe static void bkx(std.fr* this_, uint _Off, uint _Count, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        char* _Ptr;
        _Ptr = *(uint*)((byte*)this_ + 20) >= 8 ? *(char**)this_ : (char*)this_;
        if (_Count == 1)
        {
            _Ptr[_Off] = _Ch;
            return;
        }
        char* _First;
        _First = *(uint*)((byte*)this_ + 20) >= 8 ? *(char**)this_ : (char*)this_;
        var _Dest = _First + _Off;
        if (0 < _Count)
        {
            do
            {
                *_Dest = _Ch;
                ++_Dest;
                --_Count;
            } while (_Count > 0);
        }
    }
    internal unsafe static int ali(std.de* this_, std.de* _Right)
    {
        uint _Length = *(uint*)((byte*)_Right + 16);
        sbyte* _Myptr = *(uint*)((byte*)_Right + 20) >= 16 ? *(sbyte**)_Right : (sbyte*)_Right;
        return ali(this_, 0U, *(uint*)((byte*)this_ + 16), _Myptr, _Length);
    }
    internal unsafe static void bkz(std.fr* this_, std.fr* _Right)
    {
        if (*(uint*)((byte*)_Right + 20) < 8)
        {
            var _Chars = *(uint*)((byte*)_Right + 16) + 1;
            if (_Chars != 0)
            {
                memmove(this_, _Right, _Chars << 1);
            }
        }
        else
        {
            var _Old_ptr = (char**)this_;
            var _Success = false;
            try
            {
                if (this_ != null)
                {
                    *(char**)this_ = *(char**)_Right;
                }
                _Success = true;
            }
            finally
            {
                if (!_Success)
                {
                    delete(_Old_ptr, this_);
                }
            }
            *(char**)_Right = null;
        }
        *(int*)((byte*)this_ + 16) = *(int*)((byte*)_Right + 16);
        *(int*)((byte*)this_ + 20) = *(int*)((byte*)_Right + 20);
        blu(_Right, false, 0U);
    }
    internal unsafe static int bla(char* _First1, char* _First2, uint _Count)
    {
        if (_Count == 0)
        {
            return 0;
        }
        for (; _Count > 0; --_Count, ++_First1, ++_First2)
        {
            if (*_First1 != *_First2)
            {
                return *_First1 < *_First2 ? -1 : 1;
            }
        }
        return 0;
    }
    internal unsafe static _bstr_t.Data_t* blh(_bstr_t.Data_t* this_, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        *(int*)((byte*)this_ + 4) = 0;
        *(int*)((byte*)this_ + 8) = 1;
        if (fCopy && bstr != null)
        {
            char* copy = SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
            *(int*)this_ = (int)copy;
            if (copy != null)
            {
                return this_;
            }
            _com_issue_error(unchecked((int)2147942414));
        }
        *(int*)this_ = (int)bstr;
        return this_;
    }
    internal unsafe static _bstr_t* bli(_bstr_t* this_, char* bstr, [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        var _Ptr = (_bstr_t.Data_t*)@new(12);
        _bstr_t.Data_t* _Data;
        var _Success = false;
        try
        {
            _Data = _Ptr != null ? blh(_Ptr, bstr, fCopy) : null;
            _Success = true;
        }
        finally
        {
            if (!_Success)
            {
                delete(_Ptr);
            }
        }
        *(_bstr_t.Data_t**)this_ = _Data;
        if (_Data == null)
        {
            _com_issue_error(unchecked((int)2147942414));
        }
        return this_;
    }
    internal unsafe static std.ds* blj(std.de* this_, std.ds* result)
    {
        sbyte* _Retval;
        _Retval = *(uint*)((byte*)this_ + 20) >= 16 ? *(sbyte**)this_ : (sbyte*)this_;
        *(sbyte**)result = _Retval;
        return result;
    }
    internal unsafe static std.f* blk(std.f* this_, sbyte* _Parg, std._Container_base0* _Pstring)
    {
        *(sbyte**)this_ = _Parg;
        return this_;
    }
    internal unsafe static std.ds* bll(std.de* this_, std.ds* result)
    {
        sbyte* _Myptr = *(uint*)((byte*)this_ + 20) >= 16 ? *(sbyte**)this_ : (sbyte*)this_;
        *(sbyte**)result = _Myptr + *(int*)((byte*)this_ + 16);
        return result;
    }
    internal unsafe static void bln(ATL.CComVariant* this_, tagVARIANT* pSrc)
    {
        var _Hr = VariantCopy((tagVARIANT*)this_, pSrc);
        if (_Hr < 0)
        {
            *(short*)this_ = (short)VarEnum.VT_ERROR;
            *(int*)((byte*)this_ + 8) = _Hr;
            blm(_Hr);
        }
    }
    internal unsafe static std.fr* bls(std.fr* this_, char* _Ptr)
    {
        *(int*)((byte*)this_ + 16) = 0;
        *(int*)((byte*)this_ + 20) = 0;
        blu(this_, false, 0U);
        char* p;
        uint value;
        if (*_Ptr == 0)
        {
            value = 0;
        }
        else
        {
            p = _Ptr;
            do
            {
                ++p;
            } while (*p != 0);
            value = (uint)(p - _Ptr);
        }
        blp(this_, _Ptr, value);
        return this_;
    }
    internal unsafe static void blt(std.fr* this_)
    {
        blu(this_, true, 0U);
    }
    internal unsafe static std.de* chp(std.de* this_, std.de* _Right)
    {
        if (_Right != this_)
        {
            bmd(this_, _Right, 0U, uint.MaxValue);
        }
        return this_;
    }
    internal unsafe static void blv(_bstr_t.Data_t* this_)
    {
        var _Bstr = (char*)*(int*)this_;
        if (_Bstr != null)
        {
            SysFreeString(_Bstr);
            *(int*)this_ = 0;
        }
        var _Tmp = (sbyte*)*(int*)((byte*)this_ + 4);
        if (_Tmp != null)
        {
            bxu(_Tmp);
            *(int*)((byte*)this_ + 4) = 0;
        }
    }
    internal unsafe static uint blw(_bstr_t.Data_t* this_)
    {
        var _Refs = (uint)InterlockedDecrement((int*)((byte*)this_ + 8));
        if (_Refs == 0 && this_ != null)
        {
            blv(this_);
            delete(this_);
        }
        return _Refs;
    }
    internal unsafe static void blx(_bstr_t* this_)
    {
        var _Tmp = *(_bstr_t.Data_t**)this_;
        if (_Tmp != null)
        {
            blw(_Tmp);
            *(_bstr_t.Data_t**)this_ = null;
        }
    }
    internal unsafe static void bly(_bstr_t* this_)
    {
        var _Tmp = *(_bstr_t.Data_t**)this_;
        if (_Tmp != null)
        {
            blw(_Tmp);
            *(_bstr_t.Data_t**)this_ = null;
        }
    }
    internal unsafe static _bstr_t* bli(_bstr_t* this_, char* s)
    {
        var _Ptr = (_bstr_t.Data_t*)@new(12);
        _bstr_t.Data_t* _Data;
        var _Success = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((byte*)_Ptr + 4) = 0;
                *(int*)((byte*)_Ptr + 8) = 1;
                char* copy = SysAllocString(s);
                *(int*)_Ptr = (int)copy;
                if (copy == null && s != null)
                {
                    _com_issue_error(unchecked((int)2147942414));
                }
                _Data = _Ptr;
            }
            else
            {
                _Data = null;
            }
            _Success = true;
        }
        finally
        {
            if (!_Success)
            {
                delete(_Ptr);
            }
        }
        *(_bstr_t.Data_t**)this_ = _Data;
        if (_Data == null)
        {
            _com_issue_error(unchecked((int)2147942414));
        }
        return this_;
    }
    internal unsafe static sbyte* blz(_bstr_t.Data_t* this_)
    {
        var _Str = (int*)((byte*)this_ + 4);
        if (*_Str == 0)
        {
            *_Str = (int)ccz((char*)*(int*)this_);
        }
        return (sbyte*)*_Str;
    }
    internal unsafe static void bma(ATL.CComVariant* this_)
    {
        VariantClear((tagVARIANT*)this_);
    }
    internal unsafe static void bmb(std.de* this_, std.de* _Right)
    {
        if (*(uint*)((byte*)_Right + 20) < 16)
        {
            var _Bytes = *(uint*)((byte*)_Right + 16) + 1;
            if (_Bytes != 0)
            {
                memmove(this_, _Right, _Bytes);
            }
        }
        else
        {
            var _Old_ptr = (sbyte**)this_;
            var _Success = false;
            try
            {
                if (this_ != null)
                {
                    *(sbyte**)this_ = *(sbyte**)_Right;
                }
                _Success = true;
            }
            finally
            {
                if (!_Success)
                {
                    delete(_Old_ptr, this_);
                }
            }
            *(sbyte**)_Right = null;
        }
        *(int*)((byte*)this_ + 16) = *(int*)((byte*)_Right + 16);
        *(int*)((byte*)this_ + 20) = *(int*)((byte*)_Right + 20);
        alk(_Right, false, 0U);
    }
    internal unsafe static std.de* cho(std.de* this_, std.de* _Right)
    {
        *(int*)((byte*)this_ + 16) = 0;
        *(int*)((byte*)this_ + 20) = 0;
        alk(this_, false, 0U);
        bmb(this_, _Right);
        return this_;
    }
    internal unsafe static std.de* all(std.de* this_, sbyte* _Ptr)
    {
        *(int*)((byte*)this_ + 16) = 0;
        *(int*)((byte*)this_ + 20) = 0;
        alk(this_, false, 0U);
        sbyte* p;
        uint value;
        if (*_Ptr == 0)
        {
            value = 0;
        }
        else
        {
            p = _Ptr;
            do
            {
                ++p;
            } while (*p != 0);
            value = (uint)(p - _Ptr);
        }
        bmd(this_, _Ptr, value);
        return this_;
    }
    internal unsafe static void bmg(GTCNCWriterForBeams* this_, sbyte* PhaseIdentification)
    {
        *(int*)((byte*)this_ + 8) = (int)PhaseIdentification;
    }
    internal unsafe static void bmh(GTCNCWriterForBeams* this_, sbyte* PieceIdentification)
    {
        *(int*)((byte*)this_ + 12) = (int)PieceIdentification;
    }
    internal unsafe static void bmi(GTCNCWriterForBeams* this_, sbyte* SteelQuality)
    {
        *(int*)((byte*)this_ + 16) = (int)SteelQuality;
    }
    internal unsafe static void bmj(GTCNCWriterForBeams* this_, uint QuantityOfPieces)
    {
        *(int*)((byte*)this_ + 20) = (int)QuantityOfPieces;
    }
    internal unsafe static void bmk(GTCNCWriterForBeams* this_, sbyte* Profile)
    {
        *(int*)((byte*)this_ + 24) = (int)Profile;
    }
    internal unsafe static void bml(GTCNCWriterForBeams* this_, sbyte* CodeProfile)
    {
        *(int*)((byte*)this_ + 28) = (int)CodeProfile;
    }
    internal unsafe static void bmm(GTCNCWriterForBeams* this_, double Length)
    {
        *(double*)((byte*)this_ + 32) = Length;
    }
    internal unsafe static void bmn(GTCNCWriterForBeams* this_, double SawLength)
    {
        *(double*)((byte*)this_ + 40) = SawLength;
    }
    internal unsafe static void bmo(GTCNCWriterForBeams* this_, double ProfileHeight)
    {
        *(double*)((byte*)this_ + 48) = ProfileHeight;
    }
    internal unsafe static void bmp(GTCNCWriterForBeams* this_, double FlangeWidth)
    {
        *(double*)((byte*)this_ + 56) = FlangeWidth;
    }
    internal unsafe static void bmq(GTCNCWriterForBeams* this_, double FlangeThickness)
    {
        *(double*)((byte*)this_ + 64) = FlangeThickness;
    }
    internal unsafe static void bmr(GTCNCWriterForBeams* this_, double WebThickness)
    {
        *(double*)((byte*)this_ + 72) = WebThickness;
    }
    internal unsafe static void bms(GTCNCWriterForBeams* this_, double Radius)
    {
        *(double*)((byte*)this_ + 80) = Radius;
    }
    internal unsafe static void bmt(GTCNCWriterForBeams* this_, double WeightByMeter)
    {
        *(double*)((byte*)this_ + 88) = WeightByMeter;
    }
    internal unsafe static void bmu(GTCNCWriterForBeams* this_, double PaintingSurfaceByMeter)
    {
        *(double*)((byte*)this_ + 96) = PaintingSurfaceByMeter;
    }
    internal unsafe static void bmv(GTCNCWriterForBeams* this_, double WebStartCut)
    {
        *(double*)((byte*)this_ + 104) = WebStartCut;
    }
    internal unsafe static void bmw(GTCNCWriterForBeams* this_, double WebEndCut)
    {
        *(double*)((byte*)this_ + 112) = WebEndCut;
    }
    internal unsafe static void bmx(GTCNCWriterForBeams* this_, double FlangeStartCut)
    {
        *(double*)((byte*)this_ + 120) = FlangeStartCut;
    }
    internal unsafe static void bmy(GTCNCWriterForBeams* this_, double FlangeEndCut)
    {
        *(double*)((byte*)this_ + 128) = FlangeEndCut;
    }
    internal unsafe static sbyte* bmz(double Value, int NumberOfDigits)
    {
        var isNegative = false;
        if (Value < 0d)
        {
            isNegative = true;
            Value = Value * -1d;
        }
        var retval = (sbyte*)cea((uint)NumberOfDigits);
        *(NumberOfDigits + retval - 1) = 0;
        var hundredths = (int)System.Math.Round(Value * 100d);
        var tenths = hundredths / 10;
        *(NumberOfDigits + retval - 2) = (sbyte)(hundredths - tenths * 10 + 48);
        var units = tenths / 10;
        *(NumberOfDigits + retval - 3) = (sbyte)(tenths - units * 10 + 48);
        var integerPart = units;
        *(NumberOfDigits + retval - 4) = 46;
        if (integerPart == 0)
        {
            *(NumberOfDigits + retval - 5) = 48;
            var position = NumberOfDigits - 6;
            if (position >= 0)
            {
                while (true)
                {
                    *(position + retval) = 32;
                    --position;
                    if (position < 0)
                    {
                        break;
                    }
                }
                if (isNegative)
                {
                    *(NumberOfDigits + retval - 6) = 45;
                }
            }
        }
        else if (isNegative)
        {
            var signWritten = false;
            var position = NumberOfDigits - 5;
            if (position >= 0)
            {
                while (true)
                {
                    if (integerPart != 0)
                    {
                        var rest = integerPart / 10;
                        *(position + retval) = (sbyte)(integerPart - rest * 10 + 48);
                        integerPart = rest;
                    }
                    else if (!signWritten)
                    {
                        *(position + retval) = 45;
                        signWritten = true;
                    }
                    else
                    {
                        *(position + retval) = 32;
                    }
                    --position;
                    if (position < 0)
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            var position = NumberOfDigits - 5;
            if (position >= 0)
            {
                while (true)
                {
                    if (integerPart == 0)
                    {
                        *(position + retval) = 32;
                    }
                    else
                    {
                        var rest = integerPart / 10;
                        *(position + retval) = (sbyte)(integerPart - rest * 10 + 48);
                        integerPart = rest;
                    }
                    --position;
                    if (position < 0)
                    {
                        break;
                    }
                }
            }
        }
        return retval;
    }
    internal unsafe static int bna(GTCNCWriterForBeams* this_)
    {
        var length = *(double*)((byte*)this_ + 32) * 1000d;
        if (length < 0d)
        {
            length = length * -1d;
        }
        var lengthDigits = 0;
        var remainingLength = (int)length;
        if (remainingLength != 0)
        {
            do
            {
                remainingLength /= 10;
                ++lengthDigits;
            } while (remainingLength != 0);
        }
        var height = *(double*)((byte*)this_ + 48) * 1000d;
        if (height < 0d)
        {
            height = height * -1d;
        }
        var heightDigits = 0;
        var remainingHeight = (int)height;
        if (remainingHeight != 0)
        {
            do
            {
                remainingHeight /= 10;
                ++heightDigits;
            } while (remainingHeight != 0);
        }
        return (lengthDigits <= heightDigits) ? heightDigits : lengthDigits;
    }
    internal unsafe static void bos(GTCNCWriterForBeams* this_, std.bo* OuterContours)
    {
        *(int*)((byte*)this_ + 152) = (int)OuterContours;
    }
    internal unsafe static void bot(GTCNCWriterForBeams* this_, std.bp* InnerContours)
    {
        *(int*)((byte*)this_ + 156) = (int)InnerContours;
    }
    internal unsafe static void bou(GTCNCWriterForBeams* this_, bt* ArrayOfPlanes)
    {
        *(int*)((byte*)this_ + 168) = (int)ArrayOfPlanes;
    }
    internal unsafe static void bov(GTCNCWriterForBeams* this_, bq* ArrayOfPlanesCS)
    {
        *(int*)((byte*)this_ + 176) = (int)ArrayOfPlanesCS;
    }
    internal unsafe static void bow(GTCNCWriterForBeams* this_, bq* ArrayOfTransformationPlanesCS)
    {
        *(int*)((byte*)this_ + 180) = (int)ArrayOfTransformationPlanesCS;
    }
    internal unsafe static void box(GTCNCWriterForBeams* this_, ck* ArrayOfCodePlanes)
    {
        *(int*)((byte*)this_ + 172) = (int)ArrayOfCodePlanes;
    }
    internal unsafe static void boy(GTCNCWriterForBeams* this_, std.br* HolesGeometries)
    {
        *(int*)((byte*)this_ + 160) = (int)HolesGeometries;
    }
    internal unsafe static void boz(GTCNCWriterForBeams* this_, std.bs* HolePlanes)
    {
        *(int*)((byte*)this_ + 164) = (int)HolePlanes;
    }
    internal unsafe static void bpa(GTCNCWriterForBeams* this_, cl* BlocProfile)
    {
        *(int*)((byte*)this_ + 184) = (int)BlocProfile;
    }
    internal unsafe static void bpb(GTCNCWriterForBeams* this_, cg* BulgesBlocProfile)
    {
        *(int*)((byte*)this_ + 188) = (int)BulgesBlocProfile;
    }
    internal unsafe static void bpc(GTCNCWriterForBeams* this_, cm* BlocProfileInnerContour)
    {
        *(int*)((byte*)this_ + 192) = (int)BlocProfileInnerContour;
    }
    internal unsafe static void bpd(GTCNCWriterForBeams* this_, cn* BulgesBlocProfileInnerContour)
    {
        *(int*)((byte*)this_ + 196) = (int)BulgesBlocProfileInnerContour;
    }
    internal unsafe static void bpe(GTCNCWriterForBeams* this_, aldenorCS3d* BeamCS)
    {
        *(int*)((byte*)this_ + 200) = (int)BeamCS;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool bpj(aldenorGeomPoint2d* Point1, aldenorGeomPoint2d* Point2, aldenorGeomPoint2d* Point3)
    {
        var x1 = *(double*)((byte*)Point1 + 8);
        var y1 = *(double*)((byte*)Point1 + 16);
        var x2 = *(double*)((byte*)Point2 + 8);
        var y2 = *(double*)((byte*)Point2 + 16);
        var x3 = *(double*)((byte*)Point3 + 8);
        var y3 = *(double*)((byte*)Point3 + 16);
        return (x2 - x1) * (y3 - y1) - (x3 - x1) * (y2 - y1) > 0d;
    }
    internal unsafe static void bpx(GTCNCWriterForPlates* this_, sbyte* PhaseIdentification)
    {
        *(int*)((byte*)this_ + 8) = (int)PhaseIdentification;
    }
}
