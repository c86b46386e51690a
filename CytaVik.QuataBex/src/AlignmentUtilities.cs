/*
 * Converts points between machine, part and CAD coordinate frames with two transforms, and finds
 * or stores the alignment a toolkit command should use. DefaultAlignment holds a machine-to-part
 * and a CAD-to-part transform. Each conversion applies one of them forward or backward, or chains
 * both through the part frame. The extension methods ask the command's part program manager for an
 * alignment and copy its two transforms into the command's data under "CADToPart" and
 * "MachineToPart". GetSavedAlignment later rebuilds a DefaultAlignment from those two keys.
 */
using System.Linq;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.QuataBex
{
  /// <summary>
  /// Alignment made of two replaceable transforms; it always reports itself valid and returns a
  /// newly built ConstrainedAxes on each read.
  /// </summary>
  public class
    DefaultAlignment : IAlignment
  {
    ITransform _CADToPart;

    /// <summary>
    /// Both transforms start as newly constructed Transform objects, so the conversion methods have
    /// an object to call until a setter replaces one.
    /// </summary>
    public DefaultAlignment()
    {
      _CADToPart = new Transform();
      _MachineToPart = new Transform();
    }

    public bool IsValid
    {
      get { return true; }
    }

    public ConstrainedAxes AxesConstraints { get { return new ConstrainedAxes(); } }

    public ITransform CADToPart
    {
      get
      {
        return _CADToPart;
      }
      set
      {
        _CADToPart = value;
      }
    }

    ITransform _MachineToPart;

    public ITransform MachineToPart
    {
      get
      {
        return _MachineToPart;
      }
      set
      {
        _MachineToPart = value;
      }
    }

    public void TransformMachineToPart(Transform.TransformOptions i_RotAndTrans, Point3 i_In, 
      out Point3 io_Out, Transform.WorkPlanes workplane)
    {
      MachineToPart.TransformPointForward(i_RotAndTrans, i_In, out io_Out, workplane);
    }
    /// <summary>
    /// Goes from machine to part with MachineToPart forward, then from part to CAD with CADToPart
    /// backward, so the part frame links the two transforms.
    /// </summary>
    public void TransformMachineToCAD(Transform.TransformOptions i_RotAndTrans, Point3 i_In,
      out Point3 io_Out, Transform.WorkPlanes workplane)
    {
      MachineToPart.TransformPointForward(i_RotAndTrans, i_In, out io_Out, workplane);
      CADToPart.TransformPointBack(i_RotAndTrans, io_Out, out io_Out, workplane);
    }
    public void TransformCADToPart(Transform.TransformOptions i_RotAndTrans, Point3 i_In,
      out Point3 io_Out, Transform.WorkPlanes workplane)
    {
      CADToPart.TransformPointForward(i_RotAndTrans, i_In, out io_Out, workplane);
    }
    public void TransformPartToMachine(Transform.TransformOptions i_RotAndTrans, Point3 i_In, 
      out Point3 io_Out, Transform.WorkPlanes workplane)
    {
      MachineToPart.TransformPointBack(i_RotAndTrans, i_In, out io_Out, workplane);
    }
    public void TransformPartToCAD(Transform.TransformOptions i_RotAndTrans, Point3 i_In,
      out Point3 io_Out, Transform.WorkPlanes workplane)
    {
      CADToPart.TransformPointBack(i_RotAndTrans, i_In, out io_Out, workplane);
    }
    /// <summary>
    /// Reverse of TransformMachineToCAD: CAD to part forward, then part to machine backward.
    /// </summary>
    public void TransformCADToMachine(Transform.TransformOptions i_RotAndTrans, Point3 i_In,
      out Point3 io_Out, Transform.WorkPlanes workplane)
    {
      CADToPart.TransformPointForward(i_RotAndTrans, i_In, out io_Out, workplane);
      MachineToPart.TransformPointBack(i_RotAndTrans, io_Out, out io_Out, workplane);
    }
  }

  public static class AlignmentUtilities
  {
    /// <summary>
    /// Outside program execution the command's own alignment is asked for first. While executing,
    /// or when that gives null, GetAlignment(null) supplies the execution alignment. Without a
    /// command or part program manager a DefaultAlignment is returned, and the result can still be
    /// null when the manager has neither alignment.
    /// </summary>
    public static IAlignment CurrentAlignment(this IToolkitCommand command)
    {
      IAlignment alignment = null;

      if (command.CommandManager != null && command.CommandManager.PartProgramManager != null)
      {
        IPartProgramManager partProgramManager = command.CommandManager.PartProgramManager;

        // Get the Alignment from the command that is running
        if (partProgramManager.ExecutionManager == null || !partProgramManager.ExecutionManager.IsExecuting())
          alignment = partProgramManager.GetAlignment(command);

        // Get the Alignment from the part program execution
        if (alignment == null)
          alignment = partProgramManager.GetAlignment(null);
      }
      else
        alignment = new DefaultAlignment();

      return alignment;
    }


    /// <summary>
    /// Stores the chosen alignment's two transforms in the command's data only when no program is
    /// executing; nothing is stored when no alignment is found.
    /// </summary>
    public static void InitAlignment(this IToolkitCommand command)
    {
      if (command.CommandManager != null && command.CommandManager.PartProgramManager != null)
      {
        IPartProgramManager partProgramManager = command.CommandManager.PartProgramManager;

        // Get the Alignment from the command that is running
        if (partProgramManager.ExecutionManager == null || !partProgramManager.ExecutionManager.IsExecuting())
        {
          IAlignment alignment = partProgramManager.GetAlignment(command);

          // Get the Alignment from the part program execution
          if (alignment == null)
            alignment = partProgramManager.GetAlignment(null);

          if (alignment != null)
          {
            command.Set("CADToPart", alignment.CADToPart);
            command.Set("MachineToPart", alignment.MachineToPart);
          }
        }
      }
    }

    /// <summary>
    /// Counterpart of InitAlignment for execution time: only while a program is executing are the
    /// execution alignment's transforms stored under the same two keys.
    /// </summary>
    public static void SaveAlignment(this IToolkitCommand command)
    {
      if (command.CommandManager != null && command.CommandManager.PartProgramManager != null)
      {
        IPartProgramManager partProgramManager = command.CommandManager.PartProgramManager;
        if (partProgramManager.ExecutionManager != null && partProgramManager.ExecutionManager.IsExecuting())
        {
          IAlignment alignment = partProgramManager.GetAlignment(null);
          command.Set("CADToPart", alignment.CADToPart);
          command.Set("MachineToPart", alignment.MachineToPart);
        }
      }
    }

    /// <summary>
    /// A stored value that is not an ITransform leaves that transform null, so InitAlignment or
    /// SaveAlignment should have stored both keys first.
    /// </summary>
    public static IAlignment GetSavedAlignment(this IToolkitCommand command)
    {
      DefaultAlignment alignment = new DefaultAlignment();
      alignment.CADToPart = command.Get("CADToPart") as ITransform;
      alignment.MachineToPart = command.Get("MachineToPart") as ITransform;
      return alignment;
    }
  }
}
