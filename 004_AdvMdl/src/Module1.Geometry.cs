// The geometry routines of the module that no other file holds.
internal unsafe partial class Module1
{
    /// <summary>aldenorGeomVector3d's destructor: the vector owns nothing; its place is cleared.</summary>
    internal static void caq(aldenorGeomVector3d* self)
    {
        *self = default;
    }

    /// <summary>aldenorCS3d's assignment.</summary>
    internal static aldenorCS3d* bzo(aldenorCS3d* self, aldenorCS3d* source)
    {
        *self = *source;
        return self;
    }
}
