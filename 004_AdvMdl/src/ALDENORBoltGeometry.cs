internal partial class ALDENORBoltGeometry
{
    /// <summary>
    /// Returns null on every call, so callers must handle a missing polyline.
    /// </summary>
    public aldenorGeomPolyline3d GetPolylines()
    {
        return null;
    }
}
