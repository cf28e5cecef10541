// The members that the AdvMdl classes use. A body's model is its G-modeler implementation,
// GModelerBodyImpl.
using System.Collections.Generic;
using Welvidex.Bim.Core.Native;

namespace AdvMdl
{
    internal partial class Body
    {
        internal GModelerBodyImpl Mymodel;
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
