// The NC writers' records and the arrays they point at, laid out as the 32-bit module had them.
// A pointer is kept in a 32-bit word (the module's memory lies below 2 GiB).
using System.Runtime.InteropServices;

/// <summary>
/// Only the named offsets are read or written; bytes 0 to 7 and 136 to 151 carry no field here, and
/// the last array ends exactly at the size of 284.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 284)]
internal struct GTCNCWriterForBeams
{
    /// <summary>
    /// Each int whose trailing comment names a pointer type holds a 32-bit address and has to be
    /// cast to that pointer before use.
    /// </summary>
    [FieldOffset(8)] public int PhaseIdentification;     // sbyte*
    [FieldOffset(12)] public int PieceIdentification;    // sbyte*
    [FieldOffset(16)] public int SteelQuality;           // sbyte*
    [FieldOffset(20)] public uint QuantityOfPieces;
    [FieldOffset(24)] public int Profile;                // sbyte*
    [FieldOffset(28)] public int CodeProfile;            // sbyte*
    /// <summary>
    /// The doubles sit at 8-byte steps from 32 to 128, so the last one ends at 136.
    /// </summary>
    [FieldOffset(32)] public double Length;
    [FieldOffset(40)] public double SawLength;
    [FieldOffset(48)] public double ProfileHeight;
    [FieldOffset(56)] public double FlangeWidth;
    [FieldOffset(64)] public double FlangeThickness;
    [FieldOffset(72)] public double WebThickness;
    [FieldOffset(80)] public double Radius;
    [FieldOffset(88)] public double WeightByMeter;
    [FieldOffset(96)] public double PaintingSurfaceByMeter;
    [FieldOffset(104)] public double WebStartCut;
    [FieldOffset(112)] public double WebEndCut;
    [FieldOffset(120)] public double FlangeStartCut;
    [FieldOffset(128)] public double FlangeEndCut;
    /// <summary>
    /// From 152 to 200 each word is the address of a separate array, not the array itself.
    /// </summary>
    [FieldOffset(152)] public int OuterContours;                  // std.bo*
    [FieldOffset(156)] public int InnerContours;                  // std.bp*
    [FieldOffset(160)] public int HolesGeometries;                // std.br*
    [FieldOffset(164)] public int HolePlanes;                     // std.bs*
    [FieldOffset(168)] public int ArrayOfPlanes;                  // bt*
    [FieldOffset(172)] public int ArrayOfCodePlanes;              // ck*
    [FieldOffset(176)] public int ArrayOfPlanesCS;                // bq*
    [FieldOffset(180)] public int ArrayOfTransformationPlanesCS;  // bq*
    [FieldOffset(184)] public int BlocProfile;                    // cl*
    [FieldOffset(188)] public int BulgesBlocProfile;              // cg*
    [FieldOffset(192)] public int BlocProfileInnerContour;        // cm*
    [FieldOffset(196)] public int BulgesBlocProfileInnerContour;  // cn*
    [FieldOffset(200)] public int BeamCS;                         // aldenorCS3d*
    /// <summary>
    /// The four arrays are kept inline, 20 bytes each, at 204, 224, 244 and 264.
    /// </summary>
    [FieldOffset(204)] public ck CodeArray1;
    [FieldOffset(224)] public ck CodeArray2;
    [FieldOffset(244)] public ck CodeArray3;
    [FieldOffset(264)] public ck CodeArray4;
}

/// <summary>
/// As in the beam record, only the named offsets are used; much of the 480 bytes, such as 12 to
/// 103, has no field here.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 480)]
internal struct GTCNCWriterForPlates
{
    [FieldOffset(8)] public int PhaseIdentification;   // sbyte*
    /// <summary>
    /// The four 12-byte vectors from 104 to 151 lie back to back, as do the four from 156 to 203,
    /// with a plain word at 152 between them.
    /// </summary>
    [FieldOffset(104)] public std.gd IntArrays1;
    [FieldOffset(116)] public std.ge IntVectors1;
    [FieldOffset(128)] public std.gd IntArrays2;
    [FieldOffset(140)] public std.ge IntVectors2;
    [FieldOffset(152)] public int Word152;
    [FieldOffset(156)] public std.fz BitTables1;
    [FieldOffset(168)] public std.fz BitTables2;
    [FieldOffset(180)] public std.gc PairTables1;
    [FieldOffset(192)] public std.gc PairTables2;
    /// <summary>
    /// The two fields at 208 and 344 are 136 bytes apart, and the second ends at exactly 480; bytes
    /// 204 to 207 are unused.
    /// </summary>
    [FieldOffset(208)] public aldenorCS3d CS1;
    [FieldOffset(344)] public aldenorCS3d CS2;
}

// ---- the module's growable arrays: count at 0, allocated length at 4, growth step at 8, the
// ---- element block at 12, and the element helper's word at 16 (kept 0) -------------------------

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct ck { public int Count, Allocated, GrowBy, Data, Helper; }

/// <summary>
/// bi and cg share ck's five-word layout, so the same offsets serve all three.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct bi { public int Count, Allocated, GrowBy, Data, Helper; }

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cg { public int Count, Allocated, GrowBy, Data, Helper; }

/// <summary>
/// Here the fifth word is an aa, itself 4 bytes with no fields, which keeps the size at 20.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cl { public int Count, Allocated, GrowBy, Data; public aa Helper; }

/// <summary>
/// cm, cn, bq and bt declare no fields; Size keeps each at 20 bytes so sizeof and any stride over
/// them stay right.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cm { }

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cn { }

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct bq { }

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct bt { }

/// <summary>
/// These declare no fields; Size fixes each at one 32-bit word.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct aa { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct km { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct kb { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct kc { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct DrariNia { }
