internal partial class ALDENORBeamGeometry
{
    /// <summary>
    /// Always reports the beam as inside the box, without any geometric test.
    /// </summary>
    public bool InsideBeamBox()
    {
        return true;
    }
}
