/*
 * Ties the command's artifact name to a matching standard part and keeps a fixture for it on the
 * command. The fixture is placed from the current alignment and the theoretical center and vector.
 * InitializeStandardPart rebuilds the fixture only when the name changes, but it refreshes the
 * fixture's pose on every call. If there is no name, no match or an exception, it clears the
 * fixture and resets the artifact values on the command. DefaultArtifactInfo supplies the data ids
 * and default values for artifact fields.
 */
using System;
using System.Linq;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Extension methods for StandardPart
    /// </summary>
    internal static class StandardPartExtensions
    {

        /// <summary>
        /// Initialize the standard parts for use.  This should be called after standard parts, artifact information, Alignments etc are set up.
        /// </summary>
        /// <param name="cmd">QuataBex</param>
        public static void InitializeStandardPart(this IQuataBex cmd, bool initializeCommandValues = true)
        {
            // Any exception in lookup or placement is logged and leaves no fixture; the reset
            // below then runs.
            try
            {
                // A missing value reads as empty and is treated the same as no artifact.
                string artifactName = cmd.Get<string>(cmd.ARTIFACT_INFO.ArtifactName.Id, "");
                if (String.IsNullOrEmpty(artifactName))
                {
                    cmd.CurrentFixture = null;
                }
                else
                {
                    // Rebuilding only on a missing or renamed fixture means repeated calls keep
                    // the same fixture object.
                    if ((cmd.CurrentFixture == null) || (cmd.CurrentFixture.Name != artifactName))
                    {
                        // The first part whose ID equals the name is used; if IDs repeat, later
                        // ones are ignored.
                        StandardPartBase standardPart = cmd.StandardParts.FirstOrDefault(std => std.ID == artifactName);
                        if (standardPart != null)
                        {
                            // Create standardPart fixture and set its direcassed from the command.
                            StandardPartFixture fixture = new StandardPartFixture(cmd.InstanceGUID, standardPart);
                            // Change Type and MeasureBasePlace on the command to reflect the new standard part.
                            cmd.Set(cmd.ARTIFACT_INFO.Type.Id, standardPart.Type);
                            // Type, MeasureBasePlane and the name are written back so the command
                            // reflects the chosen part.
                            cmd.Set(cmd.ARTIFACT_INFO.MeasureBasePlane.Id, standardPart.MeasureBasePlane);
                            cmd.Set(cmd.ARTIFACT_INFO.ArtifactName.Id, artifactName);

                            // When false, the part does not push its own values into the command.
                            if (initializeCommandValues)
                                fixture.StandardPart.UpdateCommandValues(cmd);

                            cmd.CurrentFixture = fixture;
                        }
                        else
                        {
                            cmd.CurrentFixture = null;
                        }
                    }

                    // Runs for both a new and a kept fixture, so an alignment or thickness change
                    // is picked up on each call.
                    if (cmd.CurrentFixture != null)
                    {
                        // CADToPart comes from the alignment that is current when this is called,
                        // so call it after alignments are set up.
                        cmd.CurrentFixture.CADToPart = AlignmentUtilities.CurrentAlignment(cmd).CADToPart;
                        Point3 theoCenter = cmd.Get<Point3>("TheoCenter");
                        Point3 theoVector = cmd.Get<Point3>("TheoVector");

                        double actualThickness = ActualThicknessExtension.GetActualThickness(cmd);
                        // The location is moved along the vector by the actual thickness: center
                        // (0,0,0), vector (0,0,1) and thickness 2 give (0,0,2).
                        theoCenter = theoCenter + theoVector * actualThickness;
                        cmd.CurrentFixture.Location = theoCenter;
                        cmd.CurrentFixture.UpVector = theoVector.ToVector();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("InitializeStandardPart raised an exception");
                System.Diagnostics.Trace.WriteLine(ex);
                // A failure after the fixture was assigned still clears it.
                cmd.CurrentFixture = null;
            }

            // With no fixture, Type and MeasureBasePlane go back to the Value fields held in
            // ARTIFACT_INFO, and the name is emptied.
            if (cmd.CurrentFixture == null)
            {
                cmd.Set(cmd.ARTIFACT_INFO.Type.Id, cmd.ARTIFACT_INFO.Type.Value);
                cmd.Set(cmd.ARTIFACT_INFO.MeasureBasePlane.Id, cmd.ARTIFACT_INFO.MeasureBasePlane.Value);
                cmd.Set(cmd.ARTIFACT_INFO.ArtifactName.Id, "");
            }
        }

        /// <summary>
        /// Initialize the standard parts for use.  This should be called after standard parts, artifact information, Alignments etc are set up and
        /// default Artifact Info class.
        /// </summary>
        /// <returns></returns>
        public static ArtifactInfo DefaultArtifactInfo
        {
            // Each access builds a new object, so a caller changing it does not affect other
            // callers.
            get
            {
                return new ArtifactInfo()
                {
                    Name = "",
                    Id = "ArtifactFeature_ID",
                    ArtifactName = new DataString() { Id = "ARTIFACT", Value = "" },
                    Type = new DataString() { Id = "ArtifactType", Value = "KEGEL" },
                    MeasureBasePlane = new DataBool() { Id = "ArtifactMeasureBasePlane", Value = true },

                    TheoCoord = "ArtifactTheoCoord",
                    TheoVector = "ArtifactTheoVector",
                    MeasCoord = "ArtifactMeasCoord",
                    MeasVector = "ArtifactMeasVector",

                    TheoDiameter = new DataDouble() { Id = "ArtifactTheoDiameter", Value = 10.0 },
                    MeasDiameter = new DataDouble() { Id = "MeasTheoDiameter", Value = 10.0 },
                    TheoLength = new DataDouble() { Id = "ArtifactTheoLength", Value = 20.0 },
                    MeasLength = new DataDouble() { Id = "ArtifactMeasLength", Value = 20.0 },

                    TheoTopDiameter = new DataDouble() { Id = "ArtifactTheoTopDiameter", Value = 5.0 },
                    MeasTopDiameter = new DataDouble() { Id = "ArtifactMeasTopDiameter", Value = 5.0 },

                    BaseRadius = new DataDouble() { Id = "ArtifactBaseRadius", Value = 5.0 },
                    BaseHeight = new DataDouble() { Id = "ArtifactBaseHeight", Value = 0.0 },

                    NumberOfPointsPerLevel = new DataInteger() { Id = "ArtifactNumberOfPoints", Value = 3 },
                    NumberOfLevels = new DataInteger() { Id = "ArtifactNumberOfLevels", Value = 2 },
                    ActualThickness = new DataDouble() { Id = "Zero", Value = 0 },
                    CounterClockwise = new DataBool() { Id = "ArtifactCounterClockwise" },
                    StartAngle = new DataDouble() { Id = "ArtifactStartAngle", Value = 0.0 },
                    SpanAngle = new DataDouble() { Id = "ArtifactSpanAngle", Value = 140.0 },
                    StartAngle2 = new DataDouble() { Id = "ArtifactStartAngle2", Value = 50.0 },

                    //new fields
                    TopClearanceDistance = new DataDouble() { Id = "ArtifactTopClearanceDistance", Value = 1.0 },
                    BottomClearanceDistance = new DataDouble() { Id = "ArtifactBottomClearanceDistance", Value = 1.0 }
                };
            }
        }

    }
}
