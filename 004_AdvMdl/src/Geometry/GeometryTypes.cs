// The geometry value types of the module, laid out as the 32-bit build had them: each began with the
// native object's vtable word and its padding, so the coordinates start at 8 (the routines that walk
// raw memory, IsCounterClockwise among them, read them there).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct aldenorGeomPoint2d
{
    [FieldOffset(8)] public double x;
    [FieldOffset(16)] public double y;
}

[StructLayout(LayoutKind.Explicit, Size = 32)]
internal partial struct aldenorGeomPoint3d
{
    [FieldOffset(8)] public double x;
    [FieldOffset(16)] public double y;
    [FieldOffset(24)] public double z;
}

[StructLayout(LayoutKind.Explicit, Size = 32)]
internal partial struct aldenorGeomVector3d
{
    [FieldOffset(8)] public double x;
    [FieldOffset(16)] public double y;
    [FieldOffset(24)] public double z;
}

[StructLayout(LayoutKind.Explicit, Size = 136)]
internal struct aldenorCS3d
{
    [FieldOffset(4)] public bool cse2d;
    [FieldOffset(8)] public aldenorGeomPoint3d Origin;
    [FieldOffset(40)] public aldenorGeomVector3d XAxis;
    [FieldOffset(72)] public aldenorGeomVector3d YAxis;
    [FieldOffset(104)] public aldenorGeomVector3d ZAxis;

    public static aldenorCS3d World
    {
        get
        {
            aldenorCS3d cs = default;
            cs.Origin = new aldenorGeomPoint3d(0.0, 0.0, 0.0);
            cs.XAxis = new aldenorGeomVector3d(1.0, 0.0, 0.0);
            cs.YAxis = new aldenorGeomVector3d(0.0, 1.0, 0.0);
            cs.ZAxis = new aldenorGeomVector3d(0.0, 0.0, 1.0);
            return cs;
        }
    }

    public aldenorGeomPoint3d ToGlobal(aldenorGeomPoint3d local)
    {
        return new aldenorGeomPoint3d(
            Origin.x + local.x * XAxis.x + local.y * YAxis.x + local.z * ZAxis.x,
            Origin.y + local.x * XAxis.y + local.y * YAxis.y + local.z * ZAxis.y,
            Origin.z + local.x * XAxis.z + local.y * YAxis.z + local.z * ZAxis.z);
    }
}

internal class aldenorGeomPolyline3d
{
}
