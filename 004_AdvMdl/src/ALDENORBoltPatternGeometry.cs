internal partial class ALDENORBoltPatternGeometry
{
    /// <summary>
    /// Returns null on every call; there is no polyline.
    /// </summary>
    public aldenorGeomPolyline3d GetPolylines()
    {
        return null;
    }

    /// <summary>
    /// Always true; no box test is made.
    /// </summary>
    public bool InsideBeamBox()
    {
        return true;
    }
}
