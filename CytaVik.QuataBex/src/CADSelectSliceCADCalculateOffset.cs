/*
 * Resolves a slice selection point, reading its coordinate, vector and validity flag, plus an
 * offset, from the shared CADSelectionManager dictionary by key. A point already marked valid
 * becomes the selection point, unless SNAPTOCUTPLANE is set. Otherwise the slice is calculated,
 * its cut plane is shifted along the cut plane vector by the offset, and on success the shifted
 * point and vector are written back. Except on the snap early return, the validity flag is then
 * overwritten with the outcome.
 */
using System.Xml.Serialization;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex {
  class CADSelectSliceCADCalculateOffset : CADSelectionCommand, IInteractiveCAD {
    /// <summary>
    /// Holds a dictionary key, not a number; the offset as a double is looked up under this key in
    /// DoExecute.
    /// </summary>
    private string Offset {
      get;
      set;
    }
    private BasicPoint Point {
      get;
      set;
    }

    public CADSelectSliceCADCalculateOffset(BasicPoint Point, string Offset, string errorMessage) : base(errorMessage) {
      this.Point  = Point;
      this.Offset = Offset;
    }

    public override bool DoExecute() {
      Point3 workCoord   = CADSelectionManager.GetDictionaryValue<Point3>(Point.Coord, true);
      Point3 workVector  = CADSelectionManager.GetDictionaryValue<Point3>(Point.Vector, true);
      bool   pointValid  = CADSelectionManager.GetDictionaryValue<bool>(Point.Valid, true);
      bool   returnValue = true;
      double offset      = CADSelectionManager.GetDictionaryValue<double>(this.Offset, true);

      if (pointValid) {
        // Returns true without setting the selection point or touching the stored validity flag.
        if (Command.Get<bool>("SNAPTOCUTPLANE", false)) return returnValue;
        int index     = CADSelectionManager.GetDictionaryValueDefault<int>("SliceCADInWorkplane", 0, true);
        if (!CADSelectionManager.SetSelectionPoint(workCoord, workVector, index)) {
          returnValue = false;
        }
      } else {
        int index = CADSelectionManager.GetDictionaryValueDefault<int>("SliceCADInWorkplane", 0, true);
        // When this slice calculation succeeds, its return code is overwritten below, so the plane
        // calculation then decides success or failure.
        ReturnCode returnCode = CADSelectionManager.CalculateSliceCAD(ref workCoord, ref workVector, index);
        if (returnCode.Successful) {
          // With selection point (1,2,0), cut plane vector (0,0,1) and offset 5, planeCoord is
          // (1,2,5).
          Point3 planeCoord = CADSelectionManager.SelectionPoint +
            offset * CADSelectionManager.SliceCAD.CutPlaneVector;
          returnCode        = CADSelectionManager.SliceCAD.CalculateSliceCADPlane(planeCoord, 
            CADSelectionManager.SliceCAD.CutPlaneVector);
          workCoord         = planeCoord;
        }

        if (returnCode.Successful) {
          returnValue = true;
          // The offset plane point and the vector filled in by the slice calculation are stored
          // back only on success, so the valid branch places the point on the offset plane.
          CADSelectionManager.SetDictionaryValue(Point.Coord, workCoord);
          CADSelectionManager.SetDictionaryValue(Point.Vector, workVector);
        } else {
          returnValue  = false; 
          // The slice or plane failure information is appended in parentheses to the base error
          // message.
          ErrorMessage += "(";
          ErrorMessage += returnCode.Information;
          ErrorMessage += ")";
        }
      }
      // Both branches store the result here, so a failed valid point is marked invalid for the
      // next call.
      CADSelectionManager.SetDictionaryValue(Point.Valid, returnValue);
      return returnValue;
    }
    public override XmlAddToList ToSerializable() {
      return null;
    }
  }
}
