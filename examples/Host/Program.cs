using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using CytaVik.QuataBex;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.Sensors;
using QuataBex.CopyParams;
using Command = CytaVik.QuataBex.QuataBex;

// Plays the host for one command: HostExample CODE [laser] [no] [x,y,z[,i,j,k] ...] creates a
// command of the feature type CODE on a small part, clicks the CAD at each x,y,z (seen along -i -j
// -k; without clicks, the feature type's default clicks), generates and executes the internal
// commands (with "laser", measured from a laser scan of the part instead of by the touch probe;
// with "no", the operator answers No to the plug-in's Yes/No questions, else Yes), saves the
// command and loads it into a fresh one that executes again in its place, pastes a copy, copies
// its parameters to two other features, and writes the feature type as a measurement principle
// and reads it back.
string code = args.Length > 0 ? args[0] : "VWBF";
bool laser = args.Length > 1 && args[1] == "laser";
bool no = args.Length > (laser ? 2 : 1) && args[laser ? 2 : 1] == "no";
int firstClick = 1 + (laser ? 1 : 0) + (no ? 1 : 0);
Point3 up = new Point3(0, 0, 1);
var manager = new HostCommandManager();
HostPartProgram program = manager.PartProgram;
foreach (var guid in new[] { ValviviaCommand.MyCreationGUID, ValviviaPPCommand.MyCreationGUID, ValviviaEEPCommand.MyCreationGUID })
    manager.RegisterCommandType(guid, DescendableCommandTypes.Unknown, (creation, instance, mgr, id) =>
        creation == ValviviaPPCommand.MyCreationGUID ? new ValviviaPPCommand(instance, mgr, id)
        : creation == ValviviaEEPCommand.MyCreationGUID ? new ValviviaEEPCommand(instance, mgr, id)
        : (IToolkitCommand)new ValviviaCommand(instance, mgr, id));

// The probe: ball tip T1 and its shank tip T6; the shank (diameter 3) touches 5 mm above the ball.
program.Machine.Sensor = new HostSensor(new HostSensorTip("T1A0B0", 2, up), new HostSensorTip("T6A0B0", 3, up, true));
program.CurrentSettings.SettingsTip = program.Machine.Sensor.ActiveTip;
program.CurrentSettings.Values["ActiveProbeComponent"] = "hotspot 0 0 5\ncylinder 0 0 40 0 0 2 3";
program.CurrentSettings.Values["Prehit"] = 2.0;
program.CurrentSettings.Values["Retract"] = 2.0;
program.CurrentSettings.Values["CheckDistance"] = 5.0;
// The operator's answer to the plug-in's Yes/No questions.
program.Machine.AnswerYes = !no;

// The part: a 6 mm plate with a hole, a round slot, a square slot and a hexagon cut into it (walls
// 6 mm deep) and a cone standing in a second hole, a second panel beside it (1 mm gap, 0.5 mm
// higher), a sheet whose edge bends down by 120 degrees over a 1 mm radius into a flange, a pin
// and a cone with flat tops, a sphere on a stem and a strip whose edge folds back under it (a
// hem).
var cad = (HostCADManager)program.CADManager;
HostCADPlane top = cad.AddPlate(new Point3(0, 0, 0), new Point3(200, 0, 0), new Point3(0, 100, 0), 6)[0];
cad.AddWalls(cad.AddCircle(top, new Point3(50, 50, 0), up, 5), 6);
cad.AddWalls(cad.AddRoundSlot(top, new Point3(120, 50, 0), up, new Point3(1, 0, 0), 20, 8), 6);
cad.AddWalls(cad.AddSquareSlot(top, new Point3(90, 20, 0), up, new Point3(1, 0, 0), 16, 8), 6);
cad.AddWalls(cad.AddPolygon(top, new Point3(90, 80, 0), up, new Point3(1, 0, 0), 12, 6), 6);
cad.AddBentSheet(new Point3(310, 0, 0), new Point3(49, 0, 0), new Point3(0, 100, 0), 1, 120, 5);
cad.AddWalls(cad.AddCircle(top, new Point3(160, 25, 0), up, 5), 6);
cad.AddCone(new Point3(160, 25, 0), up, 5, 2.5, 20, false);
cad.AddDisc(new Point3(160, 25, 20), up, 2.5);
cad.AddPlate(new Point3(201, 0, 0.5), new Point3(99, 0, 0), new Point3(0, 100, 0), 2);
cad.AddCylinder(new Point3(160, 75, 0), up, 5, 20, false);
cad.AddDisc(new Point3(160, 75, 20), up, 5);
cad.AddSphere(new Point3(30, 80, 10), 5);
cad.AddCylinder(new Point3(30, 80, 0), up, 2, 5.5, false);
cad.AddBentSheet(new Point3(310, 110, 0), new Point3(49, 0, 0), new Point3(0, 40, 0), 1, 180, 5);

