// The members that the AdvMdl classes use. A body's model is its G-modeler implementation: the one
// class GModelerBodyImpl, named BodymodelImpl where Body holds it.
global using BodymodelImpl = Welvidex.Bim.Core.Native.GModelerBodyImpl;

using System.Collections.Generic;

namespace AdvMdl
{
    internal partial class Body
    {
        internal BodymodelImpl Mymodel;
    }

    internal partial class Sandwich
    {
        internal KeyOverride oKeyOverride;
    }

    internal class KeyOverride
    {
    }

    internal partial class TriangulationCallback
    {
        internal int Face;
        internal List<int> DataFlags;
    }
}

namespace Welvidex.Bim.Core.Native
{
    internal partial class GModelerBodyImpl
    {
        internal AdvMdl.Body body_;
    }
}
