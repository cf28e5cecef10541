/*
 * Keeps the AdvMdl.Body passed at construction; the finalizer clears that back-reference.
 */
namespace Welvidex.Bim.Core.Native
{
    internal partial class GModelerBodyImpl
    {
        public GModelerBodyImpl(AdvMdl.Body source)
        {
            body_ = source;
        }

        ~GModelerBodyImpl()
        {
            body_ = null;
        }
    }
}
