/*
 * Reads reference-measurement data for QuataBex commands and turns it into a per-axis offset.
 * GetRMeasOffset first uses HasRMeas to resolve the referenced feature IDs from the command's
 * properties. It then loads each distinct feature once through GetRMeasData, localizes its
 * theoretical and measured points to the command, and takes one coordinate per axis from the
 * feature assigned to that axis. GetRMeasData picks a legacy or toolkit wrapper based on
 * IsLegacyFeature. The offset is measured minus theoretical, component by component.
 */
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;

namespace CytaVik.QuataBex
{
    public static class RMeas
    {
        /// <summary>
        /// A null command yields the empty defaults from RMeasFeature.GetEmpty and false; any other
        /// command returns true, and the vector type from the wrapper is discarded.
        /// </summary>
        public static bool GetRMeasData(IToolkitCommand cmd, out PointDefinition pointDefinition)
        {
            if (cmd == null)
            {
                RMeas_UseVectorType vecType = RMeas_UseVectorType.RMEAS_None;
                RMeasFeature.GetEmpty(out vecType, out pointDefinition);
                return false;
            }

            RMeasFeature rFeature = null;

            if (IsLegacyFeature(cmd))
                rFeature = new LegacyRMeasFeature(cmd);
            else
                rFeature = new ToolkitRMeasFeature(cmd);

            RMeas_UseVectorType vectorType = RMeas_UseVectorType.RMEAS_None;
            rFeature.Get(out vectorType, out pointDefinition);

            return true;
        }

        /// <summary>
        /// A command counts as legacy when it, or the base command its manager reports for it,
        /// implements IPCDMISCommand.
        /// </summary>
        public static bool IsLegacyFeature(IToolkitCommand cmd)
        {
            var cmdManager = cmd.CommandManager as IPCDMISCommandManager;

            IPCDMISCommand pCmd = cmd as IPCDMISCommand;
            IToolkitCommand baseCmd = cmdManager.GetBaseCommand(cmd);

            if (pCmd == null && baseCmd != null)
                pCmd = baseCmd as IPCDMISCommand;

            return (pCmd != null);
        }

        /// <summary>
        /// The type property selects the mode: 0 means no reference, 1 means one shared ID read
        /// from rMeas for all three axes, and 2 means separate IDs read from rMeasX, rMeasY and
        /// rMeasZ. The ID arguments are property names that get replaced by their values, but
        /// strings are passed by value, so the resolved IDs stay local; that is why GetRMeasOffset
        /// resolves them again.
        /// </summary>
        public static bool HasRMeas(this IQuataBex Command, string type, string rMeas, string rMeasX, string rMeasY, string rMeasZ)
        {
            int rMeastype = Command.Get<int>(type);

            if (rMeastype == 0)
            {
                rMeasZ = null;
                rMeasY = null;
                rMeasX = null;
            }
            else if (rMeastype == 1)
            {
                string theRMeas = Command.Get<string>(rMeas);
                rMeasZ = theRMeas;
                rMeasY = theRMeas;
                rMeasX = theRMeas;
            }
            else if (rMeastype == 2)
            {
                rMeasX = Command.Get<string>(rMeasX);
                rMeasY = Command.Get<string>(rMeasY);
                rMeasZ = Command.Get<string>(rMeasZ);
            }
            return (!string.IsNullOrEmpty(rMeasX) || !string.IsNullOrEmpty(rMeasY) || !string.IsNullOrEmpty(rMeasZ));
        }

