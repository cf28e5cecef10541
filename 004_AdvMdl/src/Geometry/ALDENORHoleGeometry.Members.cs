// A hole as the NC writers keep it: 328 bytes, the stride of the module's vector of holes (std.br).
//
// The hole is cut into one part, a plate or a beam's wall, and is defined in that part's coordinate
// system: HoleDefCS, which SetPlateInfo fills as PlateCS and SetWallInfo as BeamCS (the three names
// share one place), with cse2d telling which of the two it is.
//
// The rays give the hole's shape: Ray1 is its radius (half its side for a square hole); Ray2 is a
// slot's length, a rectangle's other half side or a countersink's radius; Ray3 is a countersink's or
// a punch mark's depth; Ray6 is the wall's thickness for a hole in a beam's wall. len is the hole's
// height: how deep it cuts along its axis, which AdjustHoleHeight sets from the part's thickness.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 328)]
internal unsafe partial struct ALDENORHoleGeometry
{
    internal const int CircleHole = 0;
    internal const int SlottedHole = 1;
    internal const int LongHole = 2;
    internal const int SocketHole = 3;
    internal const int SquareHole = 4;
    internal const int RectangularHole = 5;
    internal const int SocketPunchmark = 6;

    [FieldOffset(8)] public double Ray1;
    [FieldOffset(16)] public double Ray2;
    [FieldOffset(24)] public double Ray3;
    [FieldOffset(32)] public double Ray4;
    [FieldOffset(40)] public double Ray5;
    [FieldOffset(48)] public double Ray6;
    [FieldOffset(56)] public double len;
    [FieldOffset(64)] public int HoleType;
    [FieldOffset(72)] public double* PlateThickness;
    [FieldOffset(80)] public aldenorCS3d HoleDefCS;
    [FieldOffset(80)] public aldenorCS3d PlateCS;
    [FieldOffset(80)] public aldenorCS3d BeamCS;

    private double PartThickness()
    {
        if (HoleDefCS.cse2d)
        {
            return PlateThickness != null ? *PlateThickness : 0.0;
        }
        return Ray6;
    }

    private void AdjustThroughHoleHeight()
    {
        len = PartThickness();
    }

    public void AdjustCircleHoleHeight()
    {
        AdjustThroughHoleHeight();
    }

    public void AdjustSlottedHoleHeight()
    {
        AdjustThroughHoleHeight();
    }

    public void AdjustLongHoleHeight()
    {
        AdjustThroughHoleHeight();
    }

    public void AdjustSquareHoleHeight()
    {
        AdjustThroughHoleHeight();
    }

    public void AdjustRectangularHoleHeight()
    {
        AdjustThroughHoleHeight();
    }

    public void AdjustSocketHoleHeight()
    {
        double thickness = PartThickness();
        len = thickness;
        Ray3 = Math.Min(Ray3, thickness);
    }

    public void AdjustSocketPunchmarkHoleHeight()
    {
        len = Math.Min(Ray3, PartThickness());
    }
}