Guid creationGuid = code == "PerimeterPoint" ? ValviviaPPCommand.MyCreationGUID
    : code == "ExtendedEdgePoint" ? ValviviaEEPCommand.MyCreationGUID : ValviviaCommand.MyCreationGUID;
var cmd = (Command)manager.CreateCommand(creationGuid, "F1");
program.Add(cmd);
program.CurrentCommand = cmd;
try
{
    cmd.VWMP = code;
}
catch (Exception e)
{
    Console.WriteLine("Feature type " + code + ": " + e.Message);
    return 1;
}
FeatureGroups.FeatureGroup family = FeatureGroups.GetFeatureGroup(code);
Console.WriteLine("Feature type " + cmd.VWMP + " (" + family + "), command " + cmd.GetType().Name + " " + cmd.ID);

// The default clicks: on the rim of the hole, slot, hexagon or artifact (curves: the cone, the
// pin and the sphere's equator for the standard parts that stand on them, the hole for VWLE's
// artifact in a hole), near the bent edge for contours, near the plate edge for points (the free
// edge at x = 0 for ZENLANOR and the extended edge point, whose probe passes the edge), in the
// gap and then on the gauge panel for flush and gap, at both ends of the bend (seen from
// outside) for a design line.
bool onCurve = family == FeatureGroups.FeatureGroup.GreenHole || family == FeatureGroups.FeatureGroup.BlueHole
            || family == FeatureGroups.FeatureGroup.PinkHole || family == FeatureGroups.FeatureGroup.StdPart;
string[] clicks = args.Length > firstClick ? args.Skip(firstClick).ToArray() : code switch
{
    "VWDG" or "VWIG" or "VWDH" or "VWIH" or "VWDI" or "VWII" or "VWDK" or "VWIK" => new[] { "120,54,0" },
    "VWEG" or "VWEI" or "VWEK" or "VWEH" => new[] { "90,24,0" },
    "VWGA" or "VWGD" or "VWGK" or "VWGB" => new[] { "96,80,0" },
    "VWLB" or "VWLD" or "VWLG" => new[] { "165,75,0" },
    "VWLC" => new[] { "35,80,10" },
    "VWLE" => new[] { "55,50,0" },
    "ZENLANOR" or "ExtendedEdgePoint" => new[] { "2,30,0" },
    _ => family switch
    {
        FeatureGroups.FeatureGroup.StdPart => new[] { "165,25,0" },
        FeatureGroups.FeatureGroup.Contour => new[] { "357,30,0" },
        FeatureGroups.FeatureGroup.FlushAndGap => new[] { "199.5,50,0", "201.5,50,0.5" },
        FeatureGroups.FeatureGroup.DesignLine => new[] { "360,20,-1,1,0,0", "360,80,-1,1,0,0" },
        _ => onCurve ? new[] { "55,50,0" } : new[] { "198,30,0" }
    }
};
// The host picks curves or surfaces by its select mode (the command starts its selection over
// when the mode changes) and hands over the CAD object within 5 mm of the click (beside the part,
// an empty one) and the surface it lies on.
cad.SetSurfaceSelectMode(!onCurve);
cmd.ResetCADSelection(false);
// The operator picks the design line's end points, not its surfaces (a choice in the dialog).
if (family == FeatureGroups.FeatureGroup.DesignLine)
    cmd.Set("SurfacesSelection", false);
