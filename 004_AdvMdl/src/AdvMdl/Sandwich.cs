/*
 * Gives each Sandwich its own fresh KeyOverride at construction. Callers can read it through
 * GetKeyOverride or replace it through SetKeyOverride, which stores exactly the value passed.
 */
namespace AdvMdl
{
    internal partial class Sandwich
    {
        #region Constructors and destructor

        public Sandwich()
        {
            oKeyOverride = new KeyOverride();
        }
        #endregion

        #region operator functions

        public void SetKeyOverride(KeyOverride oKeyOverride)
        {
            this.oKeyOverride = oKeyOverride;
        }

        public KeyOverride GetKeyOverride()
        {
            return this.oKeyOverride;
        }
        #endregion
    }
}
