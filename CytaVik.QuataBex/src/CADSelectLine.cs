/*
 * Defines a line from two existing points. Their theoretical coordinates and vectors are stored as
 * the line's two hits. Position, direction and surface vector are then derived from those hits and
 * written to both the theoretical and the measured keys.
 */
using System;

using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
  class CADSelectLine : CADSelectionCommand
  {
    private LineInfo Line;
    private BasicPointInfo Point1;
    private BasicPointInfo Point2;
    public CADSelectLine(LineInfo Line, BasicPointInfo Point1, BasicPointInfo Point2)
    {
      this.Line = Line;
      this.Point1 = Point1;
      this.Point2 = Point2;
    }
    public override bool DoExecute()
    {
      IDataDictionary Command = (IDataDictionary)this.Command;
      SerializableList<BasicHit> finalHits = new SerializableList<BasicHit>();
      finalHits.Add(new BasicHit()
      {
        Coord = this.CADSelectionManager.GetDictionaryValue<Point3>(Point1.TheoCoord, true),
        Vector = this.CADSelectionManager.GetDictionaryValue<Point3>(Point1.TheoVector, true)
      });
      finalHits.Add(new BasicHit()
      {
        Coord = this.CADSelectionManager.GetDictionaryValue<Point3>(Point2.TheoCoord, true),
        Vector = this.CADSelectionManager.GetDictionaryValue<Point3>(Point2.TheoVector, true)
      });
      // The geometry is read back from hole.Hits after UpdateHits, so it reflects what was stored
      // for the line rather than the local list.
      BaseHoleHits hole = new BaseHoleHits(this.Command, this.Line.Id);
      hole.UpdateHits(finalHits);
      Point3 Point = new Point3(hole.Hits[0].Coord);
      // The direction runs from the first hit to the second and is normalized to unit length.
      Point3 Vector = new Point3(hole.Hits[1].Coord - hole.Hits[0].Coord);
      Vector.Normalize();
      // The surface vector is the first hit's vector crossed with the line direction, which makes
      // it perpendicular to both.
      Point3 surfaceVector = Point3.CrossProduct(hole.Hits[0].Vector, Vector);
      surfaceVector.Normalize();

      // The same three values are written to the theoretical keys and the measured keys.
      Command.Set(this.Line.TheoCoord, Point);
      Command.Set(this.Line.TheoVector, Vector);
      Command.Set(this.Line.TheoSurfaceVector, surfaceVector);

      Command.Set(this.Line.MeasCoord, Point);
      Command.Set(this.Line.MeasVector, Vector);
      Command.Set(this.Line.MeasSurfaceVector, surfaceVector);

      return true;
    }
    public override XmlAddToList ToSerializable()
    {
      return new XmlCADSelectLine(Line.Id, Point1.Id, Point2.Id);

    }
  }
}
