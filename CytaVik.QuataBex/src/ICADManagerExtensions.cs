/*
 * Lets callers pass a tessellation factor to CADSliceAll even though ICADManager declares only the
 * eight-parameter form. The call is made by reflection on the runtime type. If that type has no
 * matching nine-argument method, it falls back to the interface method without the factor.
 */
using System;
using System.Collections.Generic;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public static class ICADManagerExtensions
    {
        public static bool CADSliceAll(this ICADManager cadManager, Point3 i_PlaneAnchor, Point3 i_PlaneVector, ref List<Point3> i_Points, ref List<Point3> i_Vectors, ref List<ICADObject> i_CADObjects, bool projectPoints, bool sortPolylines, double cutoffDistance, double tessellationFactor)
        {
            try
            {
                object[] args = new object[] {
                i_PlaneAnchor,
                i_PlaneVector,
                i_Points,
                i_Vectors,
                i_CADObjects,
                projectPoints,
                sortPolylines,
                cutoffDistance,
                tessellationFactor};
                // Marks arguments 2 to 4 (points, vectors, objects) as by-reference, so the values
                // the callee writes come back in args.
                System.Reflection.ParameterModifier pms = new System.Reflection.ParameterModifier(9);
                pms[0] = false; pms[1] = false; pms[2] = true; pms[3] = true; pms[4] = true;
                pms[5] = false; pms[6] = false; pms[7] = false; pms[8] = false;


                System.Reflection.ParameterModifier[] argsModifier = new System.Reflection.ParameterModifier[] { pms };

                var retVal = cadManager.GetType().InvokeMember("CADSliceAll",
                    System.Reflection.BindingFlags.OptionalParamBinding | System.Reflection.BindingFlags.InvokeMethod,
                        null, cadManager, args, argsModifier, null, null);

                // A return that is not a bool falls through to false and leaves the ref lists
                // unchanged.
                if (retVal is bool)
                {
                    i_Points = (List<Point3>)args[2];
                    i_Vectors = (List<Point3>)args[3];
                    i_CADObjects = (List<ICADObject>)args[4];


                    return (bool)retVal;
                }
            }
            catch (MissingMethodException)
            {
                // This eight-argument call binds to the interface instance method, not to this
                // extension, so it does not recurse.
                return cadManager.CADSliceAll(i_PlaneAnchor, i_PlaneVector, ref i_Points,
                    ref i_Vectors, ref i_CADObjects, projectPoints,
                    sortPolylines, cutoffDistance);
            }
            return false;
        }
    }

}
