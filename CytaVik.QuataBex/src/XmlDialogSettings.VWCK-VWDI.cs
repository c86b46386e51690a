namespace CytaVik.QuataBex
{

    public partial class XmlDialogSettings
    {
        [System.Xml.Serialization.XmlElementAttribute("VWCKTHICKNESS", DataType = "double")]
        [System.ComponentModel.DefaultValueAttribute(0d)]
        public double VWCKTHICKNESS { get; set; }

        /// <summary>
        ///  [Symmetrical] Thickness
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKSYMMETRICAL", DataType = "boolean"), System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWCKSYMMETRICAL { get; set; }

        /// <summary>
        /// SafeDistance
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKSAFEDISTANCE", DataType = "double")]
        [System.ComponentModel.DefaultValueAttribute(9)]
        public double VWCKSAFEDISTANCE { get; set; }

        /// <summary>
        /// ShortDepth
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKSHORTDEPTH", DataType = "double")]
        [System.ComponentModel.DefaultValueAttribute(0.3)]
        public double VWCKSHORTDEPTH { get; set; }

        /// <summary>
        /// ShortSpacer
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKSHORTSPACER", DataType = "double"), System.ComponentModel.DefaultValueAttribute(0.3)]
        public double VWCKSHORTSPACER { get; set; }

        /// <summary>
        /// StartAngle
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKSTARTANGLE", DataType = "double"), System.ComponentModel.DefaultValueAttribute(0)]
        public double VWCKSTARTANGLE { get; set; }

        /// <summary>
        /// T1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKT1", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWCKT1 { get; set; }

        /// <summary>
        /// T2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKT2", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWCKT2 { get; set; }

        /// <summary>
        /// T3
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKT3", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWCKT3 { get; set; }

        /// <summary>
        /// VWCKCYLINDER1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKCYLINDER1", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(3.0)]
        public double VWCKCYLINDER1 { get; set; }

        /// <summary>
        /// VWCKCYLINDER2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKCYLINDER2", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(5.0) ]
        public double VWCKCYLINDER2 { get; set; }

        /// <summary>
        /// VWCKFROMABOVE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKFROMABOVE", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(2.0) ]
        public double VWCKFROMABOVE { get; set; }

        /// <summary>
        /// VWCKFROMBELOW
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWCKFROMBELOW", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(2.0) ]
        public double VWCKFROMBELOW { get; set; }

        /// <summary>
        /// VWDGALIGNMENTTYPE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGALIGNMENTTYPE", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("_")]
        public string VWDGALIGNMENTTYPE { get; set; }

        /// <summary>
        /// Counter number to know which measurement we are doing
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGCOUNTER", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDGCOUNTER { get; set; }

        /// <summary>
        /// Default distance from G.D.T Frame to drawing
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGDISTANCEFROMRADIALRUNOUT", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public double VWDGDISTANCEFROMRADIALRUNOUT { get; set; }

        /// <summary>
        /// Naming Rule String
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGERULESTRING", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("_")]
        public string VWDGERULESTRING { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VWDGHOLE_CHECKDISTANCESTAMPED", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(2)]
        public double VWDGHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// Flag that tells if we should check if hole is marked/stamped
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGHOLE_CHECKSTAMPED", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(true)]
        public bool VWDGHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// Control Search and Find Behavior. Search Along Every Turning Point = 0- Search along the centerline of the cylinder  In this mode, The algorithm looks at 0,90,180,270 degrees, building a linear vector along the existing 2 points . 
        /// Search Around Current Point = 1  - Check around start point
        ///           In this mode, the algorithm will look at a square around the specified point - 
        ///           raycasting to make sure the inside of part is touched. The second point will be 
        ///           made on the further  location from the start point that didnt hit the part
        ///      
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGHOLE_SEARCH", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDGHOLE_SEARCH { get; set; }

        /// <summary>
        /// When VWDGHOLE_CHECKSTAMPED is true, then we show an error message that hole is not stamped when true
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(true)]
        public bool VWDGHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// VWDGISDIMENSIONL
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGISDIMENSIONL", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDGISDIMENSIONL { get; set; }

        /// <summary>
        /// VWDGISDIMENSIONRT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGISDIMENSIONRT", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDGISDIMENSIONRT { get; set; }

        /// <summary>
        /// VWDGISDIMENSIONW
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGISDIMENSIONW", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDGISDIMENSIONW { get; set; }

        /// <summary>
        /// VWDGISDIMENSIONX
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGISDIMENSIONX", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDGISDIMENSIONX { get; set; }

        /// <summary>
        /// VWDGISDIMENSIONY
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGISDIMENSIONY", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDGISDIMENSIONY { get; set; }

        /// <summary>
        /// VWDGISDIMENSIONZ
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGISDIMENSIONZ", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDGISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWDGLONGDEPTH
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGLONGDEPTH", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(3.5)]
        public double VWDGLONGDEPTH { get; set; }

        /// <summary>
        /// VWDGLONGSPACER
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGLONGSPACER", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(5)]
        public double VWDGLONGSPACER { get; set; }

        /// <summary>
        /// VWDGMEASUREMENTTYPE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGMEASUREMENTTYPE", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("M")]
        public string VWDGMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// VWDGMINUSTOL_L
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGMINUSTOL_L", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDGMINUSTOL_L { get; set; }

        /// <summary>
        /// VWDGMINUSTOL_RT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGMINUSTOL_RT", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDGMINUSTOL_RT { get; set; }

        /// <summary>
        /// VWDGMINUSTOL_W
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGMINUSTOL_W", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDGMINUSTOL_W { get; set; }

        /// <summary>
        /// VWDGMINUSTOL_X
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGMINUSTOL_X", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDGMINUSTOL_X { get; set; }

        /// <summary>
        /// VWDGMINUSTOL_Y
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGMINUSTOL_Y", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDGMINUSTOL_Y { get; set; }

        /// <summary>
        /// VWDGMINUSTOL_Z
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGMINUSTOL_Z", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDGMINUSTOL_Z { get; set; }

        /// <summary>
        /// VWDGNAMINGRULETYPE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGNAMINGRULETYPE", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDGNAMINGRULETYPE { get; set; }

        /// <summary>
        /// VWDGPLUSTOL_L
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGPLUSTOL_L", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDGPLUSTOL_L { get; set; }

        /// <summary>
        /// VWDGPLUSTOL_RT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGPLUSTOL_RT", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDGPLUSTOL_RT { get; set; }

        /// <summary>
        /// VWDGPLUSTOL_W
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGPLUSTOL_W", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDGPLUSTOL_W { get; set; }

        /// <summary>
        /// VWDGPLUSTOL_X
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGPLUSTOL_X", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDGPLUSTOL_X { get; set; }

        /// <summary>
        /// VWDGPLUSTOL_Y
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGPLUSTOL_Y", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDGPLUSTOL_Y { get; set; }

        /// <summary>
        /// VWDGPLUSTOL_Z
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGPLUSTOL_Z", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDGPLUSTOL_Z { get; set; }

        /// <summary>
        /// VWDGRELATIVEMEASUREFEATURE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGRELATIVEMEASUREFEATURE", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDGRELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// VWDGRELATIVEMEASUREFEATUREX
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGRELATIVEMEASUREFEATUREX", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDGRELATIVEMEASUREFEATUREX { get; set; }

        /// <summary>
        /// VWDGRELATIVEMEASUREFEATUREY
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGRELATIVEMEASUREFEATUREY", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDGRELATIVEMEASUREFEATUREY { get; set; }

        /// <summary>
        /// VWDGRELATIVEMEASUREFEATUREZ
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGRELATIVEMEASUREFEATUREZ", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDGRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// VWDGTHICKNESSTOGGLE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGTHICKNESSTOGGLE", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(0)]
        public int VWDGTHICKNESSTOGGLE { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("VWDGTHICKNESS", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0d)]
        public double VWDGTHICKNESS { get; set; }

        /// <summary>
        /// VWDGSYMMETRICAL
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGSYMMETRICAL", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDGSYMMETRICAL { get; set; }

        /// <summary>
        /// SafeDistance
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGSAFEDISTANCE", DataType = "double"), System.ComponentModel.DefaultValueAttribute(9)]
        public double VWDGSAFEDISTANCE { get; set; }

        /// <summary>
        /// ShortDepth
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGSHORTDEPTH", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.3)]
        public double VWDGSHORTDEPTH { get; set; }

        /// <summary>
        /// ShortSpacer
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGSHORTSPACER", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(3)]
        public double VWDGSHORTSPACER { get; set; }

        /// <summary>
        /// T1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGT1", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDGT1 { get; set; }

        /// <summary>
        /// T2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGT2", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDGT2 { get; set; }

        /// <summary>
        /// T3
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDGT3", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDGT3 { get; set; }

        /// <summary>
        /// VWDHALIGNMENTTYPE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHALIGNMENTTYPE", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("_")]
        public string VWDHALIGNMENTTYPE { get; set; }

        /// <summary>
        /// VWDHCOUNTER
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHCOUNTER", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDHCOUNTER { get; set; }

        /// <summary>
        /// VWDHDISTANCEFROMRADIALRUNOUT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHDISTANCEFROMRADIALRUNOUT", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public double VWDHDISTANCEFROMRADIALRUNOUT { get; set; }

        /// <summary>
        /// Naming Rule String
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHERULESTRING", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("_")]
        public string VWDHERULESTRING { get; set; }

        /// <summary>
        /// VWDHHOLE_CHECKDISTANCESTAMPED
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHHOLE_CHECKDISTANCESTAMPED", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(2)]
        public double VWDHHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// VWDHHOLE_CHECKSTAMPED
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHHOLE_CHECKSTAMPED", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(true)]
        public bool VWDHHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// Control Search and Find Behavior. 
        /// Search Along Every Turning Point = 0 - Search along the centerline of the cylinder In this mode, 
        /// The algorithm looks at 0,90,180,270 degrees, building a linear vector along the existing 2 points . 
        /// Search Around Current Point = 1  - Check around start point
        ///           In this mode, the algorithm will look at a square around the specified point - raycasting to make sure the inside of part is touched. 
        ///           The second point will be made on the furthest location from the start point that didnt hit the part
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHHOLE_SEARCH", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDHHOLE_SEARCH { get; set; }

        /// <summary>
        /// When VWDHHOLE_CHECKSTAMPED is true, then we show an error message that hole is not stamped when true
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(true)]
        public bool VWDHHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// VWDHISDIMENSIONL
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHISDIMENSIONL", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDHISDIMENSIONL { get; set; }

        /// <summary>
        /// VWDHISDIMENSIONRT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHISDIMENSIONRT", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDHISDIMENSIONRT { get; set; }

        /// <summary>
        /// VWDHISDIMENSIONW
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHISDIMENSIONW", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDHISDIMENSIONW { get; set; }

        /// <summary>
        /// VWDHISDIMENSIONX
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHISDIMENSIONX", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDHISDIMENSIONX { get; set; }

        /// <summary>
        /// VWDHISDIMENSIONY
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHISDIMENSIONY", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDHISDIMENSIONY { get; set; }

        /// <summary>
        /// VWDHISDIMENSIONZ
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHISDIMENSIONZ", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDHISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWDHLONGDEPTH
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHLONGDEPTH", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.3)]
        public double VWDHLONGDEPTH { get; set; }

        /// <summary>
        /// VWDHLONGSPACER
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHLONGSPACER", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(5)]
        public double VWDHLONGSPACER { get; set; }

        /// <summary>
        /// VWDHMEASUREMENTTYPE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHMEASUREMENTTYPE", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("M")]
        public string VWDHMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// VWDHMINUSTOL_L
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHMINUSTOL_L", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDHMINUSTOL_L { get; set; }

        /// <summary>
        /// VWDHMINUSTOL_RT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHMINUSTOL_RT", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDHMINUSTOL_RT { get; set; }

        /// <summary>
        /// VWDHMINUSTOL_W
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHMINUSTOL_W", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDHMINUSTOL_W { get; set; }

        /// <summary>
        /// VWDHMINUSTOL_X
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHMINUSTOL_X", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDHMINUSTOL_X { get; set; }

        /// <summary>
        /// VWDHMINUSTOL_Y
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHMINUSTOL_Y", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDHMINUSTOL_Y { get; set; }

        /// <summary>
        /// VWDHMINUSTOL_Z
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHMINUSTOL_Z", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(-0.5)]
        public double VWDHMINUSTOL_Z { get; set; }

        /// <summary>
        /// VWDHNAMINGRULETYPE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHNAMINGRULETYPE", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDHNAMINGRULETYPE { get; set; }

        /// <summary>
        /// VWDHPLUSTOL_L
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHPLUSTOL_L", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDHPLUSTOL_L { get; set; }

        /// <summary>
        /// VWDHPLUSTOL_RT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHPLUSTOL_RT", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDHPLUSTOL_RT { get; set; }

        /// <summary>
        /// VWDHPLUSTOL_W
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHPLUSTOL_W", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDHPLUSTOL_W { get; set; }

        /// <summary>
        /// VWDHPLUSTOL_X
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHPLUSTOL_X", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDHPLUSTOL_X { get; set; }

        /// <summary>
        /// VWDHPLUSTOL_Y
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHPLUSTOL_Y", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDHPLUSTOL_Y { get; set; }

        /// <summary>
        /// VWDHPLUSTOL_Z
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHPLUSTOL_Z", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.5)]
        public double VWDHPLUSTOL_Z { get; set; }

        /// <summary>
        /// VWDHRELATIVEMEASUREFEATURE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHRELATIVEMEASUREFEATURE", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDHRELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// VWDHRELATIVEMEASUREFEATUREX
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHRELATIVEMEASUREFEATUREX", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDHRELATIVEMEASUREFEATUREX { get; set; }

        /// <summary>
        /// VWDHRELATIVEMEASUREFEATUREY
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHRELATIVEMEASUREFEATUREY", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDHRELATIVEMEASUREFEATUREY { get; set; }

        /// <summary>
        /// VWDHRELATIVEMEASUREFEATUREZ
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHRELATIVEMEASUREFEATUREZ", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDHRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// VWDHTHICKNESSTOGGLE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHTHICKNESSTOGGLE", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(0)]
        public int VWDHTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// VWDHTHICKNESS
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHTHICKNESS", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0d)]
        public double VWDHTHICKNESS { get; set; }

        /// <summary>
        /// VWDHSYMMETRICAL
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHSYMMETRICAL", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDHSYMMETRICAL { get; set; }

        /// <summary>
        /// SafeDistance
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHSAFEDISTANCE", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(9)]
        public double VWDHSAFEDISTANCE { get; set; }

        /// <summary>
        /// ShortDepth
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHSHORTDEPTH", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.3)]
        public double VWDHSHORTDEPTH { get; set; }

        /// <summary>
        /// ShortSpacer
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHSHORTSPACER", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(3)]
        public double VWDHSHORTSPACER { get; set; }

        /// <summary>
        /// T1
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHT1", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDHT1 { get; set; }

        /// <summary>
        /// T2
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHT2", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDHT2 { get; set; }

        /// <summary>
        /// T3
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDHT3", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDHT3 { get; set; }

        /// <summary>
        /// VWDIPOINTCLOUDNAME
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIPOINTCLOUDNAME", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("")]
        public string VWDIPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// VWDISMOOTHINGFACTOR
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDISMOOTHINGFACTOR", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.007)]
        public double VWDISMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// VWDIMAXDISTBETWEENPOINTS
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIMAXDISTBETWEENPOINTS", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(1.0)]
        public double VWDIMAXDISTBETWEENPOINTS { get; set; }

        /// <summary>
        /// VWDIMAXAVGDISTANCE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIMAXAVGDISTANCE", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(0.3)]
        public double VWDIMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// VWDIFORCECOMPUTATION
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIFORCECOMPUTATION", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDIFORCECOMPUTATION { get; set; }

        /// <summary>
        /// VWDIALIGNMENTTYPE
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIALIGNMENTTYPE", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("_")]
        public string VWDIALIGNMENTTYPE { get; set; }

        /// <summary>
        /// VWDICOUNTER
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDICOUNTER", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDICOUNTER { get; set; }

        /// <summary>
        /// VWDIDISTANCEFROMRADIALRUNOUT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIDISTANCEFROMRADIALRUNOUT", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public double VWDIDISTANCEFROMRADIALRUNOUT { get; set; }

        /// <summary>
        /// Naming Rule String
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIERULESTRING", DataType = "string"),
        System.ComponentModel.DefaultValueAttribute("_")]
        public string VWDIERULESTRING { get; set; }

        /// <summary>
        /// VWDIHOLE_CHECKDISTANCESTAMPED
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIHOLE_CHECKDISTANCESTAMPED", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(2)]
        public double VWDIHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// VWDIHOLE_CHECKSTAMPED
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIHOLE_CHECKSTAMPED", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(true)]
        public bool VWDIHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// Control Search and Find Behavior. 
        /// Search Along Every Turning Point = 0- Search along the centerline of the cylinder  In this mode, The algorithm looks at 0,90,180,270 degrees, building a linear vector along the existing 2 points . 
        /// Search Around Current Point = 1  - Check around start point
        ///           In this mode, the algorithm will look at a square around the specified point - raycasting to make sure the inside of part is touched.
        ///           The second point will be made on the furthest location from the start point that didnt hit the part
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIHOLE_SEARCH", DataType = "int"),
        System.ComponentModel.DefaultValueAttribute(1)]
        public int VWDIHOLE_SEARCH { get; set; }

        /// <summary>
        /// When VWDIHOLE_CHECKSTAMPED is true, then we show an error message that hole is not stamped when true
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIHOLE_SHOWERRORMESSAGEIFNOTSTAMPED", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(true)]
        public bool VWDIHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// VWDIISDIMENSIONL
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIISDIMENSIONL", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDIISDIMENSIONL { get; set; }

        /// <summary>
        /// VWDIISDIMENSIONRT
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIISDIMENSIONRT", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDIISDIMENSIONRT { get; set; }

        /// <summary>
        /// VWDIISDIMENSIONW
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIISDIMENSIONW", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDIISDIMENSIONW { get; set; }

        /// <summary>
        /// VWDIISDIMENSIONX
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIISDIMENSIONX", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDIISDIMENSIONX { get; set; }

        /// <summary>
        /// VWDIISDIMENSIONY
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIISDIMENSIONY", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDIISDIMENSIONY { get; set; }

        /// <summary>
        /// VWDIISDIMENSIONZ
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDIISDIMENSIONZ", DataType = "boolean"),
        System.ComponentModel.DefaultValueAttribute(false)]
        public bool VWDIISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWDILONGDEPTH
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VWDILONGDEPTH", DataType = "double"),
        System.ComponentModel.DefaultValueAttribute(3.5)]
        public double VWDILONGDEPTH { get; set; }
    }
}
