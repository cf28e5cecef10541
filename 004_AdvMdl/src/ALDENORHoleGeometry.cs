internal partial struct ALDENORHoleGeometry
{
    /// <summary>
    /// Running InitiateEntity here means new ALDENORHoleGeometry() starts with all rays and len at
    /// zero; default(ALDENORHoleGeometry) bypasses this constructor.
    /// </summary>
    public ALDENORHoleGeometry()
    {
        InitiateEntity();
    }

    public void InitiateEntity()
    {
        Ray1 = Ray2 = Ray3 = Ray4 = Ray5 = Ray6 = 0.0;
        len = 0;
    }

    public bool InsideBeamBox()
    {
        return true;
    }

    /// <summary>
    /// The pointer itself is stored, not the thickness it points to, so later reads see whatever
    /// value is then at that address. It sets cse2d to true, while SetWallInfo clears it, so
    /// whichever setter runs last decides the flag.
    /// </summary>
    public unsafe void SetPlateInfo(aldenorCS3d PlateCS, double* PlateThickness)
    {
        this.PlateCS = PlateCS;
        this.PlateThickness = PlateThickness;
        HoleDefCS.cse2d = true;
    }

    public void SetWallInfo(aldenorCS3d BeamCS)
    {
        this.BeamCS = BeamCS;
        HoleDefCS.cse2d = false;
    }

    /// <summary>
    /// Dispatches on HoleType to one of seven height adjusters; any other HoleType leaves the hole
    /// unchanged.
    /// </summary>
    public void AdjustHoleHeight()
    {
        switch (HoleType)
        {
            case CircleHole:
                AdjustCircleHoleHeight();
                break;
            case SlottedHole:
                AdjustSlottedHoleHeight();
                break;
            case LongHole:
                AdjustLongHoleHeight();
                break;
            case SocketHole:
                AdjustSocketHoleHeight();
                break;
            case SquareHole:
                AdjustSquareHoleHeight();
                break;
            case RectangularHole:
                AdjustRectangularHoleHeight();
                break;
            case SocketPunchmark:
                AdjustSocketPunchmarkHoleHeight();
                break;
        }
    }
}
