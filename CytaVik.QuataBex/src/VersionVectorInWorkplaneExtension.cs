/*
 * Chooses between the original and the current workplane vector calculation based on a version
 * number stored with the feature data. It also resets that number when data is deserialized.
 */
using System.Linq;
using System.Windows;
using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex; // extension

public static class VersionVectorInWorkplaneExtension
{
    // if feature data is saved with VersionVectorInWorkplane == 0, the original workplane calculation is used
    public static Point3 VectorInWorkplane(this IDataDictionaryBase iDataDictionary, VectorMath.Axis2D vd, Point3 vector)
    {
        var version = iDataDictionary.Get("VersionVectorInWorkplane", 0);

        // calculate original version when loading old data model
        if (version == 0)
        {
            return VectorMath.VectorInWorkplaneOriginal (vd, vector);
        }
        else
        {
            return VectorMath.VectorInWorkplane(vd, vector);
        }
    }

    public static void DeserializingVectorInWorkplane(this IDataDictionaryBase iDataDictionary)
    {
        const string VersionVectorInWorkplaneName = "VersionVectorInWorkplane";

        // Only an existing entry is reset to 0, which sends later VectorInWorkplane calls down the
        // original calculation. The casts throw InvalidCastException if the dictionary does not
        // implement IDataDictionary.
        if (((IDataDictionary)iDataDictionary).Contains(VersionVectorInWorkplaneName))
        {
            ((IDataDictionary)iDataDictionary).Set(VersionVectorInWorkplaneName, 0);
        } 
    }
}
