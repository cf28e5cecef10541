/*
 * Starts each triangulation callback at face zero with an empty list of data flags.
 */
using System.Collections.Generic;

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
