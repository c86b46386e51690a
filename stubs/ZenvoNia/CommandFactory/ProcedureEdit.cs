// Stand-in for the ZenvoNia host SDK: how the host's procedure editor shows the parameters of a step.
using System;
using CytaVik.Toolkit.Command.Alignments;
using CytaVik.Toolkit.PartProgram;

namespace CytaVik.Toolkit.Command.CommandFactory.Internal
{
    /// <summary>
    /// Attributes that tell the procedure editor which form field edits a parameter.
    /// </summary>
    public class ProcedureEdit
    {
        /// <summary>Values a form field takes from the parameter.</summary>
        public enum FormFieldParameterKeys
        {
            Name,
            Alias,
        }

        /// <summary>The field type that edits the parameter, and its range.</summary>
        [AttributeUsage(AttributeTargets.Parameter)]
        public class FormFieldTypeAttribute : Attribute
        {
            public FormFieldTypeAttribute(Type fieldType)
            {
                FieldType = fieldType;
            }

            public Type FieldType { get; }

            public double MinValue { get; set; } = double.MinValue;

            public double MaxValue { get; set; } = double.MaxValue;
        }

        /// <summary>The values the field takes from the parameter.</summary>
        [AttributeUsage(AttributeTargets.Parameter)]
        public class FormFieldParametersAttribute : Attribute
        {
            public FormFieldParametersAttribute(params FormFieldParameterKeys[] keys)
            {
                Keys = keys;
            }

            public FormFieldParameterKeys[] Keys { get; }
        }

        /// <summary>The unit (a UnitType) the field shows its value in.</summary>
        [AttributeUsage(AttributeTargets.Parameter)]
        public class FormFieldUnitAttribute : Attribute
        {
            public FormFieldUnitAttribute(int unit)
            {
                Unit = unit;
            }

            public int Unit { get; }
        }
    }

    /// <summary>A field for a number or the name of a parameter that holds one.</summary>
    public class FormFieldDoubleOrParameter
    {
    }

    /// <summary>A field for a yes/no value or the name of a parameter that holds one.</summary>
    public class FormFieldBoolOrParameter
    {
    }

    /// <summary>A field that picks a point cloud.</summary>
    public class FormFieldPointCloud
    {
    }

    public enum UnitType
    {
        Length,
    }

    /// <summary>
    /// The alignment of the part program running on the machine. The stand-in has one machine
    /// running the part program made last, so each navigation step stays on this object.
    /// </summary>
    public class MachineAlignment
    {
        private MachineAlignment()
        {
        }

        /// <summary>The part program made last; HostPartProgram sets it.</summary>
        internal static IPartProgramManager ActivePartProgram { get; set; }

        public static MachineAlignment _Machines { get; } = new MachineAlignment();

        public MachineAlignment activeProgram() => this;

        public MachineAlignment getCurrentMachine() => this;

        public MachineAlignment getPartProgram() => this;

        public MachineAlignment getAlignment() => this;

        /// <summary>The machine-to-part transform of the running part program.</summary>
        public ITransform getCurrentTransform()
        {
            return ActivePartProgram.GetAlignment(null).MachineToPart;
        }
    }
}

namespace CytaVik.Toolkit.Fixturing
{
    /// <summary>
    /// A fixture in the host's fixture tree: where it stands on the part.
    /// </summary>
    [Serializable]
    public class Fixture
    {
        public Fixture(Guid guid, string name, string description)
        {
            Guid = guid;
            Name = name;
            Description = description;
        }

        public Guid Guid { get; }

        public string Name { get; }

        public string Description { get; }

        public ITransform CADToPart { get; set; }

        public MathTools.Point3 Location { get; set; }

        public MathTools.Point3 UpVector { get; set; }
    }
}
