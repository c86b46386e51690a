/*
 * Describes standard parts as plain data holders that each do two jobs: render their shape as
 * newline-terminated CYLINDER, CONE or SPHERE lines with coordinates along the z axis, and copy
 * their dimensions into a command's artifact parameters. Every UpdateCommandValues reads the
 * command's ARTIFACT_INFO and returns without change when it is null, then writes theoretical and
 * measured sizes, optional base values and fixed sampling settings. Type returns a fixed tag per
 * shape, and ID is the only value used for ordering and display.
 */
using System;
using CytaVik.Toolkit.Command.CommandData;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Parts order and print by ID alone, so two parts with the same ID compare equal even when
    /// their dimensions differ.
    /// </summary>
    public abstract class StandardPartBase : IComparable
    {
        public string ID;
        public string Description;
        public bool MeasureBasePlane;

        /// <summary>
        /// The name argument becomes ID, which CompareTo and ToString use.
        /// </summary>
        public StandardPartBase(string name, string description)
        {
            ID = name;
            Description = description;
        }

        /// <summary>
        /// Implementations return primitive lines each ending in Environment.NewLine; an empty
        /// string means the part contributes no fixture geometry.
        /// </summary>
        public abstract string GetFixtureDescription();
        /// <summary>
        /// Implementations return early when the command has no ARTIFACT_INFO, leaving the command
        /// unchanged.
        /// </summary>
        public abstract void UpdateCommandValues(IQuataBex command);
        public abstract string Type { get; }

        /// <summary>
        /// IDs are compared with string.CompareTo, which is culture-sensitive; any object that is
        /// not a StandardPartBase, null included, yields -1, so this part sorts before it.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is StandardPartBase)
                return ID.CompareTo(((StandardPartBase)obj).ID);

            return -1;
        }

        public override string ToString()
        {
            return ID;
        }
    }

    /// <summary>
    /// D and H give the main body; DA and T describe an optional base that only takes effect when
    /// both are positive.
    /// </summary>
    public class StandardPartCylinder : StandardPartBase
    {
        public double D;
        public double H;
        public double DA;
        public double T;
        public double R;

        public StandardPartCylinder(string name, string description) : base(name, description)
        { }

        public override string GetFixtureDescription()
        {
            double z = 0.0;
            string d = "";
            // The base cylinder comes first and starts at z = 0 like the main body, so the two
            // overlap rather than stack. Example: D=20, H=30, DA=40, T=6 gives "CYLINDER 0 0 0 0 0
            // 6 40" then "CYLINDER 0 0 0 0 0 30 20"; double.ToString follows the current culture's
            // decimal separator.
            if (DA > 0 && T > 0)
            {
                d += "CYLINDER 0 0 " + z.ToString() + " 0 0 " + (z + T).ToString() + " " + DA.ToString() + Environment.NewLine;
            }
            d += "CYLINDER 0 0 " + z.ToString() + " 0 0 " + (z + H).ToString() + " " + D.ToString() + Environment.NewLine;
            z += H;
            return d;
        }


        public override void UpdateCommandValues(IQuataBex command)
        {

            var dict = command.ARTIFACT_INFO;
            if (dict == null)
                return;

             // Without a base the radius is half of D; with one it is half of DA and the height
             // used for clearances drops by T.
             double artifactBaseRadius = D / 2.0;
            double artifactHeight = H;
            if (DA > 0 && T > 0)
            {
                artifactBaseRadius = DA / 2.0;
                artifactHeight = artifactHeight - T;
            }

            command.Set(dict.TheoLength.Id, this.H);
            command.Set(dict.TheoDiameter.Id, this.D);
            command.Set(dict.MeasLength.Id, this.H);
            command.Set(dict.MeasDiameter.Id, this.D);

            // Base radius and height are written only when the command already has those keys,
            // since this class never adds them; T is written even when no base exists.
            if (command.Contains("ArtifactBaseRadius"))
                command.Set("ArtifactBaseRadius", artifactBaseRadius);
            if (command.Contains("ArtifactBaseHeight"))
                command.Set("ArtifactBaseHeight", this.T);

            // Both clearances are a third of the height left after the base. Example: H=30, T=6,
            // DA=40 gives artifactHeight 24, clearances of 8 each and a base radius of 20.
            command.Set(dict.TopClearanceDistance.Id, artifactHeight / 3.0);
            command.Set(dict.BottomClearanceDistance.Id, artifactHeight / 3.0);

            // Sampling settings are fixed and do not depend on the part's dimensions.
            command.Set(dict.NumberOfLevels.Id, 2);
            command.Set(dict.NumberOfPointsPerLevel.Id, 3);
            command.Set(dict.StartAngle.Id, 0.0);
            command.Set(dict.SpanAngle.Id, 140.0);
            command.Set(dict.StartAngle2.Id, 50.0);
        }

        public override string Type
        {
            get
            {
                return "Zylinder";
            }
        }
    }

    /// <summary>
    /// D2 is the diameter at z = 0 and D1 the diameter at the top, as the CONE line and the
    /// Theo/Meas mapping below show.
    /// </summary>
    public class StandardPartCone : StandardPartBase
    {
        public double D1;
        public double D2;
        public double H;
        public double DA;
        public double T;
        public double R;

        public StandardPartCone(string name, string description) : base(name, description)
        { }

        public override string GetFixtureDescription()
        {
            double z = 0.0;
            string d = "";
            if (DA > 0 && T > 0)
            {
                d += "CYLINDER 0 0 " + z.ToString() + " 0 0 " + (z + T).ToString() + " " + DA.ToString() + Environment.NewLine;
            }
            // The CONE line lists the bottom point with D2, then the top point at z + H with D1.
            d += "CONE 0 0 " + z.ToString() + " " + D2.ToString() + " 0 0 " + (z + H).ToString() + " " + D1.ToString() + Environment.NewLine;
            z += H;
            return d;
        }

        public override void UpdateCommandValues(IQuataBex command)
        {

            var dict = command.ARTIFACT_INFO;
            if (dict == null)
                return;

            // The base radius defaults to half of the bottom diameter D2, not D1.
            double artifactBaseRadius = D2 / 2.0;
            double artifactTotalHeight = H;
            if (DA > 0 && T > 0)
            {
                artifactBaseRadius = DA / 2.0;
                artifactTotalHeight = artifactTotalHeight - T;
            }

            command.Set(dict.TheoLength.Id, this.H);
            command.Set(dict.TheoDiameter.Id, this.D2);
            command.Set(dict.TheoTopDiameter.Id, this.D1);

            command.Set(dict.MeasLength.Id, this.H);
            command.Set(dict.MeasDiameter.Id, this.D2);
            command.Set(dict.MeasTopDiameter.Id, this.D1);

            if (command.Contains("ArtifactBaseRadius"))
                command.Set("ArtifactBaseRadius", artifactBaseRadius);
            if (command.Contains("ArtifactBaseHeight"))
                command.Set("ArtifactBaseHeight", this.T);


            // Clearances are unequal fractions of the height left after the base. Example: H=40,
            // T=8, DA=50 gives 32, so the top clearance is 6, the bottom 20 and the base radius
            // 25.
            command.Set(dict.TopClearanceDistance.Id, artifactTotalHeight * 0.1875);
            command.Set(dict.BottomClearanceDistance.Id, artifactTotalHeight * 0.625);

            command.Set(dict.NumberOfLevels.Id, 2);
            command.Set(dict.NumberOfPointsPerLevel.Id, 3);
            command.Set(dict.StartAngle.Id, 0.0);
            command.Set(dict.SpanAngle.Id, 140.0);
            command.Set(dict.StartAngle2.Id, 50.0);
        }

        public override string Type
        {
            get
            {
                return "Kegel";
            }
        }
    }

    public class StandardPartSphere : StandardPartBase
    {
        public double D;
        public double DA;
        public double T;

        public StandardPartSphere(string name, string description) : base(name, description)
        { }

        public override string GetFixtureDescription()
        {
            double z = 0.0;
            string d = "";
            if (DA > 0 && T > 0)
            {
                d += "CYLINDER 0 0 " + z.ToString() + " 0 0 " + (z + T).ToString() + " " + DA.ToString() + Environment.NewLine;
            }
            // The sphere line carries only a centre at z = 0 and diameter D, so a base cylinder,
            // when present, starts at the sphere's centre.
            d += "SPHERE 0 0 " + z.ToString() + " " + D.ToString() + Environment.NewLine;
            return d;
        }

        public override void UpdateCommandValues(IQuataBex command)
        {

            var dict = command.ARTIFACT_INFO;
            if (dict == null)
                return;

            // A sphere has no height here, so a base only changes the radius; the clearances below
            // are fixed numbers independent of D.
            double artifactBaseRadius = D / 2.0;
            if (DA > 0 && T > 0)
            {
                artifactBaseRadius = DA / 2.0;
            }

            command.Set(dict.TheoDiameter.Id, this.D);
            command.Set(dict.MeasDiameter.Id, this.D);

            if (command.Contains("ArtifactBaseRadius"))
                command.Set("ArtifactBaseRadius", artifactBaseRadius);
            if (command.Contains("ArtifactBaseHeight"))
                command.Set("ArtifactBaseHeight", this.T);

            command.Set(dict.TopClearanceDistance.Id, 0.0);
            command.Set(dict.BottomClearanceDistance.Id, 3.0);
            command.Set(dict.NumberOfLevels.Id, 2);
            command.Set(dict.NumberOfPointsPerLevel.Id, 4);
            command.Set(dict.StartAngle.Id, 0.0);
            command.Set(dict.SpanAngle.Id, 360.0);
            command.Set(dict.StartAngle2.Id, 50.0);
        }

        public override string Type
        {
            get
            {
                return "Kugel";
            }
        }
    }

    public class StandardPartThread : StandardPartBase
    {
        public double T;
        public double S;
        public double DA;
        public double D;
        public double Pitch;

        public StandardPartThread(string name, string description) : base(name, description) { }

        public override string Type
        {
            get
            {
                return "Gewinde";
            }
        }

        public override string GetFixtureDescription()
        {
            // A thread contributes no fixture geometry.
            return "";
        }

        public override void UpdateCommandValues(IQuataBex command)
        {

            var dict = command.ARTIFACT_INFO;
            if (dict == null)
                return;

            // Theoretical and measured diameters take DA, not D.
            command.Set(dict.TheoDiameter.Id, this.DA);
            command.Set(dict.MeasDiameter.Id, this.DA);

            // TheoPitch is created with a default of 0.0 when missing, so the following Set finds
            // the key.
            if (!command.Contains("TheoPitch"))
                command.Add(0.0, new ToolkitMetaData("TheoPitch", false, true, false));
            command.Set("TheoPitch", this.Pitch);
        }
    }

    public class StandardPartThreadedPost : StandardPartBase
    {
        public double T;
        public double H;
        public double DA;
        public double D;
        public double Pitch;

        public StandardPartThreadedPost(string name, string description) : base(name, description)
        { }

        public override string GetFixtureDescription()
        {
            double z = 0.0;
            string d = "";
            if (DA > 0 && T > 0)
            {
                d += "CYLINDER 0 0 " + z.ToString() + " 0 0 " + (z + T).ToString() + " " + DA.ToString() + Environment.NewLine;
            }
            d += "CYLINDER 0 0 " + z.ToString() + " 0 0 " + (z + H).ToString() + " " + D.ToString() + Environment.NewLine;
            z += H;
            return d;
        }

        public override void UpdateCommandValues(IQuataBex command)
        {

            var dict = command.ARTIFACT_INFO;
            if (dict == null)
                return;

            double artifactBaseRadius = D / 2.0;
            if (DA > 0 && T > 0)
            {
                artifactBaseRadius = DA / 2.0;
            }

            command.Set(dict.TheoLength.Id, this.H);
            command.Set(dict.TheoDiameter.Id, this.D);
            command.Set(dict.MeasLength.Id, this.H);
            command.Set(dict.MeasDiameter.Id, this.D);

            // Unlike the cylinder, cone and sphere, this part adds the base keys when missing, so
            // they are always written; the clearances below are fixed and are not reduced by T.
            if (!command.Contains("ArtifactBaseRadius"))
                command.Add(0.0, new ToolkitMetaData("ArtifactBaseRadius", false, true, false));
            command.Set("ArtifactBaseRadius", artifactBaseRadius);
            if (!command.Contains("ArtifactBaseHeight"))
                command.Add(0.0, new ToolkitMetaData("ArtifactBaseHeight", false, true, false));
            command.Set("ArtifactBaseHeight", this.T);

            if (!command.Contains("TheoPitch"))
                command.Add(0.0, new ToolkitMetaData("TheoPitch", false, true, false));
            command.Set("TheoPitch", this.Pitch);

            command.Set(dict.TopClearanceDistance.Id, 3.0);
            command.Set(dict.BottomClearanceDistance.Id, 3.0);

            // Three levels are used here, against two for the cylinder, cone and sphere.
            command.Set(dict.NumberOfLevels.Id, 3);
            command.Set(dict.NumberOfPointsPerLevel.Id, 3);
            command.Set(dict.StartAngle.Id, 0.0);
            command.Set(dict.SpanAngle.Id, 140.0);
            command.Set(dict.StartAngle2.Id, 50.0);
        }

        public override string Type
        {
            get
            {
                return "Gewindestift";
            }
        }
    }
}
