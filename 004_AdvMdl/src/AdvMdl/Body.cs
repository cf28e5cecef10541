/*
 * Holds a single GModelerBodyImpl reference, null until SetModel stores one; GetModel returns the
 * last value set.
 */
using Welvidex.Bim.Core.Native;

namespace AdvMdl
{
    internal partial class Body
    {
        public Body()
        {
            Mymodel = null;
        }

        public GModelerBodyImpl GetModel()
        {
            return Mymodel;
        }

        public void SetModel(GModelerBodyImpl model)
        {
            Mymodel = model;
        }
    }
}
