namespace CytaVik.QuataBex
{
  using System.ComponentModel;
  using System.Xml.Serialization;

  /// <summary>Represents the collection of measuring settings for selected artifact or dialog.</summary>
  public partial class XmlDialogSettings
  {
    /// <summary>Gets or sets the positive tolerance value the X dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDPlusTol_X")]
    [DefaultValue(0.5)]
    public double VWLDPlusTol_X { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the Y dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDPlusTol_Y")]
    [DefaultValue(0.5)]
    public double VWLDPlusTol_Y { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the Z dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDPlusTol_Z")]
    [DefaultValue(0.5)]
    public double VWLDPlusTol_Z { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDRELATIVEMEASUREFEATURE")]
    [DefaultValue("")]
    public string VWLDRELATIVEMEASUREFEATURE { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the X dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDRELATIVEMEASUREFEATUREX")]
    [DefaultValue("")]
    public string VWLDRELATIVEMEASUREFEATUREX { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the Y dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDRELATIVEMEASUREFEATUREY")]
    [DefaultValue("")]
    public string VWLDRELATIVEMEASUREFEATUREY { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the Z dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDRELATIVEMEASUREFEATUREZ")]
    [DefaultValue("")]
    public string VWLDRELATIVEMEASUREFEATUREZ { get; set; }

    /// <summary>Gets or sets the Thickness Toggle value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDTHICKNESSTOGGLE")]
    [DefaultValue(0)]
    public int VWLDTHICKNESSTOGGLE { get; set; }

    /// <summary>Gets or sets the thickness value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDTHICKNESS")]
    [DefaultValue(0.0)]
    public double VWLDTHICKNESS { get; set; }

    /// <summary>Gets or sets the value to indicated user wants using symmetrical part value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDSYMMETRICAL")]
    [DefaultValue(false)]
    public bool VWLDSYMMETRICAL { get; set; }

    /// <summary>Gets or sets the safe value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDSAFEDISTANCE")]
    [DefaultValue(9)]
    public double VWLDSAFEDISTANCE { get; set; }

    /// <summary>Gets or sets the Shank Offset value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDSHANKOFFSET")]
    [DefaultValue(10)]
    public double VWLDSHANKOFFSET { get; set; }

    /// <summary>Gets or sets the Skip value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDSkip")]
    [DefaultValue(false)]
    public bool VWLDSkip { get; set; }

    /// <summary>Gets or sets the Span Angle value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDSPANANGLE")]
    [DefaultValue(140)]
    public double VWLDSPANANGLE { get; set; }

    /// <summary>Gets or sets the Start Angle value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDSTARTANGLE")]
    [DefaultValue(70)]
    public double VWLDSTARTANGLE { get; set; }

    /// <summary>Gets or sets the Theodiameter value for Line Edge. This will cover the diameter or long or short, depending on which part and how the probe sizer is set.</summary>
    [XmlElement(ElementName = "VWLDTHEODIAMETER")]
    [DefaultValue(0)]
    public double VWLDTHEODIAMETER { get; set; }

    /// <summary>Gets or sets the top clearance value for Line Edge..</summary>
    [XmlElement(ElementName = "VWLDTOPCLEARANCEDISTANCE")]
    [DefaultValue(3)]
    public double VWLDTOPCLEARANCEDISTANCE { get; set; }

    /// <summary>Gets or sets the top plane spacer value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLDTOPPLANESPACER")]
    [DefaultValue(-2)]
    public double VWLDTOPPLANESPACER { get; set; }

    /// <summary>Gets or sets the name of the Point Cloud value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEPOINTCLOUDNAME")]
    [DefaultValue("")]
    public string VWLEPOINTCLOUDNAME { get; set; }

    /// <summary>Gets or sets the smoothing faction value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLESMOOTHINGFACTOR")]
    [DefaultValue(0.007)]
    public double VWLESMOOTHINGFACTOR { get; set; }

    /// <summary>Gets or sets the max distance between points value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMAXDISTBETWEENPOINTS")]
    [DefaultValue(1.0)]
    public double VWLEMAXDISTBETWEENPOINTS { get; set; }

    /// <summary>Gets or sets the max rms for a line value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMAXAVGDISTANCE")]
    [DefaultValue(0.3)]
    public double VWLEMAXAVGDISTANCE { get; set; }

    /// <summary>Gets or sets the value to inicate to re-compute or not the artifact value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEFORCECOMPUTATION")]
    [DefaultValue(false)]
    public bool VWLEFORCECOMPUTATION { get; set; }

    /// <summary>Gets or sets the alignment type mode for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEALIGNMENTTYPE")]
    [DefaultValue("_")]
    public string VWLEALIGNMENTTYPE { get; set; }

    /// <summary>Gets or sets the artifact value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEARTIFACT")]
    [DefaultValue("")]
    public string VWLEARTIFACT { get; set; }

    /// <summary>Gets or sets the next counter value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLECOUNTER")]
    [DefaultValue(1)]
    public int VWLECOUNTER { get; set; }

    /// <summary>Gets or sets the diameter1 value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEDIAMETER")]
    [DefaultValue(10)]
    public double VWLEDIAMETER { get; set; }

    /// <summary>Gets or sets the diameter2 value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEDIAMETER2")]
    [DefaultValue(10)]
    public double VWLEDIAMETER2 { get; set; }

    /// <summary>Gets or sets the RuleString value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEERuleString")]
    [DefaultValue("_")]
    public string VWLEERuleString { get; set; }

    /// <summary>Gets or sets the hole check distance value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEHOLE_CHECKDISTANCESTAMPED")]
    [DefaultValue(2)]
    public double VWLEHOLE_CHECKDISTANCESTAMPED { get; set; }

    /// <summary>Gets or sets the value to indicated user wants to check or not the measured hole for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEHOLE_CHECKSTAMPED")]
    [DefaultValue(true)]
    public bool VWLEHOLE_CHECKSTAMPED { get; set; }

    /// <summary>Gets or sets the holes search for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEHOLE_SEARCH")]
    [DefaultValue(1)]
    public int VWLEHOLE_SEARCH { get; set; }

    /// <summary>Gets or sets the show error value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEHOLE_SHOWERRORMESSAGEIFNOTSTAMPED")]
    [DefaultValue(true)]
    public bool VWLEHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the RT dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEIsDimensionRT")]
    [DefaultValue(false)]
    public bool VWLEIsDimensionRT { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the X dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEIsDimensionX")]
    [DefaultValue(false)]
    public bool VWLEIsDimensionX { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the Y dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEIsDimensionY")]
    [DefaultValue(false)]
    public bool VWLEIsDimensionY { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the Z dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEIsDimensionZ")]
    [DefaultValue(false)]
    public bool VWLEIsDimensionZ { get; set; }

    /// <summary>Gets or sets the skip value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLELE_SKIP")]
    [DefaultValue(false)]
    public bool VWLELE_SKIP { get; set; }

    /// <summary>Gets or sets the length value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLELENGTH")]
    [DefaultValue(10)]
    public double VWLELENGTH { get; set; }

    /// <summary>Gets or sets the long line depth for Line Edge.</summary>
    [XmlElement(ElementName = "VWLELONGDEPTH")]
    [DefaultValue(3.5)]
    public double VWLELONGDEPTH { get; set; }

    /// <summary>Gets or sets the long spacer line depth for Line Edge.</summary>
    [XmlElement(ElementName = "VWLELONGSPACER")]
    [DefaultValue(5)]
    public double VWLELONGSPACER { get; set; }

    /// <summary>Gets or sets the measurement type mode for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMEASUREMENTTYPE")]
    [DefaultValue("M")]
    public string VWLEMEASUREMENTTYPE { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the RT dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMinusTol_RT")]
    [DefaultValue(-0.5)]
    public double VWLEMinusTol_RT { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the X dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMinusTol_X")]
    [DefaultValue(-0.5)]
    public double VWLEMinusTol_X { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the Y dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMinusTol_Y")]
    [DefaultValue(-0.5)]
    public double VWLEMinusTol_Y { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the Z dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMinusTol_Z")]
    [DefaultValue(-0.5)]
    public double VWLEMinusTol_Z { get; set; }

    /// <summary>Gets or sets the naming rule type value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLENAMINGRULETYPE")]
    [DefaultValue(1)]
    public int VWLENAMINGRULETYPE { get; set; }

    /// <summary>Gets or sets the pitch value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEPITCH")]
    [DefaultValue(0)]
    public double VWLEPITCH { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the RT dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEPlusTol_RT")]
    [DefaultValue(0.5)]
    public double VWLEPlusTol_RT { get; set; }

    /// <summary>Gets or sets the positive tolerance value the X dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEPlusTol_X")]
    [DefaultValue(0.5)]
    public double VWLEPlusTol_X { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the Y dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEPlusTol_Y")]
    [DefaultValue(0.5)]
    public double VWLEPlusTol_Y { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the Z dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEPlusTol_Z")]
    [DefaultValue(0.5)]
    public double VWLEPlusTol_Z { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLERELATIVEMEASUREFEATURE")]
    [DefaultValue("")]
    public string VWLERELATIVEMEASUREFEATURE { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the X dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLERELATIVEMEASUREFEATUREX")]
    [DefaultValue("")]
    public string VWLERELATIVEMEASUREFEATUREX { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the Y dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLERELATIVEMEASUREFEATUREY")]
    [DefaultValue("")]
    public string VWLERELATIVEMEASUREFEATUREY { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the Z dimension for Line Edge.</summary>
    [XmlElement(ElementName = "VWLERELATIVEMEASUREFEATUREZ")]
    [DefaultValue("")]
    public string VWLERELATIVEMEASUREFEATUREZ { get; set; }

    /// <summary>Gets or sets the Thickness Toggle value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLETHICKNESSTOGGLE")]
    [DefaultValue(0)]
    public int VWLETHICKNESSTOGGLE { get; set; }

    /// <summary>Gets or sets the thickness value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLETHICKNESS")]
    [DefaultValue(0.0)]
    public double VWLETHICKNESS { get; set; }

    /// <summary>Gets or sets the value to indicated user wants using symmetrical part value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLESYMMETRICAL")]
    [DefaultValue(false)]
    public bool VWLESYMMETRICAL { get; set; }

    /// <summary>Gets or sets the safe value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLESAFEDISTANCE")]
    [DefaultValue(9)]
    public double VWLESAFEDISTANCE { get; set; }

    /// <summary>Gets or sets the Shank Offset value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLESHANKOFFSET")]
    [DefaultValue(10)]
    public double VWLESHANKOFFSET { get; set; }

    /// <summary>Gets or sets the short height value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLESHORTDEPTH")]
    [DefaultValue(0.3)]
    public double VWLESHORTDEPTH { get; set; }

    /// <summary>Gets or sets the short spacer height value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLESHORTSPACER")]
    [DefaultValue(3)]
    public double VWLESHORTSPACER { get; set; }

    /// <summary>Gets or sets the Start Angle value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLESTARTANGLE")]
    [DefaultValue(0)]
    public double VWLESTARTANGLE { get; set; }

    /// <summary>Gets or sets the Theodiameter value for Line Edge. This will cover the diameter or long or short, depending on which part and how the probe sizer is set.</summary>
    [XmlElement(ElementName = "VWLETHEODIAMETER")]
    [DefaultValue(0)]
    public double VWLETHEODIAMETER { get; set; }

    /// <summary>Gets or sets the measurement type mode for optional tactile for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEMEASUREMENTTYPEOPTTACT")]
    [DefaultValue(1)]
    public int VWLEMEASUREMENTTYPEOPTTACT { get; set; }

    /// <summary>Gets or sets the cylinder1 value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLECYLINDER1")]
    [DefaultValue(3.0)]
    public double VWLECYLINDER1 { get; set; }

    /// <summary>Gets or sets the cylinder2 value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLECYLINDER2")]
    [DefaultValue(5.0)]
    public double VWLECYLINDER2 { get; set; }

    /// <summary>Gets or sets the from above value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEFROMABOVE")]
    [DefaultValue(2.0)]
    public double VWLEFROMABOVE { get; set; }

    /// <summary>Gets or sets the from below value for Line Edge.</summary>
    [XmlElement(ElementName = "VWLEFROMBELOW")]
    [DefaultValue(2.0)]
    public double VWLEFROMBELOW { get; set; }

    /// <summary>Gets or sets the name of the Point Cloud value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFPOINTCLOUDNAME")]
    [DefaultValue("")]
    public string VWLFPOINTCLOUDNAME { get; set; }

    /// <summary>Gets or sets the alignment type mode for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFALIGNMENTTYPE")]
    [DefaultValue("_")]
    public string VWLFALIGNMENTTYPE { get; set; }

    /// <summary>Gets or sets the artifact value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFARTIFACT")]
    [DefaultValue("")]
    public string VWLFARTIFACT { get; set; }

    /// <summary>Gets or sets the base plane spacer value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFBASEPLANESPACER")]
    [DefaultValue(3)]
    public double VWLFBASEPLANESPACER { get; set; }

    /// <summary>Gets or sets the bottom clearance value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFBOTTOMCLEARANCEDISTANCE")]
    [DefaultValue(1)]
    public double VWLFBOTTOMCLEARANCEDISTANCE { get; set; }

    /// <summary>Gets or sets the next counter value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFCOUNTER")]
    [DefaultValue(1)]
    public int VWLFCOUNTER { get; set; }

    /// <summary>Gets or sets the diameter1 value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFDIAMETER")]
    [DefaultValue(10)]
    public double VWLFDIAMETER { get; set; }

    /// <summary>Gets or sets the diameter2 value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFDIAMETER2")]
    [DefaultValue(10)]
    public double VWLFDIAMETER2 { get; set; }

    /// <summary>Gets or sets the RuleString value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFERuleString")]
    [DefaultValue("_")]
    public string VWLFERuleString { get; set; }

    /// <summary>Gets or sets the find spacer value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFFINDSPACER")]
    [DefaultValue(5)]
    public double VWLFFINDSPACER { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the RT dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFIsDimensionRT")]
    [DefaultValue(false)]
    public bool VWLFIsDimensionRT { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the X dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFIsDimensionX")]
    [DefaultValue(false)]
    public bool VWLFIsDimensionX { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the Y dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFIsDimensionY")]
    [DefaultValue(false)]
    public bool VWLFIsDimensionY { get; set; }

    /// <summary>Gets or sets the value to indicated to compute or not to compute the Z dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFIsDimensionZ")]
    [DefaultValue(false)]
    public bool VWLFIsDimensionZ { get; set; }

    /// <summary>Gets or sets the length value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFLENGTH")]
    [DefaultValue(10)]
    public double VWLFLENGTH { get; set; }

    /// <summary>Gets or sets the measurement type mode for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFMEASUREMENTTYPE")]
    [DefaultValue("M")]
    public string VWLFMEASUREMENTTYPE { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the RT dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFMinusTol_RT")]
    [DefaultValue(-0.5)]
    public double VWLFMinusTol_RT { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the X dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFMinusTol_X")]
    [DefaultValue(-0.5)]
    public double VWLFMinusTol_X { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the Y dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFMinusTol_Y")]
    [DefaultValue(-0.5)]
    public double VWLFMinusTol_Y { get; set; }

    /// <summary>Gets or sets the negative tolerance value in the Z dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFMinusTol_Z")]
    [DefaultValue(-0.5)]
    public double VWLFMinusTol_Z { get; set; }

    /// <summary>Gets or sets the naming rule type value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFNAMINGRULETYPE")]
    [DefaultValue(1)]
    public int VWLFNAMINGRULETYPE { get; set; }

    /// <summary>Gets or sets the pitch value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFPITCH")]
    [DefaultValue(0)]
    public double VWLFPITCH { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the RT dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFPlusTol_RT")]
    [DefaultValue(0.5)]
    public double VWLFPlusTol_RT { get; set; }

    /// <summary>Gets or sets the positive tolerance value the X dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFPlusTol_X")]
    [DefaultValue(0.5)]
    public double VWLFPlusTol_X { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the Y dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFPlusTol_Y")]
    [DefaultValue(0.5)]
    public double VWLFPlusTol_Y { get; set; }

    /// <summary>Gets or sets the positive tolerance value in the Z dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFPlusTol_Z")]
    [DefaultValue(0.5)]
    public double VWLFPlusTol_Z { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFRELATIVEMEASUREFEATURE")]
    [DefaultValue("")]
    public string VWLFRELATIVEMEASUREFEATURE { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the X dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFRELATIVEMEASUREFEATUREX")]
    [DefaultValue("")]
    public string VWLFRELATIVEMEASUREFEATUREX { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the Y dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFRELATIVEMEASUREFEATUREY")]
    [DefaultValue("")]
    public string VWLFRELATIVEMEASUREFEATUREY { get; set; }

    /// <summary>Gets or sets the Relative Measure Feature name value for the Z dimension for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFRELATIVEMEASUREFEATUREZ")]
    [DefaultValue("")]
    public string VWLFRELATIVEMEASUREFEATUREZ { get; set; }

    /// <summary>Gets or sets the Thickness Toggle value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFTHICKNESSTOGGLE")]
    [DefaultValue(0)]
    public int VWLFTHICKNESSTOGGLE { get; set; }

    /// <summary>Gets or sets the thickness value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFTHICKNESS")]
    [DefaultValue(0.0)]
    public double VWLFTHICKNESS { get; set; }

    /// <summary>Gets or sets the value to indicated user wants using symmetrical part value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFSYMMETRICAL")]
    [DefaultValue(false)]
    public bool VWLFSYMMETRICAL { get; set; }

    /// <summary>Gets or sets the safe value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFSAFEDISTANCE")]
    [DefaultValue(9)]
    public double VWLFSAFEDISTANCE { get; set; }

    /// <summary>Gets or sets the Shank Offset value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFSHANKOFFSET")]
    [DefaultValue(10)]
    public double VWLFSHANKOFFSET { get; set; }

    /// <summary>Gets or sets the Skip value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFSkip")]
    [DefaultValue(false)]
    public bool VWLFSkip { get; set; }

    /// <summary>Gets or sets the Span Angle value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFSPANANGLE")]
    [DefaultValue(140)]
    public double VWLFSPANANGLE { get; set; }

    /// <summary>Gets or sets the Start Angle value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFSTARTANGLE")]
    [DefaultValue(70)]
    public double VWLFSTARTANGLE { get; set; }

    /// <summary>Gets or sets the Theodiameter value for Line Fit. This will cover the diameter or long or short, depending on which part and how the probe sizer is set.</summary>
    [XmlElement(ElementName = "VWLFTHEODIAMETER")]
    [DefaultValue(0)]
    public double VWLFTHEODIAMETER { get; set; }

    /// <summary>Gets or sets the top clearance value for Line Fit..</summary>
    [XmlElement(ElementName = "VWLFTOPCLEARANCEDISTANCE")]
    [DefaultValue(1)]
    public double VWLFTOPCLEARANCEDISTANCE { get; set; }

    /// <summary>Gets or sets the top plane spacer value for Line Fit.</summary>
    [XmlElement(ElementName = "VWLFTOPPLANESPACER")]
    [DefaultValue(-2)]
    public double VWLFTOPPLANESPACER { get; set; }

    /// <summary>Gets or sets the name of the Point Cloud value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGPOINTCLOUDNAME")]
    [DefaultValue("")]
    public string VWLGPOINTCLOUDNAME { get; set; }

    /// <summary>Gets or sets the alignment type mode for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGALIGNMENTTYPE")]
    [DefaultValue("_")]
    public string VWLGALIGNMENTTYPE { get; set; }

    /// <summary>Gets or sets the artifact value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGARTIFACT")]
    [DefaultValue("")]
    public string VWLGARTIFACT { get; set; }

    /// <summary>Gets or sets the base plane spacer value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGBASEPLANESPACER")]
    [DefaultValue(3)]
    public double VWLGBASEPLANESPACER { get; set; }

    /// <summary>Gets or sets the bottom clearance value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGBOTTOMCLEARANCEDISTANCE")]
    [DefaultValue(1)]
    public double VWLGBOTTOMCLEARANCEDISTANCE { get; set; }

    /// <summary>Gets or sets the next counter value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGCOUNTER")]
    [DefaultValue(1)]
    public int VWLGCOUNTER { get; set; }

    /// <summary>Gets or sets the diameter1 value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGDIAMETER")]
    [DefaultValue(10)]
    public double VWLGDIAMETER { get; set; }

    /// <summary>Gets or sets the diameter2 value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGDIAMETER2")]
    [DefaultValue(10)]
    public double VWLGDIAMETER2 { get; set; }

    /// <summary>Gets or sets the RuleString value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGERuleString")]
    [DefaultValue("_")]
    public string VWLGERuleString { get; set; }

    /// <summary>Gets or sets the find spacer value for Line Fit with Std.</summary>
    [XmlElement(ElementName = "VWLGFINDSPACER")]
    [DefaultValue(5)]
    public double VWLGFINDSPACER { get; set; }
  }
}
