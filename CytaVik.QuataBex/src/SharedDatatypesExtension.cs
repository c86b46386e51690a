/*
 * Extension methods that append fixed groups of default datatypes to a feature's internal datatype
 * list. Each call creates new instances and appends them without checking Ids, so calling a method
 * twice leaves two entries for each Id.
 */
using System.Collections.Generic;

namespace CytaVik.QuataBex;

public static class SharedDatatypesExtension
{
    // These datatypes are on every feature with RMeas option turned on
    public static void AddDatatypesRMeas(this List<BaseDatatype> internalDatatypes)
    {
        // Defaults: the integer is 0, the four feature references are empty strings, and all three
        // Show flags are off.
        List<BaseDatatype> internalDatatypesNew =
        [
            new DataInteger { Id = "RMEASTYPE",                      Value = 0 },
            new DataString { Id = "RELATIVEMEASUREFEATURE",          Value = "" },
            new DataString { Id = "RELATIVEMEASUREFEATUREX",         Value = "" },
            new DataString { Id = "RELATIVEMEASUREFEATUREY",         Value = "" },
            new DataString { Id = "RELATIVEMEASUREFEATUREZ",         Value = "" },
            new DataBool { Id = "ShowRMeas",                         Value = false },
            new DataBool { Id = "ShowRMeasSingle",                   Value = false },
            new DataBool { Id = "ShowRMeasMulti",                    Value = false }
        ];

        internalDatatypes.AddRange(internalDatatypesNew);
    }

    public static void AddDatatypesSymmetrical(this List<BaseDatatype> internalDatatypes)
    {
        List<BaseDatatype> internalDatatypesNew =
        [
            new DataBool { Id = "Symmetrical", Value = false }
        ];

        // One flag, off by default; it is appended after whatever the list already holds.
        internalDatatypes.AddRange(internalDatatypesNew);
    }

    public static void AddDatatypesCenterDef(this List<BaseDatatype> internalDatatypes)
    {
        List<BaseDatatype> internalDatatypesNew =
        [
            new BasicPointInfo
            {
                // The coordinate and vector properties hold strings, not coordinates. TheoCenter,
                // for instance, is also the Id of the DataPoint that VWDL declares.
                Id = "CenterDef",
                Name = "TempPoint007",
                TheoCoord = "TheoCenter",
                TheoVector = "TheoVector",
                MeasCoord = "MeasCenter",
                MeasVector = "MeasVector",
            },
        ];

        internalDatatypes.AddRange(internalDatatypesNew);
    }
}
