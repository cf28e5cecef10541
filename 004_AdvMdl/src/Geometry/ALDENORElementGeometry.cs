// The base of the model's element geometries: the element's type and its axis-aligned box, which
// decides whether a line meets the element.
using System;

internal partial class ALDENORElementGeometry
{
    /// <summary>
    /// Each subclass's constructor fixes the kind; a beam built with curved set becomes CURVEDBEAM
    /// instead of BEAM.
    /// </summary>
    internal enum ElementType
    {
        COLUMN,
        BEAM,
        CURVEDBEAM,
        BOLT,
        BOLTPATTERN,
        ARRAY,
    }

    protected ElementType m_elementType;

    /// <summary>
    /// The element's axis-aligned box, per axis from the min corner to the max corner;
    /// IntersectsLine and InsideThisElementBox compare against these two corners one axis at a
    /// time.
    /// </summary>
    internal aldenorGeomPoint3d m_boxMin, m_boxMax;

    /// <summary>
    /// The element whose box must hold this one's box; while it is null, InsideThisElementBox
    /// returns true.
    /// </summary>
    internal ALDENORElementGeometry m_owner;

    protected ALDENORElementGeometry(ElementType elementType)
    {
        m_elementType = elementType;
    }

    /// <summary>
    /// A slab test on the whole line through Vert along Dir: each axis gives the stretch of the
    /// line between that axis's two box planes, and the line meets the box while the overlap of
    /// these stretches, enter to leave, stays non-empty. Since enter starts at minus infinity, hits
    /// behind Vert count too.
    /// </summary>
    public bool IntersectsLine(aldenorGeomPoint3d Vert, aldenorGeomVector3d Dir)
    {
        double enter = double.NegativeInfinity;
        double leave = double.PositiveInfinity;
        for (int axis = 0; axis < 3; axis++)
        {
            double start = Coordinate(Vert, axis);
            double low = Coordinate(m_boxMin, axis);
            double high = Coordinate(m_boxMax, axis);
            double step = axis == 0 ? Dir.x : axis == 1 ? Dir.y : Dir.z;
            // A line parallel to this axis's planes never crosses them, so it meets the box only
            // if it already lies between them; e.g. Dir (1,0,0) with Vert.y 5 against a box from y
            // 0 to 4 fails here.
            if (step == 0.0)
            {
                if (start < low || start > high)
                {
                    return false;
                }
                continue;
            }
            aldenorGeomVector3d normal = new aldenorGeomVector3d(axis == 0 ? 1.0 : 0.0, axis == 1 ? 1.0 : 0.0, axis == 2 ? 1.0 : 0.0);
            double atLow = ALDENORModelFunctions.ContourIntersection(Vert, Dir, m_boxMin, normal);
            double atHigh = ALDENORModelFunctions.ContourIntersection(Vert, Dir, m_boxMax, normal);
            // Min and max order the two hits whatever Dir's sign. For example, hits at 5 and 15 on
            // x and at 12 and 20 on y narrow the overlap to 12..15, which is a meet; y hits at 16
            // and 20 would give 16..15, and the test fails.
            enter = Math.Max(enter, Math.Min(atLow, atHigh));
            leave = Math.Min(leave, Math.Max(atLow, atHigh));
            if (enter > leave)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Faces may touch: a box that shares a face with its owner's box still counts as inside.
    /// </summary>
    public bool InsideThisElementBox()
    {
        if (m_owner == null)
        {
            return true;
        }
        return m_owner.m_boxMin.x <= m_boxMin.x && m_boxMax.x <= m_owner.m_boxMax.x &&
               m_owner.m_boxMin.y <= m_boxMin.y && m_boxMax.y <= m_owner.m_boxMax.y &&
               m_owner.m_boxMin.z <= m_boxMin.z && m_boxMax.z <= m_owner.m_boxMax.z;
    }

    /// <summary>
    /// Axis 0 gives x and 1 gives y; any other value gives z.
    /// </summary>
    private static double Coordinate(aldenorGeomPoint3d point, int axis)
    {
        return axis == 0 ? point.x : axis == 1 ? point.y : point.z;
    }
}

internal partial class ALDENORColumnGeometry : ALDENORElementGeometry
{
    public ALDENORColumnGeometry() : base(ElementType.COLUMN) { }
}

internal partial class ALDENORBeamGeometry : ALDENORElementGeometry
{
    public ALDENORBeamGeometry(bool curved = false) : base(curved ? ElementType.CURVEDBEAM : ElementType.BEAM) { }
}

internal partial class ALDENORBoltGeometry : ALDENORElementGeometry
{
    public ALDENORBoltGeometry() : base(ElementType.BOLT) { }
}

internal partial class ALDENORBoltPatternGeometry : ALDENORElementGeometry
{
    public ALDENORBoltPatternGeometry() : base(ElementType.BOLTPATTERN) { }
}

internal partial class ALDENORArrayGeometry : ALDENORElementGeometry
{
    public ALDENORArrayGeometry() : base(ElementType.ARRAY) { }
}
