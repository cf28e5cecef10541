// The geometry routines of the module that no other file holds.
internal unsafe partial class Module1
{
    // aldenorGeomVector3d's destructor
    internal static void Destroy(aldenorGeomVector3d* self)
    {
        *self = default;
    }

    // aldenorCS3d's assignment
    internal static aldenorCS3d* AssignCS(aldenorCS3d* self, aldenorCS3d* source)
    {
        *self = *source;
        return self;
    }
}
