internal partial class ALDENORModelGeometry
{
    /// <summary>
    /// Only the DRAWING model type is transformed; other types are left unchanged.
    /// </summary>
    public void apply_local_coordinate_system_transform()
    {
        switch (type)
        {
            case ModelType.DRAWING:
                apply_local_coordinate_system_transform_to_drawing();
                break;
        }
    }
}
