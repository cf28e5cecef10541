/*
 * Selects, from a shared static list of element geometries, the column, bolt, beam, curved beam
 * and bolt pattern elements that a given line intersects. It also trims a second list so that it
 * keeps only the elements found in such a set. GetInitialSet reads the static list directly, so an
 * empty list yields an empty set. Two small helpers compute where a line meets a plane and compare
 * doubles within a fixed tolerance.
 */
using System;
using System.Collections.Generic;

internal partial class ALDENORModelGeometry
{
    #region Static list of geometries
    /// <summary>
    /// Shared by all instances; GetInitialSet scans it in order, so its result keeps this order.
    /// </summary>
    internal static List<ALDENORElementGeometry> m_staticElements = new List<ALDENORElementGeometry>();
    #endregion

    #region Constructor and destructor

    public ALDENORModelGeometry()
    {
        bFilling = false;
    }

    /// <summary>
    /// Elements of any other type are skipped without calling IntersectsLine.
    /// </summary>
    internal static List<ALDENORElementGeometry> GetInitialSet(aldenorGeomPoint3d Vert, aldenorGeomVector3d Dir)
    {
        List<ALDENORElementGeometry> initialSet = new List<ALDENORElementGeometry>();

        foreach (ALDENORElementGeometry geom in ALDENORModelGeometry.m_staticElements)
        {
            if (geom.GetElementType() == ALDENORElementGeometry.ElementType.COLUMN ||
                geom.GetElementType() == ALDENORElementGeometry.ElementType.BOLT ||
                geom.GetElementType() == ALDENORElementGeometry.ElementType.BEAM ||
                geom.GetElementType() == ALDENORElementGeometry.ElementType.CURVEDBEAM ||
                geom.GetElementType() == ALDENORElementGeometry.ElementType.BOLTPATTERN)
            {
                if (geom.IntersectsLine(Vert, Dir))
                {
                    initialSet.Add(geom);
                }
            }
        }
        return initialSet;
    }

    /// <summary>
    /// Works in place on pruneSet and leaves initialSet untouched. Each entry is compared with ==
    /// against every entry of initialSet. Example: pruneSet [A,B,C] with initialSet [B] drops A,
    /// keeps B, drops C, leaving [B].
    /// </summary>
    internal static void PruneSetList(List<ALDENORElementGeometry> initialSet, List<ALDENORElementGeometry> pruneSet)
    {
        int pruneSetItr = 0;

        while (pruneSetItr < pruneSet.Count)
        {
            bool found = false;
            foreach (ALDENORElementGeometry geom in initialSet)
            {
                if (pruneSet[pruneSetItr] == geom)
                {
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                pruneSet.RemoveAt(pruneSetItr);
                // The index is not advanced, because RemoveAt shifts the next entry into the
                // current slot.
                continue;
            }
            ++pruneSetItr;
        }
    }
    #endregion
}

#region Done after triangulation

internal partial class ALDENORArrayGeometry
{
    public bool InsideBeamBox()
    {
        return InsideThisElementBox();
    }

    /// <summary>
    /// Sets both contour outputs to zero and ignores point, direction and val.
    /// </summary>
    public void FillGeometry(aldenorGeomPoint3d point,
                             aldenorGeomVector3d direction,
                             double val,
                             ref double lowerContourVal,
                             ref double higherContourVal)
    {
        lowerContourVal = 0.0;
        higherContourVal = 0.0;
    }
}

internal partial class ALDENORElementGeometry
{
    public ALDENORElementGeometry.ElementType GetElementType()
    {
        return m_elementType;
    }
}

internal static class ALDENORModelFunctions
{
    /// <summary>
    /// Returns t such that ContourPoint + t·Direction lies on the plane through PointOnPlane with
    /// normal Normal, computed as t = -((C−P)·N)/(D·N). Example: C=(0,0,0), D=(0,0,1), P=(0,0,5),
    /// N=(0,0,1) gives 5/1 = 5. A Direction parallel to the plane makes the divisor zero, which
    /// yields infinity or NaN.
    /// </summary>
    internal static double ContourIntersection(aldenorGeomPoint3d ContourPoint,
                                               aldenorGeomVector3d Direction,
                                               aldenorGeomPoint3d PointOnPlane,
                                               aldenorGeomVector3d Normal)
    {
        return -((ContourPoint.x - PointOnPlane.x) * Normal.x +
                        (ContourPoint.y - PointOnPlane.y) * Normal.y +
                        (ContourPoint.z - PointOnPlane.z) * Normal.z) /
                (Direction.y * Normal.y +
                        Direction.x * Normal.x +
                        Direction.z * Normal.z);
    }

    /// <summary>
    /// Uses an absolute tolerance: values count as equal when their difference times 100000 is
    /// below 1, that is, under 1e-5 at any magnitude. Example: 1.000004 vs 1.0 gives 0.4, so equal;
    /// 1.00002 vs 1.0 gives 2, so not equal.
    /// </summary>
    internal static bool DoubleEquality(double Value1, double Value2)
    {
        float Coeff = 100000.0f;
        return (Math.Abs(Value1 - Value2) * Coeff < 1.0);
    }
}
#endregion
