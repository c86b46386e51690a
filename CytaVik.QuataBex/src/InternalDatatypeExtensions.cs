using System;
using System.Collections.Generic;
using System.Linq;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    public static class InternalDatatypeExtensions
    {

        /// <summary>
        /// Returns MeasurePointInfo items that pass the predicate; the predicate only sees items of
        /// that type.
        /// </summary>
        public static List<MeasurePointInfo> GetMeasurePointInfoList(this List<BaseDatatype> internalDatatypes,
                                                                  Predicate<MeasurePointInfo> predicate)
        {
            // The type test comes first, so predicate never gets null from the cast.
            return internalDatatypes.Where(p => p is MeasurePointInfo && predicate(p as MeasurePointInfo)).
                                         ToList().
                                         ConvertAll(p => (MeasurePointInfo)p);
        }

        /// <summary>
        /// Same result as GetEdgePoints.
        /// </summary>
        public static List<EdgePoint> GetEdgePointList(this List<BaseDatatype> internalDatatypes)
        {
            return internalDatatypes.Where(p => p is EdgePoint).
                                        ToList().
                                        ConvertAll(p => (EdgePoint)p);

        }


        /// <summary>
        /// Returns IIdChangeable items that pass the predicate; other types are skipped before the
        /// predicate runs.
        /// </summary>
        public static List<IIdChangeable> GetIIdChangeableList(this List<BaseDatatype> internalDatatypes,
                                                           Predicate<IIdChangeable> predicate)
        {
            return internalDatatypes.Where(p => p is IIdChangeable && predicate(p as IIdChangeable)).
                                         ToList().
                                         ConvertAll(p => (IIdChangeable)p);
        }

        public static List<EdgePoint> GetEdgePoints(this List<BaseDatatype> internalDatatypes)
        {
            return internalDatatypes.Where(p => p is EdgePoint).
                                        ToList().
                                        ConvertAll(p => (EdgePoint)p);

        }


        public static void AddInternalDatatypes(this IQuataBex cmd)
        {
            // Each internal datatype adds itself to the command; the order follows the
            // InternalDatatypes list.
            cmd.InternalDatatypes.ForEach(i => i.Add(cmd));

        }

        //The following harvest Info from data Id's
        /// <summary>
        /// This function returns the Basic Point from the Id
        /// </summary>
        public static EdgePoint GetEdgePointInfoFromId(this IQuataBex cmd, String Id)
        {
            // Throws instead of returning null when the ID is missing or has another type, so
            // callers need no null check.
            var p = cmd.GetBaseDatatypeFromID(Id);
            if (p == null || !(p is EdgePoint))
                throw new Exception("No Edge point with Id:" + Id);

            return p as EdgePoint;
        }

        /// <summary>
        /// This function returns the Basic Point from the Id
        /// </summary>
        public static BasicPointInfo GetBasicPointInfoFromId(this IQuataBex cmd, String Id)
        {
            var p = cmd.GetBaseDatatypeFromID(Id);
            // A derived type such as MeasurePointInfo also passes here when it derives from
            // BasicPointInfo.
            if (p == null || !(p is BasicPointInfo))
                throw new Exception("No measured point with Id:" + Id);

            return p as BasicPointInfo;
        } 


        /// <summary>
        /// This function returns the Measured Point from the Id
        /// </summary>
        public static MeasurePointInfo GetMeasurePointInfoFromId(this IQuataBex cmd, String Id)
        {
            var p = cmd.GetBaseDatatypeFromID(Id);
            if (p == null || !(p is MeasurePointInfo))
                throw new Exception("No measured point with Id:" + Id);

            return p as MeasurePointInfo;
        }

        /// <summary>
        /// This function returns the Perimeter Point from the Id
        /// </summary>
        public static PerimeterPointInfo GetPerimeterPointInfoFromId(this IQuataBex cmd, String Id)
        {
            var p = cmd.GetBaseDatatypeFromID(Id);
            if (p == null || !(p is PerimeterPointInfo))
                throw new Exception("No measured point with Id:" + Id);

            return p as PerimeterPointInfo;
        }

        /// <summary>
        /// This function returns the Flush amd Gap Point from the Id
        /// </summary>
        public static FlushAndGapInfo GetFlushAndGapInfoFromId(this IQuataBex cmd, String Id)
        {
            var p = cmd.GetBaseDatatypeFromID(Id);
            if (p == null || !(p is FlushAndGapInfo))
                throw new Exception("No measured point with Id:" + Id);

            return p as FlushAndGapInfo;
        }

        /// <summary>
        /// This function returns the Distance Info from the Id
        /// </summary>
        public static DistanceInfo GetDistanceInfoFromId(this IQuataBex cmd, String Id)
        {
            var p = cmd.GetBaseDatatypeFromID(Id);
            if (p == null || !(p is DistanceInfo))
                throw new Exception("No distance with Id:" + Id);

            return p as DistanceInfo;
        }

        /// <summary>
        /// This function returns the Click Info from the Id
        /// </summary>
        public static CADObjectInfo GetCADPointInfoFromId(this IQuataBex cmd, String Id)
        {
            var p = cmd.GetBaseDatatypeFromID(Id);
            if (p == null || !(p is CADObjectInfo))
                throw new Exception("No click info with Id:" + Id);

            return p as CADObjectInfo;
        }

        /// <summary>
        /// This function returns a minimum distance point on the CAD
        /// </summary>
        public static BasicPoint SliceCADInfo(this IQuataBex cmd)
        {
            // Returns null when the ID is missing or the item is not a BasicPoint; callers must
            // check.
            return cmd.GetBaseDatatypeFromID("SliceCAD_ID") as BasicPoint;
        }


        /// <summary>
        /// This function returns a minimum distance point on the CAD
        /// </summary>
        public static BasicPoint SliceCADGaugeSideInfo(this IQuataBex cmd)
        {
            // Returns null when the ID is missing or the item is not a BasicPoint; callers must
            // check.
            return cmd.GetBaseDatatypeFromID("SliceCADGaugeSide_ID") as BasicPoint;
        }
    }
}
