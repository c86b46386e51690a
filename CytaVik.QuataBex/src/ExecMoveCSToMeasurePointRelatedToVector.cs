/*
 * Moves a coordinate system's origin to a measured point along the major axis of the point's
 * theoretical vector. CommonPart localizes vector and coordinates, reduces theoretical and
 * measured coordinates against that vector, records them as translation values under Name in the
 * theoretical and target alignments, and registers a pair of offset transforms for realignment.
 * Command must be set before DoExecute or AddCommandToInternalList, and both run CommonPart.
 */
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
  internal class ExecMoveCSToMeasurePointRelatedToVector : IExecutionToolkitCommand
  {
    public IQuataBex Command { private get; set; }

    public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }

    public IInternalCommandListCreator InternalCommandCreator { private get; set; }

    private string Name { get; set; }
    private BasicPointInfo Point { get; set; }
    
    public ExecMoveCSToMeasurePointRelatedToVector(string name, BasicPointInfo point)
    {
      this.Name = name;
      this.Point = point;
    }

    public bool DoExecute()
    {
      CommonPart();
      return true;
    }
    
    public void AddCommandToInternalList(bool CreatePCDCommand)
    {
      Point3 pointRelative = CommonPart();

      // Emits a start, translate and end alignment block, with the axis taken from the same
      // localized vector CommonPart used and names looked up in the command's data.
      if (CreatePCDCommand)
      {
        var data = Command as Toolkit.Command.CommandData.IDataDictionaryBase;
        VectorMath.eAxis axis = VectorMath.GetMajorAxis(pointRelative);

        InternalCommandCreator.AddStartAlign(false, data.Get<string>(Name));
        InternalCommandCreator.AddTransAlign(false, axis, data.Get<string>(Point.Id));
        InternalCommandCreator.AddEndAlign(false);
      }
    }

    private Point3 CommonPart()
    {
      Point3 pointRelative = LocalizeCoordinates.GetLocalTheoVector(Command, Point.TheoVector);
      Point3 measure = LocalizeCoordinates.GetLocalTargetCoord(Command, Point.MeasCoord);
      // Both coordinates are reduced with the same localized vector, so theoretical and target
      // agree on the axis used.
      Point3 theorical = VectorMath.GetCoordinateBasedOnMajorAxis(LocalizeCoordinates.GetLocalTheoCoord(Command, Point.TheoCoord), pointRelative);
      Point3 target = VectorMath.GetCoordinateBasedOnMajorAxis(measure, pointRelative);


      Command.TheoAlign.AddTransValue(this.Name, theorical);
      Command.TargetAlign.AddTransValue(this.Name, target);


      // Now add an alignment for realignment
      CytaVik.Toolkit.MathTools.Transform TheoTransform = new CytaVik.Toolkit.MathTools.Transform();
      // Each offset is the negated coordinate; e.g. a theoretical coordinate of (0,0,25) gives an
      // offset of (0,0,-25).
      TheoTransform.SetOffset(-theorical);
      CytaVik.Toolkit.MathTools.Transform TargetTransform = new CytaVik.Toolkit.MathTools.Transform();
      TargetTransform.SetOffset(-target);
      Command.InternalAligns.AddAlignment(this.Name, TargetTransform, TheoTransform);
      return pointRelative;
    }

    public XmlAddToList ToSerializable()
    {
      // Only Name and the point's Id are serialized.
      return new XmlExecMoveCSToMeasurePointRelatedToVector(Name, Point.Id);
    }
  }
}
