using CytaVik.Toolkit.MathTools;


namespace CytaVik.QuataBex
{
    #region VWMPAlignment

    public interface IVWMPAlignment
    {
        /// <summary>
        /// The active alignment, which the localize methods use.
        /// </summary>
        BaseAlignment Current
        {
            get;
            set;
        }

        /// <summary>
        /// Number of alignments that have been added.
        /// </summary>
        int Count { get; }

        void Add(BaseAlignment newAlignment);

        #region Tranformations

        /// <summary>
        /// Add translation transformation
        /// </summary>
        /// <param name="name"></param>
        /// <param name="deltaX"></param>
        /// <param name="deltaY"></param>
        /// <param name="deltaZ"></param>
        void AddTransValue(string name, double deltaX, double deltaY, double deltaZ);
        /// <summary>
        /// Add translation transformation
        /// </summary>
        /// <param name="name"></param>
        /// <param name="delta"></param>
        void AddTransValue(string name, Point3 delta);

        /// <summary>
        /// Add rotation transformation about the X-Axis
        /// </summary>
        /// <param name="name"></param>
        /// <param name="angle"></param>
        void AddRotateXValue(string name, double angle);

        /// <summary>
        /// Add rotation transformation about the Y-Axis
        /// </summary>
        /// <param name="name"></param>
        /// <param name="angle"></param>
        void AddRotateYValue(string name, double angle);

        /// <summary>
        /// Add rotation transformation about the Z-Axis
        /// </summary>
        /// <param name="name"></param>
        /// <param name="angle"></param>
        void AddRotateZValue(string name, double angle);

        /// <summary>
        /// Each of these rotates about the first named axis so that dir lines up with the target
        /// axis, and returns the angle it applied.
        /// </summary>
        double RotateAroundYToXPlusDir(string name, Point3 dir);
        double RotateAroundZToXPlusDir(string name, Point3 dir);
        double RotateAroundXToYPlusDir(string name, Point3 dir);
        double RotateAroundZToYPlusDir(string name, Point3 dir);
        double RotateAroundXToZPlusDir(string name, Point3 dir);
        double RotateAroundYToZPlusDir(string name, Point3 dir);

        /// <summary>
        /// Same as the group above, except dir is aligned with the negative direction of the target
        /// axis.
        /// </summary>
        double RotateAroundYToXMinusDir(string name, Point3 dir);
        double RotateAroundZToXMinusDir(string name, Point3 dir);
        double RotateAroundXToYMinusDir(string name, Point3 dir);
        double RotateAroundZToYMinusDir(string name, Point3 dir);
        double RotateAroundXToZMinusDir(string name, Point3 dir);
        double RotateAroundYToZMinusDir(string name, Point3 dir);
        
        #endregion

        #region Alignment
        /// <summary>
        /// Angle1/Angle2 with Axis1/Axis2 give the rotations chosen by the last alignment to an
        /// axis.
        /// </summary>
        double Angle1 { get; }
        double Angle2 { get; }
        VectorMath.eAxis Axis1 { get; }
        VectorMath.eAxis Axis2 { get; }

        /// <summary>
        /// Aligning to major axis by two translations and up to three rotations
        /// about the global coordinate axes
        /// </summary>
        /// <param name="Vector">Vector refering the target</param>
        /// <param name="Name1">Name for eventually first rotation</param>
        /// <param name="Name2">Name for eventually second rotation</param>
        /// <returns>Major axis</returns>
        VectorMath.eSignedAxis AlignToMajorAxis(Point3 Vector, string Name1, string Name2);

        /// <summary>
        /// Aligning to a axis by two translations and up to three rotations
        /// about the global axes
        /// </summary>
        /// <param name="Vector">Vector refering the target</param>
        /// <param name="SignedMajorAxis">SignedMajorAxis</param>
        /// <param name="Name1">Name for eventually first rotation</param>
        /// <param name="Name2">Name for eventually second rotation</param>
        void AlignToAxis(Point3 Vector, VectorMath.eSignedAxis SignedMajorAxis, string Name1, string Name2);

        /// <summary>
        /// Takes angles that are already known, so an alignment can be rebuilt without the source
        /// vector.
        /// </summary>
        void AlignToAxis(VectorMath.eSignedAxis SignedMajorAxis, double Angle1, double Angle2, string Name1, string Name2);

        /// <summary>
        /// Adds one rotation, named Name1, that turns Vector1 onto Vector2.
        /// </summary>
        void AlignAroundVectorToVector(Point3 Vector1, Point3 Vector2, string Name1);


        #endregion

        bool Exists(string name);
        /// <summary>
        /// Makes the alignment with this name the current one; returns false when no such name
        /// exists.
        /// </summary>
        bool Recall(string Name);

        /// <summary>
        /// Maps a global point or vector into the current alignment; points take the translations,
        /// vectors only the rotations.
        /// </summary>
        Point3 GetLocalizedPoint(Point3 point);
        Point3 GetLocalizedVector(Point3 vector);
        /// <summary>
        /// Maps back to global coordinates from the alignment with the given name, not from the
        /// current one.
        /// </summary>
        Point3 GetGlobalizedPoint(Point3 point, string Alignmentname = "");
        Point3 GetGlobalizedVector(Point3 vector, string Alignmentname = "");

        void Clear();
    }

    #endregion

}
