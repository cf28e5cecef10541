internal partial struct aldenorGeomVector3d
{
    public aldenorGeomVector3d()
        : this(0.0, 0.0, 0.0)
    {
    }

    public aldenorGeomVector3d(double b, double g, double r)
    {
        this.b = b;
        this.g = g;
        this.r = r;
    }
}
