using System.ComponentModel;
using System.Xml.Serialization;

namespace CytaVik.QuataBex
{
    public partial class XmlDialogSettings
    {
        #region Points (P1 P2)

        #region Point 1 (P1)

        // Allineamento Data to Design Point 1 Target 2
        [XmlElement(ElementName = "VWBDDP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDDP1T2 { get; set; }

        // Allineamento Data to Design Point 2 Target 1
        [XmlElement(ElementName = "VWBDDP2T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDDP2T1 { get; set; }

        // Allineamento Data to Design Point 2 Target 2
        [XmlElement(ElementName = "VWBDDP2T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDDP2T2 { get; set; }
        
        // Allineamento Data to Design Point 3 Target 1
        [XmlElement(ElementName = "VWBDDP3T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDDP3T1 { get; set; }

        // Allineamento Data to Design Point 3 Target 2
        [XmlElement(ElementName = "VWBDD3T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDDP3T2 { get; set; }

        // Allineamento Point Cloud Pre Probe Point 1 Target 1
        [XmlElement(ElementName = "VWBDPPP1T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDPPP1T1 { get; set; }

        // Allineamento Point Cloud Pre Probe Point 1 Target 2
        [XmlElement(ElementName = "VWBDPPP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDPPP1T2 { get; set; }

        // Allineamento Point Cloud Pre Probe Point 2 Target 1
        [XmlElement(ElementName = "VWBDPPP2T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDPPP2T1 { get; set; }

        // Allineamento Point Cloud Pre Probe Point 2 Target 2
        [XmlElement(ElementName = "VWBDPPP2T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDPPP2T2 { get; set; }

        // Allineamento Point Cloud
        [XmlElement(ElementName = "VWBDPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBDPOINTCLOUDNAME { get; set; }

        // Allineamento Sphere Diameter
        [XmlElement(ElementName = "VWBDSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWBDSPHEREDIAMETER { get; set; }
        
        // Allineamento Smoothing Factor
        [XmlElement(ElementName = "VWBDSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWBDSMOOTHINGFACTOR { get; set; }

        // Allineamento Max Distance Between Points
        [XmlElement(ElementName = "VWBDMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWBDMAXDISTBETWEENPOINTS { get; set; }

        // Allineamento Max Average Distance For Alignment
        [XmlElement(ElementName = "VWBDMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWBDMAXAVGDISTANCE { get; set; }

        // Allineamento Force Computation
        [XmlElement(ElementName = "VWBDFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBDFORCECOMPUTATION { get; set; }

        // Allineamento Measure Type Opt TACT
        [XmlElement(ElementName = "VWBDMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWBDMEASUREMENTTYPEOPTTACT { get; set; }
        
        #endregion

        #region Point 2 (P2)

        // Allineamento Point Cloud
        [XmlElement(ElementName = "VWBMPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBMPOINTCLOUDNAME { get; set; }

        // Allineamento Sphere Diameter
        [XmlElement(ElementName = "VWBMSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWBMSPHEREDIAMETER { get; set; }

        // Allineamento Smoothing Factor
        [XmlElement(ElementName = "VWBMSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWBMSMOOTHINGFACTOR { get; set; }

        // Allineamento Max Distance Between Points
        [XmlElement(ElementName = "VWBMMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWBMMAXDISTBETWEENPOINTS { get; set; }

        // Allineamento Max Average Distance For Alignment
        [XmlElement(ElementName = "VWBMMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWBMMAXAVGDISTANCE { get; set; }

        // Allineamento Force Computation
        [XmlElement(ElementName = "VWBMFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBMFORCECOMPUTATION { get; set; }

        // Allineamento Measure Type Opt TACT
        [XmlElement(ElementName = "VWBMMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWBMMEASUREMENTTYPEOPTTACT { get; set; }

        #endregion

        #region Point 3 (P3)

        // Allineamento Point Cloud
        [XmlElement(ElementName = "VWBPPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBPPOINTCLOUDNAME { get; set; }

        // Allineamento Sphere Diameter
        [XmlElement(ElementName = "VWBPSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWBPSPHEREDIAMETER { get; set; }

        // Allineamento Smoothing Factor
        [XmlElement(ElementName = "VWBPSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWBPSMOOTHINGFACTOR { get; set; }

        // Allineamento Max Distance Between Points
        [XmlElement(ElementName = "VWBPMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWBPMAXDISTBETWEENPOINTS { get; set; }

        // Allineamento Max Average Distance For Alignment
        [XmlElement(ElementName = "VWBPMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWBPMAXAVGDISTANCE { get; set; }

        // Allineamento Force Computation
        [XmlElement(ElementName = "VWBPFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBPFORCECOMPUTATION { get; set; }

        // Allineamento Measure Type Opt TACT
        [XmlElement(ElementName = "VWBPMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWBPMEASUREMENTTYPEOPTTACT { get; set; }

        #endregion

        #region Point 4 (P4)

        // Allineamento Point Cloud
        [XmlElement(ElementName = "VWACPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWACPOINTCLOUDNAME { get; set; }

        // Allineamento Sphere Diameter
        [XmlElement(ElementName = "VWACSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWACSPHEREDIAMETER { get; set; }

        // Allineamento Smoothing Factor
        [XmlElement(ElementName = "VWACSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWACSMOOTHINGFACTOR { get; set; }

        // Allineamento Max Distance Between Points
        [XmlElement(ElementName = "VWACMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWACMAXDISTBETWEENPOINTS { get; set; }

        // Allineamento Max Average Distance For Alignment
        [XmlElement(ElementName = "VWACMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWACMAXAVGDISTANCE { get; set; }

        // Allineamento Force Computation
        [XmlElement(ElementName = "VWACFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWACFORCECOMPUTATION { get; set; }

        // Allineamento Measure Type Opt TACT
        [XmlElement(ElementName = "VWACMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWACMEASUREMENTTYPEOPTTACT { get; set; }

        #endregion

        #region Point 5 (P5)

        // Allineamento Point Cloud
        [XmlElement(ElementName = "VWBNPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWBNPOINTCLOUDNAME { get; set; }

        // Allineamento Sphere Diameter
        [XmlElement(ElementName = "VWBNSPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWBNSPHEREDIAMETER { get; set; }

        // Allineamento Smoothing Factor
        [XmlElement(ElementName = "VWBNSMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWBNSMOOTHINGFACTOR { get; set; }

        // Allineamento Max Distance Between Points
        [XmlElement(ElementName = "VWBNMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWBNMAXDISTBETWEENPOINTS { get; set; }

        // Allineamento Max Average Distance For Alignment
        [XmlElement(ElementName = "VWBNMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWBNMAXAVGDISTANCE { get; set; }

        // Allineamento Force Computation
        [XmlElement(ElementName = "VWBNFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWBNFORCECOMPUTATION { get; set; }

        // Allineamento Measure Type Opt TACT
        [XmlElement(ElementName = "VWBNMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(1)]
        public int VWBNMEASUREMENTTYPEOPTTACT { get; set; }

        #endregion

        #endregion

        #region Distances (DP1 DP2 DP3 DP4 - DP5)       

        // Slice CAD In Workplane
        [XmlElement(ElementName = "VWMASliceCADInWorkplane", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMASliceCADInWorkplane { get; set; }

        // Slice Distance Snap To Grid
        [XmlElement(ElementName = "VWMASNAPTOGRID", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMASNAPTOGRID { get; set; }

        // Slice Rotation Angle
        [XmlElement(ElementName = "VWMASLICEROTATIONANGLE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMASLICEROTATIONANGLE { get; set; }

        // Distance Slice Snap To Cut Plane Enabled
        [XmlElement(ElementName = "VWMASNAPTOCUTPLANE", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMASNAPTOCUTPLANE { get; set; }

        // Horizontal Line Offset
        [XmlElement(ElementName = "VWMAHorizontalOffset", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMAHorizontalOffset { get; set; }

        // Slice Distance Single Click Selection Enabled
        [XmlElement(ElementName = "VWMASINGLECLICKSELECTION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMASINGLECLICKSELECTION { get; set; }

        // TA - Safety CAD Cutoff Distance
        [XmlElement(ElementName = "VWMACADCUTOFFDISTANCE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMACADCUTOFFDISTANCE { get; set; }

        // Distance 1 Skip/Unskip (Checkbox)
        [XmlElement(ElementName = "VWMADP1SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMADP1SKIP { get; set; }

        // Distance 1 X -
        [XmlElement(ElementName = "VWMADP1minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1minusTol_X { get; set; }

        // Distance 1 Y - 
        [XmlElement(ElementName = "VWMADP1minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1minusTol_Y { get; set; }

        // Distance 1 Z - 
        [XmlElement(ElementName = "VWMADP1minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1minusTol_Z { get; set; }

        // Distance 1 RT - 
        [XmlElement(ElementName = "VWMADP1minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1minusTol_RT { get; set; }

        // Distance 1 Euclidean Rule
        [XmlElement(ElementName = "VWMADP1ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMADP1ERuleString { get; set; }

        // Distance 1 X + 
        [XmlElement(ElementName = "VWMADP1plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1plusTol_X { get; set; }

        // Distance 1 Y + 
        [XmlElement(ElementName = "VWMADP1plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1plusTol_Y { get; set; }

        // Distance 1 Z + 
        [XmlElement(ElementName = "VWMADP1plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1plusTol_Z { get; set; }

        // Distance 1 RT + 
        [XmlElement(ElementName = "VWMADP1plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1plusTol_RT { get; set; }

        // Distance 1 Dimension X (radio button)
        [XmlElement(ElementName = "VWMADP1IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP1IsDimensionX { get; set; }

        // Distance 1 Dimension Y (radio button)
        [XmlElement(ElementName = "VWMADP1IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP1IsDimensionY { get; set; }

        // Distance 1 Dimension Z (radio button)
        [XmlElement(ElementName = "VWMADP1IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP1IsDimensionZ { get; set; }

        // Distance 1 Dimension R T (radio button)
        [XmlElement(ElementName = "VWMADP1IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP1IsDimensionRT { get; set; }

        // Distance 1 T1
        [XmlElement(ElementName = "VWMADP1T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMADP1T1 { get; set; }

        // Distance 1 T2
        [XmlElement(ElementName = "VWMADP1T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMADP1T2 { get; set; }

        // Distance 1 T3
        [XmlElement(ElementName = "VWMADP1T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMADP1T3 { get; set; }

        // Distance 2 Skip/Unskip (Checkbox)
        [XmlElement(ElementName = "VWMADP2SKIP", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMADP2SKIP { get; set; }

        // Distance 2 X -
        [XmlElement(ElementName = "VWMADP2minusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2minusTol_X { get; set; }

        // Distance 2 Y - 
        [XmlElement(ElementName = "VWMADP2minusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2minusTol_Y { get; set; }

        // Distance 2 Z - 
        [XmlElement(ElementName = "VWMADP2minusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2minusTol_Z { get; set; }

        // Distance 2 RT - 
        [XmlElement(ElementName = "VWMADP2minusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2minusTol_RT { get; set; }

        // Distance 2 Euclidean Rule
        [XmlElement(ElementName = "VWMADP2ERuleString", DataType = "string", IsNullable = false)]
        [DefaultValue("_")]
        public string VWMADP2ERuleString { get; set; }

        // Distance 2 X + 
        [XmlElement(ElementName = "VWMADP2plusTol_X", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2plusTol_X { get; set; }

        // Distance 2 Y + 
        [XmlElement(ElementName = "VWMADP2plusTol_Y", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2plusTol_Y { get; set; }

        // Distance 2 Z + 
        [XmlElement(ElementName = "VWMADP2plusTol_Z", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2plusTol_Z { get; set; }

        // Distance 2 RT + 
        [XmlElement(ElementName = "VWMADP2plusTol_RT", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2plusTol_RT { get; set; }

        // Distance 2 Dimension X (radio button)
        [XmlElement(ElementName = "VWMADP2IsDimensionX", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP2IsDimensionX { get; set; }

        // Distance 2 Dimension Y (radio button)
        [XmlElement(ElementName = "VWMADP2IsDimensionY", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP2IsDimensionY { get; set; }

        // Distance 2 Dimension Z (radio button)
        [XmlElement(ElementName = "VWMADP2IsDimensionZ", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP2IsDimensionZ { get; set; }

        // Distance 2 Dimension R T (radio button)
        [XmlElement(ElementName = "VWMADP2IsDimensionRT", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP2IsDimensionRT { get; set; }

        // Distance 2 T1
        [XmlElement(ElementName = "VWMADP2T1", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMADP2T1 { get; set; }

        // Distance 2 T2
        [XmlElement(ElementName = "VWMADP2T2", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMADP2T2 { get; set; }

        // Distance 2 T3
        [XmlElement(ElementName = "VWMADP2T3", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMADP2T3 { get; set; }

        // Distance 3 - 
        [XmlElement(ElementName = "VWMADP3minusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP3minusTol_Distance { get; set; }

        // Distance 3 +
        [XmlElement(ElementName = "VWMADP3plusTol_Distance", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP3plusTol_Distance { get; set; }

        // Distance 4/5 Measure Type Radio Button
        [XmlElement(ElementName = "VWMAMEASUREMENTTYPEOPTTACT", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMAMEASUREMENTTYPEOPTTACT { get; set; }

        // Distance 4/5 PointCloud
        [XmlElement(ElementName = "VWMAPOINTCLOUDNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMAPOINTCLOUDNAME { get; set; }

        // Distance 4/5 Sphere Diameter
        [XmlElement(ElementName = "VWMASPHEREDIAMETER", DataType = "double", IsNullable = false)]
        [DefaultValue(2.0)]
        public double VWMASPHEREDIAMETER { get; set; }

        // Distance 4/5 Smoothing Factor
        [XmlElement(ElementName = "VWMASMOOTHINGFACTOR", DataType = "double", IsNullable = false)]
        [DefaultValue(0.007)]
        public double VWMASMOOTHINGFACTOR { get; set; }

        // Distance 4/5 Max Distance Between Points
        [XmlElement(ElementName = "VWMAMAXDISTBETWEENPOINTS", DataType = "double", IsNullable = false)]
        [DefaultValue(1.0)]
        public double VWMAMAXDISTBETWEENPOINTS { get; set; }

        // Distance 4/5 Max Average Distance For Alignment
        [XmlElement(ElementName = "VWMAMAXAVGDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.3)]
        public double VWMAMAXAVGDISTANCE { get; set; }

        // Distance 4/5 Force Computation
        [XmlElement(ElementName = "VWMAFORCECOMPUTATION", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMAFORCECOMPUTATION { get; set; }

        // Distance 4 Thickness Toggle Button Selection
        [XmlElement(ElementName = "VWMATHICKNESSTOGGLE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMATHICKNESSTOGGLE { get; set; }

        // Distance 4 Thickness
        [XmlElement(ElementName = "VWMATHICKNESS", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMATHICKNESS { get; set; }
        
        // TA - CAD Safe Distance (Preventive Withdrawal)
        [XmlElement(ElementName = "VWMASAFEDISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMASAFEDISTANCE { get; set; }

        // TA - Avoidance Direction
        [XmlElement(ElementName = "VWMAAVOIDANCEMOVE", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMAAVOIDANCEMOVE { get; set; }

        // Distance 4
        [XmlElement(ElementName = "VWMADP1DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP1DISTANCE { get; set; }

        // Distance 5
        [XmlElement(ElementName = "VWMADP2DISTANCE", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP2DISTANCE { get; set; }

        // Distance 4/5 Relative Measure Feature
        [XmlElement(ElementName = "VWMARELATIVEMEASUREFEATURE", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMARELATIVEMEASUREFEATURE { get; set; }
        
        // Distance 4/5 Relative Measure Planenode X
        [XmlElement(ElementName = "VWMARELATIVEMEASUREFEATUREX", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMARELATIVEMEASUREFEATUREX { get; set; }

        // Distance 4/5 Relative Measure Planenode Y
        [XmlElement(ElementName = "VWMARELATIVEMEASUREFEATUREY", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMARELATIVEMEASUREFEATUREY { get; set; }

        // Distance 4/5 Relative Measure Planenode Z
        [XmlElement(ElementName = "VWMARELATIVEMEASUREFEATUREZ", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMARELATIVEMEASUREFEATUREZ { get; set; }

        // TA - Multi Touch Enable
        [XmlElement(ElementName = "VWMAISMULTICLICKCOUNTER", DataType = "boolean", IsNullable = false)]
        [DefaultValue(true)]
        public bool VWMAISMULTICLICKCOUNTER { get; set; }

        // TA - Multi Touch Click Counter
        [XmlElement(ElementName = "VWMAMAXIMUMMULTICLICKCOUNTER", DataType = "int", IsNullable = false)]
        [DefaultValue(2)]
        public int VWMAMAXIMUMMULTICLICKCOUNTER { get; set; }

        // TA - Alignment
        [XmlElement(ElementName = "VWMAACTIVEALIGNMENTNAME", DataType = "string", IsNullable = false)]
        [DefaultValue("")]
        public string VWMAACTIVEALIGNMENTNAME { get; set; }

        // TA - CAD Clipping Height
        [DefaultValue(5.0)]
        [XmlElement(ElementName = "VWMAHeightClipping", DataType = "double", IsNullable = false)]
        public double VWMAHeightClipping { get; set; }

        // TA - CAD Clipping Width
        [DefaultValue(5.0)]
        [XmlElement(ElementName = "VWMAWidthClipping", DataType = "double", IsNullable = false)]
        public double VWMAWidthClipping { get; set; }

        // TA - CAD Clipping Length
        [DefaultValue(10.0)]
        [XmlElement(ElementName = "VWMALengthClipping", DataType = "double", IsNullable = false)]
        public double VWMALengthClipping { get; set; }

        // TA - Compute Actual On Mesh
        [DefaultValue(true)]
        [XmlElement(ElementName = "VWMAComputeActualOnMesh", DataType = "boolean", IsNullable = false)]
        public bool VWMAComputeActualOnMesh { get; set; }

        // TA - CAD Clipping Length Locked
        [DefaultValue(true)]
        [XmlElement(ElementName = "VWMALengthClippingLocked", DataType = "boolean", IsNullable = false)]
        public bool VWMALengthClippingLocked { get; set; }

        // TA - Computation Strategy
        [DefaultValue(0)]
        [XmlElement(ElementName = "VWMAComputationStrategy", DataType = "int", IsNullable = false)]
        public int VWMAComputationStrategy { get; set; }

        // TA - Computation Distance
        [DefaultValue(0.0)]
        [XmlElement(ElementName = "VWMAComputationDistance", DataType = "double", IsNullable = false)]
        public double VWMAComputationDistance { get; set; }

        // TA - Graphical Analisys
        [DefaultValue(false)]
        [XmlElement(ElementName = "VWMAGraphicalAnalisys", DataType = "boolean", IsNullable = false)]
        public bool VWMAGraphicalAnalisys { get; set; }

        // Distance 4 DP5 UpperToleranceL
        [XmlElement(ElementName = "VWMADP5UpperToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP5UpperToleranceL { get; set; }

        // Distance 4 DP5 LowerToleranceL
        [XmlElement(ElementName = "VWMADP5LowerToleranceL", DataType = "double", IsNullable = false)]
        [DefaultValue(0.0)]
        public double VWMADP5LowerToleranceL { get; set; }

        // Distance 4 DP5 Dimension Info
        [XmlElement(ElementName = "VWMADP5IsDiminfo", DataType = "boolean", IsNullable = false)]
        [DefaultValue(false)]
        public bool VWMADP5IsDiminfo { get; set; }

        // Slice CAD In Workplane (B)
        [XmlElement(ElementName = "VWMBSliceCADInWorkplane", DataType = "int", IsNullable = false)]
        [DefaultValue(0)]
        public int VWMBSliceCADInWorkplane { get; set; }

        #endregion
    }
}
