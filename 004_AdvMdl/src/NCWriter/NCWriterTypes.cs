// The NC writers' records and the arrays they point at, laid out as the 32-bit module had them.
// A pointer is kept in a 32-bit word (the module's memory lies below 2 GiB).
using System.Runtime.InteropServices;

/// <summary>
/// The writer of a beam's NC file: its identification, its profile's numbers and cuts, 13 pointers
/// to the geometry it writes (152 to 200), and four code arrays (ck) at 204, 224, 244 and 264.
/// The first 51 words are copied as they are by AssignBeamWriter.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 284)]
internal struct GTCNCWriterForBeams
{
    [FieldOffset(8)] public int PhaseIdentification;     // sbyte*
    [FieldOffset(12)] public int PieceIdentification;    // sbyte*
    [FieldOffset(16)] public int SteelQuality;           // sbyte*
    [FieldOffset(20)] public uint QuantityOfPieces;
    [FieldOffset(24)] public int Profile;                // sbyte*
    [FieldOffset(28)] public int CodeProfile;            // sbyte*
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
    [FieldOffset(204)] public ck CodeArray1;
    [FieldOffset(224)] public ck CodeArray2;
    [FieldOffset(244)] public ck CodeArray3;
    [FieldOffset(264)] public ck CodeArray4;
}

/// <summary>
/// The writer of a plate's NC file: 26 words copied as they are (its identification among them),
/// then the containers AssignPlateWriter copies one by one, and two coordinate systems at 208 and
/// 344. Only the offsets and types of those members are known, so they are named by kind.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 480)]
internal struct GTCNCWriterForPlates
{
    [FieldOffset(8)] public int PhaseIdentification;   // sbyte*
    [FieldOffset(104)] public std.gd IntArrays1;
    [FieldOffset(116)] public std.ge IntVectors1;
    [FieldOffset(128)] public std.gd IntArrays2;
    [FieldOffset(140)] public std.ge IntVectors2;
    [FieldOffset(152)] public int Word152;
    [FieldOffset(156)] public std.fz BitTables1;
    [FieldOffset(168)] public std.fz BitTables2;
    [FieldOffset(180)] public std.gc PairTables1;
    [FieldOffset(192)] public std.gc PairTables2;
    [FieldOffset(208)] public aldenorCS3d CS1;
    [FieldOffset(344)] public aldenorCS3d CS2;
}

// ---- the module's growable arrays: count at 0, allocated length at 4, growth step at 8, the
// ---- element block at 12, and the element helper's word at 16 (kept 0) -------------------------

/// <summary>Array of int codes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct ck { public int Count, Allocated, GrowBy, Data, Helper; }

/// <summary>Array of int values (an element of std.gd).</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct bi { public int Count, Allocated, GrowBy, Data, Helper; }

/// <summary>Array of double values (the bulges of a contour).</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cg { public int Count, Allocated, GrowBy, Data, Helper; }

/// <summary>Array of aldenorGeomPoint3d (a contour); its element helper (aa) sits at 16.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cl { public int Count, Allocated, GrowBy, Data; public aa Helper; }

/// <summary>Array of contours (cl).</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cm { }

/// <summary>Array of bulge arrays (cg).</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct cn { }

/// <summary>Array of coordinate systems (aldenorCS3d).</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct bq { }

/// <summary>Array of planes.</summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct bt { }

/// <summary>The element helper of a point array: it constructs and destroys the points (acv).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct aa { }

/// <summary>The element helper of an array of std.fg: it destroys the elements (bji).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct km { }

/// <summary>A helper with nothing to release: its destructor (bdz) is empty.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct kb { }

/// <summary>A helper with nothing to release: its destructor (bee) is empty.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct kc { }

/// <summary>The model processor: it holds no state of its own (ConstructModelProcessor).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct DrariNia { }
