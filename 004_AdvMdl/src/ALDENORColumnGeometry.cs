internal partial class ALDENORColumnGeometry
{
    /// <summary>
    /// Always reports the column as inside, without checking any coordinates.
    /// </summary>
    public bool InsideBeamBox()
    {
        return true;
    }
}
