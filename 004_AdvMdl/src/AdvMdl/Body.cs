namespace AdvMdl
{
    internal partial class Body
    {
        public Body()
        {
            Mymodel = null;
        }

        public BodymodelImpl GetModel()
        {
            return Mymodel;
        }

        public void SetModel(BodymodelImpl model)
        {
            Mymodel = model;
        }
    }
}
