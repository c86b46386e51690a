using System.Drawing;
using System.Xml.Serialization;

/// <summary>XmlColor extends the very simple color object with simple, clean serialization.</summary>
public class XmlColor {

    /// <summary>Setup an empty XmlColor.</summary>
    public XmlColor() {}

    /// <summary>Setup this XmlColor with a custom color.</summary>
    public XmlColor(Color color) {
        m_color = color;
    }

    /// <summary>Setup this XmlColor from a string.</summary>
    public XmlColor(string colorText) {
        ColorSetter(colorText);
    }

    /// <summary>Access to the underlying color.</summary>
    [XmlIgnore]
    public Color Color {
        get { return m_color; }
        set { m_color = value; }
    }

    /// <summary>Access to the underlying color as text in the HMTL form "#ffffff".</summary>
    [XmlAttribute]
    public string ColorHtml {
        // Known colors may be written as names rather than "#rrggbb", and FromHtml accepts both
        // forms. Alpha is not kept.
        get { return ColorGetter(); }
        set { ColorSetter(value); }
    }

    /// <summary>Takes an HTML-formated color, parses it, and sets this color accordingly.</summary>
    private void ColorSetter(string value) {
        Color = ColorTranslator.FromHtml(value);
    }

    /// <summary>Takes this color, and converts it to an HTML-formated string.</summary>
    private string ColorGetter() {
        return ColorTranslator.ToHtml(Color);
    }

    #region Support for Casting
    /// <summary>Casting an XmlColor into a Color.</summary>
    public static implicit operator Color(XmlColor colorEx) { return colorEx.Color; }

    /// <summary>Casting a Color into an XmlColor.</summary>
    public static implicit operator XmlColor(Color color) { return new XmlColor(color); }
    #endregion

    private Color m_color;
}
