/*
 * Works out a command's feature type from its creation info or, failing that, from the first
 * feature interface the command implements. It then reports nominal and measured centroids, plus
 * nominal and measured vectors for types in a fixed list. The constructor runs SetFeatureType
 * once, so Type is set before Get reads it through IsToolkitVector. Vectors from this class are
 * always labelled RMEAS_Vector, never a surface vector.
 */
using CytaVik.Toolkit;
using CytaVik.Toolkit.Command.CreationInfo;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Features;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Reads feature data through toolkit feature interfaces rather than text fields.
    /// </summary>
    public class ToolkitRMeasFeature : RMeasFeature
    {
        /// <summary>
        /// Type is worked out once here; Get reads it on every call and never works it out again.
        /// </summary>
        public ToolkitRMeasFeature(IToolkitCommand cmd) : base(cmd)
        {
            SetFeatureType();
        }

        /// <summary>
        /// Public and static so callers can test a type without building a feature.
        /// </summary>
        public static bool IsToolkitVector(DescendableCommandTypes type)
        {
            // Same cases as LegacyRMeasFeature.IsLegacyVector, but with no hit-count fallback: a
            // type not listed returns false whatever data the command holds.
            switch (type)
            {
                case DescendableCommandTypes.CONE:
                case DescendableCommandTypes.CYLINDER:
                case DescendableCommandTypes.PLANE:
                case (DescendableCommandTypes)205:
                case (DescendableCommandTypes)206:
                case (DescendableCommandTypes)207:
                case (DescendableCommandTypes)241:
                case (DescendableCommandTypes)243:
                case (DescendableCommandTypes)244:
                case (DescendableCommandTypes)245:
                case (DescendableCommandTypes)246:
                case (DescendableCommandTypes)248:
                case (DescendableCommandTypes)249:
                case (DescendableCommandTypes)250:
                case (DescendableCommandTypes)251:
                case (DescendableCommandTypes)252:
                case (DescendableCommandTypes)270:
                case (DescendableCommandTypes)271:
                case (DescendableCommandTypes)272:
                case (DescendableCommandTypes)273:
                case (DescendableCommandTypes)278:
                case (DescendableCommandTypes)279:
                case (DescendableCommandTypes)524:
                case (DescendableCommandTypes)551:
                case (DescendableCommandTypes)552:
                case (DescendableCommandTypes)553:
                case (DescendableCommandTypes)554:
                case (DescendableCommandTypes)555:
                case (DescendableCommandTypes)560:
                case (DescendableCommandTypes)561:
                case (DescendableCommandTypes)562:
                case (DescendableCommandTypes)563:
                case (DescendableCommandTypes)564:
                case (DescendableCommandTypes)570:
                case (DescendableCommandTypes)571:
                case (DescendableCommandTypes)572:
                case (DescendableCommandTypes)573:
                case (DescendableCommandTypes)574:
                case (DescendableCommandTypes)575:
                case (DescendableCommandTypes)576:
                case (DescendableCommandTypes)577:
                case (DescendableCommandTypes)578:
                case (DescendableCommandTypes)579:
                case (DescendableCommandTypes)617:
                    return true;
            }

            // Types such as CIRCLE, POINT and ADV_SURFACE, and a Type of 0, all land here and get
            // no vector in Get.
            return false;
        }

        void SetFeatureType()
        {
            // Type is reset to 0 and then assigned the resolved descendableCommandType before
            // the method returns.
            Type = 0;
            // The cast is not checked, so a command that does not implement IObjectDescription
            // gives null here and reading CreationGUID throws.
            System.Guid guid = (Command as IObjectDescription).CreationGUID;

            // A null result skips the block below and goes straight to the interface checks.
            ICommandCreationInfo commandCreationInfo = Command.CommandManager.GetCommandCreationInfo(guid);
            DescendableCommandTypes descendableCommandType = 0;
            if (commandCreationInfo != null)
            {
                // New creation info takes precedence over extended creation info when both
                // interfaces are present.
                INewCommandCreationInfo newCommandCreationInfo = commandCreationInfo as INewCommandCreationInfo;
                // Both casts run before either is tested; a failed cast just yields null.
                IExtendedCommandCreationInfo extendedCommandCreationInfo = commandCreationInfo as IExtendedCommandCreationInfo;
                if (newCommandCreationInfo != null)
                    descendableCommandType = newCommandCreationInfo.DescendsFrom;
                else if (extendedCommandCreationInfo != null)
                    descendableCommandType = extendedCommandCreationInfo.ExtendedCommandType;
            }

            // The interface checks below only run when creation info is missing or gives no type.
            if (commandCreationInfo == null || descendableCommandType == (DescendableCommandTypes)0)
            {
                // Order matters: the first interface the command implements decides the type.
                if (Command as ICircle != null)
                {
                    // Each branch sets Type itself and returns, so the final assignment at the end
                    // is skipped. Example: a command with no creation info that implements ICircle
                    // ends as CIRCLE, which IsToolkitVector rejects, so Get gives centroids only.
                    Type = descendableCommandType = DescendableCommandTypes.CIRCLE;
                    return;
                }
                else if (Command as ICone != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.CONE;
                    return;
                }
                else if (Command as ICylinder != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.CYLINDER;
                    return;
                }
                else if (Command as IEllipse != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.ELLIPSE;
                    return;
                }
                else if (Command as ILine != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.LINE;
                    return;
                }
                else if (Command as IPlane != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.PLANE;
                    return;
                }
                else if (Command as IPoint != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.POINT;
                    return;
                }
                else if (Command as IPolygon != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.POLYGON;
                    return;
                }
                else if (Command as ISlot != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.SLOT;
                    return;
                }
                else if (Command as ISphere != null)
                {
                    Type = descendableCommandType = DescendableCommandTypes.SPHERE;
                    return;
                }
                else if (Command as ISurface != null)
                {
                    // ADV_SURFACE is not in the toolkit vector list, so such a command gets no
                    // vector here. LegacyRMeasFeature instead reports a surface vector for this
                    // type.
                    Type = descendableCommandType = DescendableCommandTypes.ADV_SURFACE;
                    return;
                }
                // No interface matched, so the type falls back to 0 and Type stays 0.
                descendableCommandType = 0;
            }
            // Reached only when the creation info gave a non-zero type, or when no interface
            // matched.
            Type = descendableCommandType;
        }

        /// <summary>
        /// Vectors are set only for listed types; the centroids are always read.
        /// </summary>
        public override void Get(out RMeas_UseVectorType vectorType, out PointDefinition pointDefinition)
        {
            // base.Get assigns both out parameters first. For types outside the vector list, the
            // vectors keep whatever base.Get set, since nothing below replaces them.
            base.Get(out vectorType, out pointDefinition);
            vectorType = RMeas_UseVectorType.RMEAS_None;
            if (IsToolkitVector(Type))
            {
                // The label is set before the vectors are read, so if the cast below throws, no
                // vector values are stored.
                vectorType = RMeas_UseVectorType.RMEAS_Vector;
                // Command is assumed to implement IFeature; otherwise the cast yields null and
                // this throws.
                pointDefinition.TheoVector = (Command as IFeature).TheoVector;
                pointDefinition.MeasVector = (Command as IFeature).MeasVector;
            }
            // Centroids are read for every type, including Type 0, through the same unchecked
            // IFeature cast.
            pointDefinition.TheoPoint = (Command as IFeature).TheoCentroid;
            pointDefinition.MeasPoint = (Command as IFeature).MeasCentroid;
        }
    }
}
