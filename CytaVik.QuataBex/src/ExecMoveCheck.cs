/*
 * Runs a guarded move toward a point with the machine's check distance swapped for a configured
 * distance plus probe radius. DoExecute builds a contact target in global coordinates, offsets it
 * by actual thickness for measure points, keeps the value SetCheckDistance returns and issues the
 * move; DoAfterExecute, which has to follow, reports a missed part through OnError when online and
 * then restores the kept distance. AddCommandToInternalList emits a check, a measure point and a
 * second check.
 */
using System;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
  public class ExecMoveCheck : IExecutionToolkitCommand, IAfterExecutableToolkitCommand
  {
    private BasicPointInfo m_Point = null;
    private string m_Distance = null;
    private double m_CheckDistance = 0;

    public IQuataBex Command { private get; set; }

    public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }

    public IInternalCommandListCreator InternalCommandCreator { private get; set; }

    public ExecMoveCheck(BasicPointInfo point, String Distance)
    {
      m_Point = point;
      m_Distance = Distance;
    }

    public bool DoExecute()
    {
      var data = this.Command as Toolkit.Command.CommandData.IDataDictionaryBase;
      var probe = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");

      probe.TheoCentroid = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_Point.TheoCoord);
      probe.TheoVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m_Point.TheoVector);

      var measurePoint = m_Point as MeasurePointInfo;
      if (measurePoint != null)
      {
        // Thickness pushes the target along the theoretical vector; e.g. thickness 2 with vector
        // (0,0,1) raises the centroid by 2.
        double thickness = data.GetActualThickness(measurePoint.ActualThickness.Id);
        probe.TheoCentroid += probe.TheoVector * thickness;
      }
      double Distance = data.Get<double>(m_Distance);
      // E.g. a stored distance of 5 and probe radius 1 give a check distance of 6.
      Distance += Command.ProbeRadius;
      // The casts require ExecutionManager to implement ISearchMove, or they throw; the returned
      // value is kept for DoAfterExecute to restore.
      m_CheckDistance = ((CytaVik.Toolkit.Execution.ISearchMove)ExecutionManager).SetCheckDistance(Distance);
      ((CytaVik.Toolkit.Execution.ISearchMove)ExecutionManager).DCCMoveCheck(probe);
      return true;
    }

    public void DoAfterExecute(Object i_ExecutionData)
    {
      var tm = ExecutionManager as IToolkitManager;
      // The error handler fires only when online, the move missed the part and a handler is set.
      if ((bool)tm.PartProgramManager.CurrentSettings.Get("Online") &&
        ((CytaVik.Toolkit.Execution.ISearchMove)ExecutionManager).DCCMoveCheckResultMissedPart() && OnError.ErrorFunction != null)
      {
        OnError.ErrorFunction();
      }
      ((CytaVik.Toolkit.Execution.ISearchMove)ExecutionManager).SetCheckDistance(m_CheckDistance);
    }

    public void AddCommandToInternalList(bool CreatePCDCommand)
    {
      if (CreatePCDCommand)
      {
        var data = Command as Toolkit.Command.CommandData.IDataDictionaryBase;

        double distance = data.Get<double>(m_Distance);
        // Read before emitting so the closing check sets the program back to the command's own
        // check distance after the measure point.
        double cdistance = Command.CheckDistance;
        distance += Command.ProbeRadius;

        InternalCommandCreator.AddCheck(false, distance);
        string id = (string)((Toolkit.Command.CommandData.IDataDictionary)data).Get(m_Point.Id);
        Point3 VirtualPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.TheoCoord);
        Point3 VirtualVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Point.TheoVector);
        Point3 localMeasPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, m_Point.MeasCoord);
        Point3 localMeasVector = LocalizeCoordinates.GetLocalTheoVector(Command, m_Point.MeasVector);
        Point3 reportVector;
        double thickness = 0;
        if (this.m_Point is MeasurePointInfo)
        {
          reportVector = LocalizeCoordinates.GetLocalTheoVector(Command, (this.m_Point as MeasurePointInfo).ReportVector);
          thickness = data.GetActualThickness((this.m_Point as MeasurePointInfo).ActualThickness.Id);
        }
        else
        {
          // Without a report vector the theoretical vector is reused, and thickness stays 0.
          reportVector = new Point3(VirtualVector);
        }
        InternalCommandCreator.AddMeasurePoint(m_Point.IsVisibleInDialog, id, VirtualPoint, VirtualVector, reportVector, VirtualPoint, VirtualVector, thickness);
        InternalCommandCreator.AddCheck(false, cdistance);
      }
    }

    public XmlAddToList ToSerializable()
    {
      return new XmlExecMoveCheck(this.m_Point.Id, this.m_Distance);
    }
  }

}
