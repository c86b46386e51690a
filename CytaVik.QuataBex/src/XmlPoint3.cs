using System;
using System.Xml.Serialization;
using CytaVik.Toolkit.MathTools;

/// <summary>XmlPoint3 extends the very simple Point3 object with string-parsing and serialization capabilities.</summary>
public class XmlPoint3 {

    /// <summary>Setup this XmlPoint3 with a null point.</summary>
    public XmlPoint3() {
    }

    /// <summary>Setup this XmlPoint3 with a custom point.</summary>
    public XmlPoint3(Point3 Point) {
        m_Point = Point;
    }

    /// <summary>Setup this XmlPoint3 from a string.</summary>
    public XmlPoint3(string PointString) {
        PointSetter(PointString);
    }

    /// <summary>Access to the underlying Point3.</summary>
    [XmlIgnore]
    public Point3 Point {
        get { return m_Point; }
        set { m_Point = value; }
    }

    /// <summary>Access to the underlying point as text (i.e., "2.3, -4, 15").</summary>
    [XmlAttribute("Point")]
    public string PointText {
        get { return PointGetter(); }
        set { PointSetter(value); }
    }

    /// <summary>Takes a comma-delimited string, parses it, and sets this Point3 accordingly.</summary>
    private void PointSetter(string value) {
        // Empty string = null point
        if (string.IsNullOrEmpty(value)) {
            Point = null;
            return;
        }

        // Parse the comma-delimited string
        string[] parts = value.Split(new Char[] { ',' });
        Double X = Double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
        Double Y = Double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
        Double Z = Double.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
        Point = new Point3(X, Y, Z);
    }

    /// <summary>Takes this Point3, and converts it to a comma-delimited string.</summary>
    private string PointGetter() {
        // NULL = empty string
        if (Point == (Point3)null) {
            // A null point is written as an empty string, which reads back as null.
            return string.Empty;
        }

        // Point = comma-delimited string
        return Point.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + Point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
                                                   Point.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    #region Support for Casting
    /// <summary>Used to cast XmlPoint3 as Point3.</summary>
    public static implicit operator Point3(XmlPoint3 Point) { return Point.Point; }

    /// <summary>Used to cast Point3 into an XmlPoint3.</summary>
    public static implicit operator XmlPoint3(Point3 Point) { return new XmlPoint3(Point); }
    #endregion

    // Internal storage
    private Point3 m_Point;

}
