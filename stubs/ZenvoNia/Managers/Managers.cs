// Stand-in for the ZenvoNia host SDK: manager interfaces, permission and expression services.
using System;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.Managers
{
    /// <summary>
    /// Anything that belongs to a part program.
    /// </summary>
    public interface IToolkitManager
    {
        IPartProgramManager PartProgramManager { get; }
    }

    /// <summary>
    /// Host options of the part program.
    /// </summary>
    public interface IPCDMISPartProgramManager
    {
        /// <summary>When true, errors of expression evaluation are not shown to the user.</summary>
        bool DontShowMathExceptions { get; set; }
    }
}

namespace CytaVik.PCDMIS
{
    public enum PCDMISProbeTypes
    {
        PT_CONTACT,
        PT_NONCONTACT_LASER_STRIPE,
    }

    /// <summary>
    /// Expressions of the part program that refer to commands by ID.
    /// </summary>
    public interface IReEvaluateExpressions
    {
        /// <summary>Replaces oldText with newText in the expressions that refer to cmd.</summary>
        void ReplaceInExpressions(IToolkitCommand cmd, string oldText, string newText);

        /// <summary>Evaluates again the expressions that contain the text.</summary>
        void ReEvaluateExpressions(string text);
    }
}

namespace CytaVik.Toolkit.Permission
{
    /// <summary>
    /// Licensed modules.
    /// </summary>
    public enum TKModuleType
    {
    }

    public interface IPermissionManager
    {
        /// <summary>Whether the module may create objects of this creation GUID.</summary>
        bool IsValidTypeObject(TKModuleType moduleType, Guid creationGuid);
    }

    /// <summary>
    /// The stand-in grants nothing: no module is licensed.
    /// </summary>
    public class HostPermissionManager : IPermissionManager
    {
        public bool IsValidTypeObject(TKModuleType moduleType, Guid creationGuid)
        {
            return false;
        }
    }
}
