using System.Collections.Generic;
using Welvidex.BackendModel;

namespace AdvMdl
{
    internal partial class TriangulationCallback
    {
        public TriangulationCallback()
        {
            Face = 0;
            DataFlags = new List<int>();
        }
    }
}
