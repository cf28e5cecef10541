internal partial struct aldenorGeomPoint3d
{
    /// <summary>
    /// Chains to the three-argument constructor, so a new point is the origin (0,0,0).
    /// </summary>
    public aldenorGeomPoint3d()
        : this(0.0, 0.0, 0.0)
    {
    }

    public aldenorGeomPoint3d(double x, double y, double z)
    {
        this.z = z;
        this.y = y;
        this.x = x;
    }
}
