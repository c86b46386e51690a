/*
 * Round-trips plug-in commands through the host's persistence paths: save and load, paste into
 * another command, and writing a measurement principle. Each test builds a command with Create,
 * picks geometry with Click, then checks that the copy still measures or lists what the original
 * did. Click drops the point onto the CAD model first. xUnit makes a new instance for every test,
 * so the constructor rebuilds the shared settings and the three-body part each time. Create adds
 * each command to the part program and makes it current before it sets the type code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Command = CytaVik.QuataBex.QuataBex;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// A command saved and loaded, pasted and written as a measurement principle as the host does
    /// it, on the part of the host example: the plate (top face at z = 0, edge at x = 200), the
    /// gauge panel beside it (1 mm gap, 0.5 mm higher) and the sheet that bends down at x = 359.
    /// </summary>
    public class PersistenceTests
    {
        /// <summary>
        /// Default view direction for clicks, and the normal of both plates' top faces.
        /// </summary>
        private static readonly Point3 Up = new Point3(0, 0, 1);

        /// <summary>
        /// Owns the part program that every command made here is added to; m_Cad below is that
        /// program's CAD manager.
        /// </summary>
        private readonly HostCommandManager m_Manager = new HostCommandManager();
        private readonly HostCADManager m_Cad;

        public PersistenceTests()
        {
            // Values on the part program's current settings, shared by every command created in
            // the test: prehit and retract of 2, check distance of 5.
            m_Manager.PartProgram.CurrentSettings.Values["Prehit"] = 2.0;
            m_Manager.PartProgram.CurrentSettings.Values["Retract"] = 2.0;
            m_Manager.PartProgram.CurrentSettings.Values["CheckDistance"] = 5.0;
            // Cast to the host type to reach its geometry builders AddPlate and AddBentSheet.
            m_Cad = (HostCADManager)m_Manager.PartProgram.CADManager;
            // Plate with its corner at the origin, spanning 200 in x and 100 in y, with 2 as its
            // thickness argument; its top face is z = 0 and its edge is x = 200.
            m_Cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 2);
            // Panel starting at x = 201 and spanning 99, so it runs to x = 300; it lies 1 past the
            // plate's edge and 0.5 higher.
            m_Cad.AddPlate(new Point3(201, 0, 0.5), new Point3(99, 0, 0), new Point3(0, 100, 0), 2);
            // Sheet starting at x = 310 and spanning 49 in x, so its bend sits at x = 359.
            m_Cad.AddBentSheet(new Point3(310, 0, 0), new Point3(49, 0, 0), new Point3(0, 100, 0), 1, 120, 5);
        }

        /// <summary>
        /// Only the code PerimeterPoint gets the ValviviaPPCommand class. The command is added and
        /// made current before VWMP is set, and ResetCADSelection runs last, once the type code is
        /// in place.
        /// </summary>
        private Command Create(string code, string id = "F1")
        {
            Command cmd = code == "PerimeterPoint" ? new ValviviaPPCommand(Guid.NewGuid(), m_Manager, id)
                : new ValviviaCommand(Guid.NewGuid(), m_Manager, id);
            m_Manager.PartProgram.Add(cmd);
            m_Manager.PartProgram.CurrentCommand = cmd;
            cmd.VWMP = code;
            cmd.ResetCADSelection(false);
            return cmd;
        }

        /// <summary>
        /// The host's click on a surface, seen along -vector.
        /// </summary>
        private bool Click(Command cmd, Point3 point, Point3 vector = null)
        {
            // Out values of the drop. Only the surface is used; the picked point and vector are
            // discarded.
            Point3 picked = null, pickedVector = null;
            ICADObject surface = null;
            // Finds the surface under the point, looking along the given view direction or along
            // Up when none is given.
            m_Cad.DropAll(new List<ICADObject>(), point, vector ?? Up, ref picked, ref pickedVector, ref surface,
                          CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
            // The click gets the original point rather than the dropped one, and the found surface
            // both as the clicked object and as a one-item selection. It returns whether the
            // command accepted the click.
            return cmd.CADClick(point, vector ?? Up, surface, new List<ICADObject> { surface });
        }

        /// <summary>
        /// The host's load of a saved command into a fresh one, which takes the saved one's place.
        /// </summary>
        private Command SaveAndLoad(Command cmd)
        {
            // Round trip through a temporary file, which is deleted right after loading.
            string file = Path.GetTempFileName();
            cmd.Save(file);
            // The file is loaded into a new ValviviaCommand with ID F2.
            var loaded = new ValviviaCommand(Guid.NewGuid(), m_Manager, "F2");
            loaded.Load(file);
            File.Delete(file);
            List<IToolkitCommand> commands = m_Manager.PartProgram.Commands;
            // Puts the loaded command at the saved one's index in the program; IndexOf finds cmd
            // because Create added it.
            commands[commands.IndexOf(cmd)] = loaded;
            m_Manager.PartProgram.CurrentCommand = loaded;
            return loaded;
        }

        /// <summary>
        /// Flags the shared machine as executing only for this run, and the finally block clears
        /// the flag even when Execute throws.
        /// </summary>
        private void Execute(Command cmd)
        {
            HostMachine machine = m_Manager.PartProgram.Machine;
            machine.Executing = true;
            try
            {
                cmd.Execute(machine);
            }
            finally
            {
                machine.Executing = false;
            }
        }

        [Fact]
        public void LoadedOpticalFlushAndGapMeasuresTheGapAgain()
        {
            Command cmd = Create("VWMA");
            // One click 0.5 inside the plate's edge and one 0.5 onto the panel at its height of
            // 0.5, so the two sides of the 1 mm gap are picked.
            Assert.True(Click(cmd, new Point3(199.5, 50, 0)));
            Assert.True(Click(cmd, new Point3(201.5, 50, 0.5)));

            Command loaded = SaveAndLoad(cmd);
            FlushAndGapInfo gap = loaded.GetFlushAndGapInfoFromId("DP5FeatureID");
            // Clears the measured gap first, so the assertion passes only if running the loaded
            // command measures it again: edge x = 200 to panel x = 201 gives 1.0.
            loaded.Set(gap.MeasGap, 0.0);
            loaded.CreateInternalCommands();
            Execute(loaded);

            Assert.Equal(1.0, loaded.Get<double>(gap.MeasGap), 9);
        }

        [Fact]
        public void LoadedDesignLineKeepsItsSectionsAndExecutes()
        {
            Command cmd = Create("VWDL");
            // With surface selection off, both clicks below lie past the bend at x = 359 and under
            // the top (z = -1), viewed along +x.
            cmd.Set("SurfacesSelection", false);
            Point3 outside = new Point3(1, 0, 0);
            Assert.True(Click(cmd, new Point3(360, 20, -1), outside));
            Assert.True(Click(cmd, new Point3(360, 80, -1), outside));
            // Counted before saving, to compare with the loaded command's count.
            int internalCommands = cmd.CreateInternalCommands().Count;

            Command loaded = SaveAndLoad(cmd);

            Assert.Equal(cmd.DesignLine.SectionResultsTheo.Count, loaded.DesignLine.SectionResultsTheo.Count);
            Assert.Equal(internalCommands, loaded.CreateInternalCommands().Count);
            Execute(loaded);
        }

        [Fact]
        public void PastedPerimeterPointTakesTheCopiedSlice()
        {
            Command copied = Create("PerimeterPoint");
            // The copied point is picked 2 inside the plate's edge.
            Assert.True(Click(copied, new Point3(198, 30, 0)));
            MeasurePointInfo dp1 = copied.GetMeasurePointInfoFromId("DP1FeatureID");
            Command pasted = Create("PerimeterPoint", "F2");

            Assert.True(pasted.Paste(copied));

            Assert.True(pasted.IsValidSliceCAD);
            // The DP1 names taken from the copied command are also read on the pasted one, and
            // both nominal points must coincide within 1e-9.
            Assert.True(copied.Get<Point3>(dp1.TheoCoord).DistanceTo(pasted.Get<Point3>(dp1.TheoCoord)) < 1e-9);
        }

        [Fact]
        public void FlushAndGapPrincipleReadsBackWithItsEmptyProbingList()
        {
            Command cmd = Create("VWNA");
            // The principle file goes under MeasurementPrinciples beside the plug-in, and the
            // using block disposes its wrapper at the end.
            using (var principle = new FileBesideThePlugin(Path.Combine("MeasurementPrinciples", "PVWNA.xml")))
            {
                cmd.WriteMeasurementPrinciple(principle.FullName);

                // Created with the code PVWNA, which matches the written file's name. Its
                // FeatureProbings must read back as an empty StringList.
                Command read = Create("PVWNA", "F2");

                var probings = Assert.IsType<StringList>(read.GetBaseDatatypeFromID("FeatureProbings"));
                Assert.Empty(probings.Items);
            }
        }
    }
}
