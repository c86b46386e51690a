/*
 * Computes an approach position off a point along its vector and either moves the machine there or
 * emits a move command. CalculateMovePoint looks up point, vector, thickness and optional distance
 * by their data names; the offset is the larger of the maximum prehit/retract radius and probe
 * radius plus distance, with thickness added on top.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
  public class ExecMovePointInDistance : IExecutionToolkitCommand, ICommandMoveProbe
  {
    private String m_Point = null;
    private String m_Vector = null;
    private String m_Thickness = null;
    private String m_Distance = null;

    public IQuataBex Command { private get; set; }

    public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }

    public IInternalCommandListCreator InternalCommandCreator { private get; set; }

    public ExecMovePointInDistance(String Point, String Vector, String Thickness, String Distance = null)
    {
      m_Point = Point;
      m_Vector = Vector;
      m_Thickness = Thickness;
      m_Distance = Distance;
    }

    public bool DoExecute()
    {
      Point3 MovePoint = CalculateMovePoint();
      // Managers that cannot move the machine skip the move, yet true is still returned.
      if (ExecutionManager is IMoveMachine)
      {
        ((IMoveMachine)ExecutionManager).MoveMachine(MovePoint, ExecutionManager.MoveSpeed);
      }
      return true;
    }

    private Point3 CalculateMovePoint()
    {
      var data = this.Command as Toolkit.Command.CommandData.IDataDictionaryBase;

      var point = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point);
      var vector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Vector);
      double thickness = data.Get<double>(m_Thickness);

      // A null distance name counts as 0 instead of being looked up.
      double distance = (m_Distance == null)?0:data.Get<double>(m_Distance);

      // E.g. max prehit/retract 3, radius 1, distance 1, thickness 2: max(3, 2) + 2 = 5 units
      // along the vector.
      return point + vector * (Math.Max(Command.ProbeRadiusMaxPrehitRetract, Command.ProbeRadius + distance) + thickness);
    }

    public void AddCommandToInternalList(bool CreatePCDCommand)
    {
      if (CreatePCDCommand)
      {
        Point3 MovePoint = CalculateMovePoint();
        // The global point is localized through the theoretical alignment before being emitted.
        MovePoint = Command.TheoAlign.GetLocalizedPoint(MovePoint);
        InternalCommandCreator.AddMove(false, MovePoint);
      }
    }

    public XmlAddToList ToSerializable()
    {
      return new XmlExecMovePointInDistance(m_Point, m_Vector, m_Thickness, m_Distance);
    }

    public Point3 ProbePosition()
    {
      // Recomputed on each call, so it follows the current data values.
      return CalculateMovePoint();
    }
  }
}
