internal partial struct aldenorGeomVector3d
{
    /// <summary>
    /// Chains to the component constructor, so a new vector has zero length (0,0,0).
    /// </summary>
    public aldenorGeomVector3d()
        : this(0.0, 0.0, 0.0)
    {
    }

    public aldenorGeomVector3d(double x, double y, double z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}
