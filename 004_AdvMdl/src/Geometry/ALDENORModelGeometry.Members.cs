// The model geometry's kind and the transform of a drawing's elements from the drawing's own
// coordinate system into the model.
using System;

internal partial class ALDENORModelGeometry
{
    internal enum ModelType
    {
        MODEL,
        DRAWING,
    }

    internal ModelType type;

    internal bool bFilling;

    internal aldenorCS3d LocalCS = aldenorCS3d.World;

    internal void apply_local_coordinate_system_transform_to_drawing()
    {
        foreach (ALDENORElementGeometry element in m_staticElements)
        {
            // The box is read before the loop because the loop overwrites the element's box from
            // corner 0 on, while every corner must come from the old box.
            aldenorGeomPoint3d min = element.m_boxMin;
            aldenorGeomPoint3d max = element.m_boxMax;
            // Bit 0 of corner picks max.x, bit 1 picks max.y and bit 2 picks max.z; e.g. corner 5,
            // binary 101, is (max.x, min.y, max.z). All eight corners are needed because after a
            // rotation any of them can be extreme.
            for (int corner = 0; corner < 8; corner++)
            {
                aldenorGeomPoint3d global = LocalCS.ToGlobal(new aldenorGeomPoint3d(
                    (corner & 1) != 0 ? max.x : min.x,
                    (corner & 2) != 0 ? max.y : min.y,
                    (corner & 4) != 0 ? max.z : min.z));
                // The first mapped corner seeds both min and max, so nothing of the old box
                // remains in the new one.
                if (corner == 0)
                {
                    element.m_boxMin = global;
                    element.m_boxMax = global;
                    continue;
                }
                element.m_boxMin = new aldenorGeomPoint3d(Math.Min(element.m_boxMin.x, global.x), Math.Min(element.m_boxMin.y, global.y), Math.Min(element.m_boxMin.z, global.z));
                element.m_boxMax = new aldenorGeomPoint3d(Math.Max(element.m_boxMax.x, global.x), Math.Max(element.m_boxMax.y, global.y), Math.Max(element.m_boxMax.z, global.z));
            }
        }
    }
}