        public static bool GetRMeasOffset(this IQuataBex Command, string type, string rMeas, string rMeasX,
                                        string rMeasY, string rMeasZ, out Point3 coord2, out Point3 resultOffset)
        {
            coord2 = new Point3(0.0, 0.0, 0.0);
            resultOffset = new Point3(0.0, 0.0, 0.0);

            if (!HasRMeas(Command, type, rMeas, rMeasX, rMeasY, rMeasZ))
                return false;

            int rMeastype = Command.Get<int>(type);

            if (rMeastype == 0)
            {
                rMeasZ = null;
                rMeasY = null;
                rMeasX = null;
            }
            else if (rMeastype == 1)
            {
                string theRMeas = Command.Get<string>(rMeas);
                rMeasZ = theRMeas;
                rMeasY = theRMeas;
                rMeasX = theRMeas;
            }
            else if (rMeastype == 2)
            {
                rMeasX = Command.Get<string>(rMeasX);
                rMeasY = Command.Get<string>(rMeasY);
                rMeasZ = Command.Get<string>(rMeasZ);
            }

            var commandX = Command.GetToolkitCommandFromID(rMeasX);

            IToolkitCommand commandY = null;
            IToolkitCommand commandZ = null;

            // Equal IDs reuse the command already fetched, so each distinct referenced feature is
            // looked up only once; in mode 1 all three axes share one command.
            if (rMeasY == rMeasX)
                commandY = commandX;
            else
                commandY = Command.GetToolkitCommandFromID(rMeasY);

            if (rMeasZ == rMeasX)
                commandZ = commandX;
            else if (rMeasZ == rMeasY)
                commandZ = commandY;
            else
                commandZ = Command.GetToolkitCommandFromID(rMeasZ);

            LocalizeCoordinates.GetLocalTheoCoord(Command, "TheoCenter");

            Point3 measPoint = new Point3();

            // When Y or Z refer to the same feature as X, their coordinates are taken in the X
            // block and flagged so the later blocks skip them; the Y block also sets zFoundInX
            // when Z shares Y's feature.
            bool yFoundInX = false;
            bool zFoundInX = false;

            // An axis whose referenced command is not found keeps 0 in both points and so
            // contributes 0 to the offset.
            if (commandX != null)
            {
                PointDefinition pDef;
                if (!GetRMeasData(commandX, out pDef))
                    return false;

                pDef.TheoPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, pDef.TheoPoint);

                coord2.X = pDef.TheoPoint.X;

                pDef.MeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, pDef.MeasPoint);

                measPoint.X = pDef.MeasPoint.X;

                if (rMeasY == rMeasX)
                {
                    coord2.Y = pDef.TheoPoint.Y;
                    measPoint.Y = pDef.MeasPoint.Y;
                    yFoundInX = true;
                }
                if (rMeasZ == rMeasX)
                {
                    coord2.Z = pDef.TheoPoint.Z;
                    measPoint.Z = pDef.MeasPoint.Z;
                    zFoundInX = true;
                }
            }

            if (commandY != null && !yFoundInX)
            {
                PointDefinition pDef;
                if (!GetRMeasData(commandY, out pDef))
                    return false;

                pDef.TheoPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, pDef.TheoPoint);

                coord2.Y = pDef.TheoPoint.Y;
                pDef.MeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, pDef.MeasPoint);
                measPoint.Y = pDef.MeasPoint.Y;

                if (rMeasZ == rMeasY)
                {
                    coord2.Z = pDef.TheoPoint.Z;
                    measPoint.Z = pDef.MeasPoint.Z;
                    zFoundInX = true;
                }
            }

            if (commandZ != null && !zFoundInX)
            {
                PointDefinition pDef;
                if (!GetRMeasData(commandZ, out pDef))
                    return false;

                pDef.TheoPoint = LocalizeCoordinates.GetLocalTheoCoord(Command, pDef.TheoPoint);

                coord2.Z = pDef.TheoPoint.Z;
                pDef.MeasPoint = LocalizeCoordinates.GetLocalTargetCoord(Command, pDef.MeasPoint);
                measPoint.Z = pDef.MeasPoint.Z;
            }

            // For example, theoretical (10, 5, 7) and measured (10.2, 5.1, 6.9) give the offset
            // (0.2, 0.1, -0.1).
            resultOffset = new Point3(measPoint);

            resultOffset = resultOffset - coord2;

            return true;
        }
    }
}