var clicked = new List<Tuple<Point3, Point3>>();
foreach (string text in clicks)
{
    double[] numbers = text.Split(',').Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
    Point3 click = new Point3(numbers[0], numbers[1], numbers[2]);
    Point3 clickVector = numbers.Length >= 6 ? new Point3(numbers[3], numbers[4], numbers[5]) : up;
    clicked.Add(Tuple.Create(click, clickVector));
    Point3 onCAD = null, cadVector = null, onSurface = null, surfaceVector = null;
    ICADObject cadObject = new CADObject(), surface = new CADObject();
    cad.DropAll(new List<ICADObject>(), click, clickVector, ref onCAD, ref cadVector, ref cadObject,
                onCurve ? CADFlags.SEARCH_CURVE_IN_CAD_OBJECT : CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
    cad.DropAll(new List<ICADObject>(), click, clickVector, ref onSurface, ref surfaceVector, ref surface, CADFlags.SEARCH_SURFACE_IN_CAD_OBJECT, 5);
    // The plug-in gets the point picked on the CAD object (beside the part, the click itself).
    bool selected = cmd.CADClick(onCAD ?? click, clickVector, cadObject, new List<ICADObject> { surface });
    Console.WriteLine("Click at " + Text(click) + " on " + cadObject.GetType().Name + ": " + (selected ? "selected" : "not selected"));
    if (!selected)
        return 1;
}

List<MeasurePointInfo> points = cmd.InternalDatatypes.GetMeasurePointInfoList(p => p.IsVisibleInDialog);
if (points.Count == 0)
    points = cmd.InternalDatatypes.GetMeasurePointInfoList(p => true);
Console.WriteLine("Nominal points:");
points.ForEach(p => Console.WriteLine("  " + cmd.Get(p.Id) + " " + Text(cmd.Get<Point3>(p.TheoCoord)) + " " + Text(cmd.Get<Point3>(p.TheoVector))));

// With the laser probe, the part program holds a scan before the feature (a mesh of it for a
// design line): the laser is aimed as the first click looked and sweeps a cube round the clicks,
// 40 mm wider than they spread. The operator picks the scan and the laser mode on the optical
// page.
HostCommand scan = null;
if (laser)
{
    program.CurrentSettings.ProbeType = CytaVik.PCDMIS.PCDMISProbeTypes.PT_NONCONTACT_LASER_STRIPE;
    List<Point3> at = clicked.Select(c => c.Item1).ToList();
    bool mesh = cmd.Contains("MeshName");
    scan = (HostCommand)manager.CreatePCDMISCommand((int)(mesh ? DescendableCommandTypes.CLOUD_MESH : DescendableCommandTypes.SHAPE_SCAN), false);
    scan.Set("ID", "SCAN1");
    scan.Set("Center", at.Aggregate(new Point3(), (sum, p) => sum + p) / at.Count);
    scan.Set("Vector", clicked[0].Item2);
    scan.Set("Size", 40 + at.Max(p => at.Max(q => p.DistanceTo(q))));
    scan.Set("Spacing", 0.2);
    program.Commands.Insert(program.Commands.IndexOf(cmd), scan);
    cmd.Set(mesh ? "MeshName" : "PointCloudName", scan.ID);
    if (cmd.Contains("MeasurementTypeOptTact"))
        cmd.Set("MeasurementTypeOptTact", 2);
}

// The operator asks for every dimension of the first point (E-rule H).
if (points.Count > 0)
    cmd.Set(points[0].ERule, "H");
// A shank offset takes an artifact's find points with the ball that far below them: for the
// stud's (1 mm above the plate) that is under the plate, for the cone's where the cone is wider.
// There the operator finds the artifact with the ball at the find points.
if (code is "VWLA" or "VWLF" or "VWLD")
    cmd.Set("ShankOffset", 0.0);
try
{
    List<IToolkitCommand> internalCommands = cmd.CreateInternalCommands();
    Console.WriteLine("Internal commands (" + internalCommands.Count + "):");
    internalCommands.ForEach(c => Console.WriteLine("  " + c));
    Console.WriteLine("Dimensions:");
    foreach (var dimension in internalCommands.OfType<HostDimension>())
        Console.WriteLine("  " + dimension + " nominal " + dimension.Get<double>("Nominal").ToString(CultureInfo.InvariantCulture));
    // The host runs the part program: the scan, then the command.
    program.Machine.Executing = true;
    if (scan != null)
        program.Machine.Scan(scan);
    cmd.Execute(program.Machine);
    // A dual-arm run keeps an error after its first wait on the command; the host reports it.
    if (cmd.executedWithError)
        Console.WriteLine("Run failed: " + cmd.errorMessage);
}
catch (Exception e)
{
    Console.WriteLine("Stopped: " + e.Message);
}
finally
{
    program.Machine.Executing = false;
}
Console.WriteLine("Machine (" + program.Machine.Moves.Count + " moves and hits):");
program.Machine.Moves.ForEach(m => Console.WriteLine("  " + m));
Console.WriteLine("Measured points:");
points.ForEach(p => Console.WriteLine("  " + cmd.Get(p.Id) + " " + Text(cmd.Get<Point3>(p.MeasCoord)) + " " + Text(cmd.Get<Point3>(p.MeasVector)) + Sizes(cmd, p)));

string file = Path.Combine(Path.GetTempPath(), "HostExample_" + code + ".xml");
cmd.Save(file);
var loaded = (Command)manager.CreateCommand(creationGuid, "F2");
loaded.Load(file);
var differences = cmd.Keys.Where(k => !(cmd.Get(k) is IToolkitCommand) && !Same(cmd.Get(k), loaded.Get(k))).ToList();
Console.WriteLine("Saved to " + file + " and loaded into a fresh command: " + differences.Count + " differences");
differences.ForEach(k => Console.WriteLine("  " + k + ": " + cmd.Get(k) + " / " + loaded.Get(k)));
// The loaded command, in the saved one's place, generates and executes as the saved one did.
string[] run = program.Machine.Moves.Select(m => m.ToString()).ToArray();
program.Commands[program.Commands.IndexOf(cmd)] = loaded;
program.Machine.Moves.Clear();
try
{
    int count = loaded.CreateInternalCommands().Count;
    program.Machine.Executing = true;
    if (scan != null)
        program.Machine.Scan(scan);
    loaded.Execute(program.Machine);
    if (loaded.executedWithError)
        Console.WriteLine("Loaded command's run failed: " + loaded.errorMessage);
    bool same = program.Machine.Moves.Select(m => m.ToString()).SequenceEqual(run)
                && cmd.Keys.All(k => cmd.Get(k) is IToolkitCommand || Same(cmd.Get(k), loaded.Get(k)));
    Console.WriteLine("Loaded command executed: " + count + " internal commands, " + program.Machine.Moves.Count + " moves and hits, "
                      + (same ? "results as saved" : "results NOT as saved"));
}
catch (Exception e)
{
    Console.WriteLine("Loaded command stopped: " + e.Message);
}
program.Machine.Executing = false;
program.Commands[program.Commands.IndexOf(loaded)] = cmd;

// The host's copy and paste: a new command in the part program becomes a copy of this one.
var pasted = (Command)manager.CreateCommand(creationGuid, "F3");
program.Add(pasted);
Console.WriteLine("Pasted as a new command: " + (pasted.Paste(cmd) ? pasted.ID : "failed"));

// The host's copy of parameters: it asks the command which of its parameters may be copied and
// copies those a picked feature holds to it; the user picks one of the same type and one of
// another.
var sameType = (Command)manager.CreateCommand(creationGuid, "F5");
var otherType = (Command)manager.CreateCommand(ValviviaCommand.MyCreationGUID, "F6");
program.Add(sameType);
program.Add(otherType);
sameType.VWMP = code;
otherType.VWMP = code == "VWCD" ? "VWCK" : "VWCD";
try
{
    ICopiableParameters copiable = new CopiableParameters();
    List<string> parameters = copiable.GetCopiableParams(cmd).Where(p => cmd.Contains(p)).ToList();
    foreach (Command feature in new[] { sameType, otherType })
    {
        List<string> copied = parameters.Where(p => feature.Contains(p)).ToList();
        copied.ForEach(p => feature.Set(p, cmd.Get(p)));
        // The feature evaluates its CAD selection again with them (one cut from a slice only with
        // its slice), as after a change on its parameter page.
        if (feature.SliceCADInfo() == null || feature.IsValidSliceCAD)
            feature.DoEvaluate(false, CADSelectionManagerExecuteFlag.DataOnly);
        Console.WriteLine("Parameters copied to " + feature.ID + " (" + feature.VWMP + "): "
                          + (copied.Count == 0 ? "none" : string.Join(", ", copied.Select(p => p + " = " + Convert.ToString(feature.Get(p), CultureInfo.InvariantCulture)))));
    }
}
catch (Exception e)
{
    Console.WriteLine("Parameters not copied: " + e.Message);
}

// The feature type's definition written as a measurement principle beside the plug-in and read
// back as the feature type X<CODE>.
string principle = "X" + code;
try
{
    string folder = Path.Combine(Path.GetDirectoryName(typeof(Command).Assembly.Location), "MeasurementPrinciples");
    Directory.CreateDirectory(folder);
    cmd.WriteMeasurementPrinciple(Path.Combine(folder, principle + ".xml"));
    var fromXml = (Command)manager.CreateCommand(creationGuid, "F4");
    fromXml.VWMP = principle;
    Console.WriteLine("Measurement principle " + principle + " written and read back: " + fromXml.InternalDatatypes.Count
                      + " datatypes, " + fromXml.ExecutionCommands.Count + " execution steps");
}
catch (Exception e)
{
    Console.WriteLine("Measurement principle " + principle + ": " + e.Message);
}
return 0;

static string Text(Point3 p) =>
    p == null ? "-" : string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", p.X, p.Y, p.Z);

// The measured diameter, width and length, where the feature has them.
static string Sizes(Command cmd, MeasurePointInfo p) =>
    string.Concat(new[] { "Diameter", "Width", "Length" }
        .Select(name => (name, key: p.GetType().GetProperty("Meas" + name)?.GetValue(p)))
        .Select(size => (size.name, key: size.key is BaseDatatype data ? data.Id : size.key as string))
        .Where(size => size.key != null && cmd.Contains(size.key))
        .Select(size => string.Format(CultureInfo.InvariantCulture, " {0} {1:0.###}", size.name.ToLower(), cmd.Get(size.key))));

static bool Same(object a, object b) =>
    a is Point3 p && b is Point3 q ? p.DistanceTo(q) < 1e-9
    : a is Color c && b is Color d ? c.ToArgb() == d.ToArgb()
    : Equals(a, b) || a?.ToString() == b?.ToString();
