using System.ComponentModel;
using System.Xml.Serialization;
namespace CytaVik.QuataBex {
    public partial class XmlDialogSettings {
        /// <summary>
        /// VWEKLONGSPACER
        /// </summary>
        [XmlElement (ElementName = "VWEKLONGSPACER" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 5 )]
        public double VWEKLONGSPACER { get; set; }

        /// <summary>
        /// VWEKMEASUREMENTTYPE
        /// </summary>
        [XmlElement (ElementName = "VWEKMEASUREMENTTYPE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "M" )]
        public string VWEKMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// VWEKMINUSTOL_D
        /// </summary>
        [XmlElement (ElementName = "VWEKMINUSTOL_D" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWEKMINUSTOL_D { get; set; }

        /// <summary>
        /// VWEKMINUSTOL_RT
        /// </summary>
        [XmlElement (ElementName = "VWEKMINUSTOL_RT" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWEKMINUSTOL_RT { get; set; }

        /// <summary>
        /// VWEKMINUSTOL_X
        /// </summary>
        [XmlElement (ElementName = "VWEKMINUSTOL_X" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWEKMINUSTOL_X { get; set; }

        /// <summary>
        /// VWEKMINUSTOL_Y
        /// </summary>
        [XmlElement (ElementName = "VWEKMINUSTOL_Y" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWEKMINUSTOL_Y { get; set; }

        /// <summary>
        /// VWEKMINUSTOL_Z
        /// </summary>
        [XmlElement (ElementName = "VWEKMINUSTOL_Z" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWEKMINUSTOL_Z { get; set; }

        /// <summary>
        /// VWEKNAMINGRULETYPE
        /// </summary>
        [XmlElement (ElementName = "VWEKNAMINGRULETYPE" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWEKNAMINGRULETYPE { get; set; }

        /// <summary>
        /// VWEKPLUSTOL_D
        /// </summary>
        [XmlElement (ElementName = "VWEKPLUSTOL_D" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWEKPLUSTOL_D { get; set; }

        /// <summary>
        /// VWEKPLUSTOL_RT
        /// </summary>
        [XmlElement (ElementName = "VWEKPLUSTOL_RT" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWEKPLUSTOL_RT { get; set; }

        /// <summary>
        /// VWEKPLUSTOL_X
        /// </summary>
        [XmlElement (ElementName = "VWEKPLUSTOL_X" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWEKPLUSTOL_X { get; set; }

        /// <summary>
        /// VWEKPLUSTOL_Y
        /// </summary>
        [XmlElement (ElementName = "VWEKPLUSTOL_Y" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWEKPLUSTOL_Y { get; set; }

        /// <summary>
        /// VWEKPLUSTOL_Z
        /// </summary>
        [XmlElement (ElementName = "VWEKPLUSTOL_Z" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWEKPLUSTOL_Z { get; set; }

        /// <summary>
        /// VWEKRELATIVEMEASUREFEATURE
        /// </summary>
        [XmlElement (ElementName = "VWEKRELATIVEMEASUREFEATURE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWEKRELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// VWEKRELATIVEMEASUREFEATUREX
        /// </summary>
        [XmlElement (ElementName = "VWEKRELATIVEMEASUREFEATUREX" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWEKRELATIVEMEASUREFEATUREX { get; set; }

        /// <summary>
        /// VWEKRELATIVEMEASUREFEATUREY
        /// </summary>
        [XmlElement (ElementName = "VWEKRELATIVEMEASUREFEATUREY" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWEKRELATIVEMEASUREFEATUREY { get; set; }

        /// <summary>
        /// VWEKRELATIVEMEASUREFEATUREZ
        /// </summary>
        [XmlElement (ElementName = "VWEKRELATIVEMEASUREFEATUREZ" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWEKRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// VWEKTHICKNESSTOGGLE
        /// </summary>
        [XmlElement (ElementName = "VWEKTHICKNESSTOGGLE" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 0 )]
        public int VWEKTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// VWEKTHICKNESS
        /// </summary>
        [XmlElement (ElementName = "VWEKTHICKNESS" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.0 )]
        public double VWEKTHICKNESS { get; set; }

        /// <summary>
        /// VWEKSYMMETRICAL
        /// </summary>
        [XmlElement (ElementName = "VWEKSYMMETRICAL" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWEKSYMMETRICAL { get; set; }

        /// <summary>
        /// VWEKSAFEDISTANCE
        /// </summary>
        [XmlElement (ElementName = "VWEKSAFEDISTANCE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 9 )]
        public double VWEKSAFEDISTANCE { get; set; }

        /// <summary>
        /// VWEKSHORTDEPTH
        /// </summary>
        [XmlElement (ElementName = "VWEKSHORTDEPTH" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.3 )]
        public double VWEKSHORTDEPTH { get; set; }

        /// <summary>
        /// VWEKSHORTSPACER
        /// </summary>
        [XmlElement (ElementName = "VWEKSHORTSPACER" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.3 )]
        public double VWEKSHORTSPACER { get; set; }

        /// <summary>
        /// VWEKSTARTANGLE
        /// </summary>
        [XmlElement (ElementName = "VWEKSTARTANGLE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0 )]
        public double VWEKSTARTANGLE { get; set; }

        /// <summary>
        /// VWEKT1
        /// </summary>
        [XmlElement (ElementName = "VWEKT1" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWEKT1 { get; set; }

        /// <summary>
        /// VWEKT2
        /// </summary>
        [XmlElement (ElementName = "VWEKT2" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWEKT2 { get; set; }

        /// <summary>
        /// VWEKT3
        /// </summary>
        [XmlElement (ElementName = "VWEKT3" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWEKT3 { get; set; }

        /// <summary>
        /// VWEKCYLINDER1
        /// </summary>
        [XmlElement (ElementName = "VWEKCYLINDER1" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 3.0 )]
        public double VWEKCYLINDER1 { get; set; }

        /// <summary>
        /// VWEKCYLINDER2
        /// </summary>
        [XmlElement (ElementName = "VWEKCYLINDER2" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 5.0 )]
        public double VWEKCYLINDER2 { get; set; }

        /// <summary>
        /// VWEKFROMABOVE
        /// </summary>
        [XmlElement (ElementName = "VWEKFROMABOVE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 2.0 )]
        public double VWEKFROMABOVE { get; set; }

        /// <summary>
        /// VWEKFROMBELOW
        /// </summary>
        [XmlElement (ElementName = "VWEKFROMBELOW" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 2.0 )]
        public double VWEKFROMBELOW { get; set; }

        /// <summary>
        /// VWGAALIGNMENTTYPE
        /// </summary>
        [XmlElement (ElementName = "VWGAALIGNMENTTYPE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "_" )]
        public string VWGAALIGNMENTTYPE { get; set; }

        /// <summary>
        /// VWGACOUNTER
        /// </summary>
        [XmlElement (ElementName = "VWGACOUNTER" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWGACOUNTER { get; set; }

        /// <summary>
        /// VWGAERULESTRING
        /// </summary>
        [XmlElement (ElementName = "VWGAERULESTRING" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "_" )]
        public string VWGAERULESTRING { get; set; }

        /// <summary>
        /// VWGAHOLE_CHECKDISTANCESTAMPED
        /// </summary>
        [XmlElement (ElementName = "VWGAHOLE_CHECKDISTANCESTAMPED" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 2 )]
        public double VWGAHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// VWGAHOLE_CHECKSTAMPED
        /// </summary>
        [XmlElement (ElementName = "VWGAHOLE_CHECKSTAMPED" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( true )]
        public bool VWGAHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// VWGAHOLE_SEARCH
        /// </summary>
        [XmlElement (ElementName = "VWGAHOLE_SEARCH" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWGAHOLE_SEARCH { get; set; }

        /// <summary>
        /// VWGAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED
        /// </summary>
        [XmlElement (ElementName = "VWGAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( true )]
        public bool VWGAHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// VWGAISDIMENSIOND
        /// </summary>
        [XmlElement (ElementName = "VWGAISDIMENSIOND" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGAISDIMENSIOND { get; set; }

        /// <summary>
        /// VWGAISDIMENSIONRT
        /// </summary>
        [XmlElement (ElementName = "VWGAISDIMENSIONRT" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGAISDIMENSIONRT { get; set; }

        /// <summary>
        /// VWGAISDIMENSIONX
        /// </summary>
        [XmlElement (ElementName = "VWGAISDIMENSIONX" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGAISDIMENSIONX { get; set; }

        /// <summary>
        /// VWGAISDIMENSIONY
        /// </summary>
        [XmlElement (ElementName = "VWGAISDIMENSIONY" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGAISDIMENSIONY { get; set; }

        /// <summary>
        /// VWGAISDIMENSIONZ
        /// </summary>
        [XmlElement (ElementName = "VWGAISDIMENSIONZ" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGAISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWGALONGDEPTH
        /// </summary>
        [XmlElement (ElementName = "VWGALONGDEPTH" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 3.5 )]
        public double VWGALONGDEPTH { get; set; }

        /// <summary>
        /// VWGALONGSPACER
        /// </summary>
        [XmlElement (ElementName = "VWGALONGSPACER" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 5 )]
        public double VWGALONGSPACER { get; set; }

        /// <summary>
        /// VWGAMEASUREMENTTYPE
        /// </summary>
        [XmlElement (ElementName = "VWGAMEASUREMENTTYPE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "M" )]
        public string VWGAMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// VWGAMINUSTOL_D
        /// </summary>
        [XmlElement (ElementName = "VWGAMINUSTOL_D" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGAMINUSTOL_D { get; set; }

        /// <summary>
        /// VWGAMINUSTOL_RT
        /// </summary>
        [XmlElement (ElementName = "VWGAMINUSTOL_RT" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGAMINUSTOL_RT { get; set; }

        /// <summary>
        /// VWGAMINUSTOL_X
        /// </summary>
        [XmlElement (ElementName = "VWGAMINUSTOL_X" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGAMINUSTOL_X { get; set; }

        /// <summary>
        /// VWGAMINUSTOL_Y
        /// </summary>
        [XmlElement (ElementName = "VWGAMINUSTOL_Y" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGAMINUSTOL_Y { get; set; }

        /// <summary>
        /// VWGAMINUSTOL_Z
        /// </summary>
        [XmlElement (ElementName = "VWGAMINUSTOL_Z" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGAMINUSTOL_Z { get; set; }

        /// <summary>
        /// VWGANAMINGRULETYPE
        /// </summary>
        [XmlElement (ElementName = "VWGANAMINGRULETYPE" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWGANAMINGRULETYPE { get; set; }

        /// <summary>
        /// VWGAPLUSTOL_D
        /// </summary>
        [XmlElement (ElementName = "VWGAPLUSTOL_D" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGAPLUSTOL_D { get; set; }

        /// <summary>
        /// VWGAPLUSTOL_RT
        /// </summary>
        [XmlElement (ElementName = "VWGAPLUSTOL_RT" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGAPLUSTOL_RT { get; set; }

        /// <summary>
        /// VWGAPLUSTOL_X
        /// </summary>
        [XmlElement (ElementName = "VWGAPLUSTOL_X" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGAPLUSTOL_X { get; set; }

        /// <summary>
        /// VWGAPLUSTOL_Y
        /// </summary>
        [XmlElement (ElementName = "VWGAPLUSTOL_Y" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGAPLUSTOL_Y { get; set; }

        /// <summary>
        /// VWGAPLUSTOL_Z
        /// </summary>
        [XmlElement (ElementName = "VWGAPLUSTOL_Z" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGAPLUSTOL_Z { get; set; }

        /// <summary>
        /// VWGARELATIVEMEASUREFEATURE
        /// </summary>
        [XmlElement (ElementName = "VWGARELATIVEMEASUREFEATURE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGARELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// VWGARELATIVEMEASUREFEATUREX
        /// </summary>
        [XmlElement (ElementName = "VWGARELATIVEMEASUREFEATUREX" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGARELATIVEMEASUREFEATUREX { get; set; }

        /// <summary>
        /// VWGARELATIVEMEASUREFEATUREY
        /// </summary>
        [XmlElement (ElementName = "VWGARELATIVEMEASUREFEATUREY" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGARELATIVEMEASUREFEATUREY { get; set; }

        /// <summary>
        /// VWGARELATIVEMEASUREFEATUREZ
        /// </summary>
        [XmlElement (ElementName = "VWGARELATIVEMEASUREFEATUREZ" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGARELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// VWGATHICKNESSTOGGLE
        /// </summary>
        [XmlElement (ElementName = "VWGATHICKNESSTOGGLE" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 0 )]
        public int VWGATHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// VWGATHICKNESS
        /// </summary>
        [XmlElement (ElementName = "VWGATHICKNESS" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.0 )]
        public double VWGATHICKNESS { get; set; }

        /// <summary>
        /// VWGASYMMETRICAL
        /// </summary>
        [XmlElement (ElementName = "VWGASYMMETRICAL" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGASYMMETRICAL { get; set; }

        /// <summary>
        /// VWGASAFEDISTANCE
        /// </summary>
        [XmlElement (ElementName = "VWGASAFEDISTANCE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 9 )]
        public double VWGASAFEDISTANCE { get; set; }

        /// <summary>
        /// VWGASHORTDEPTH
        /// </summary>
        [XmlElement (ElementName = "VWGASHORTDEPTH" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.3 )]
        public double VWGASHORTDEPTH { get; set; }

        /// <summary>
        /// VWGASHORTSPACER
        /// </summary>
        [XmlElement (ElementName = "VWGASHORTSPACER" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 3 )]
        public double VWGASHORTSPACER { get; set; }

        /// <summary>
        /// VWGASTARTANGLE
        /// </summary>
        [XmlElement (ElementName = "VWGASTARTANGLE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0 )]
        public double VWGASTARTANGLE { get; set; }

        /// <summary>
        /// VWGAT1
        /// </summary>
        [XmlElement (ElementName = "VWGAT1" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGAT1 { get; set; }

        /// <summary>
        /// VWGAT2
        /// </summary>
        [XmlElement (ElementName = "VWGAT2" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGAT2 { get; set; }

        /// <summary>
        /// VWGAT3
        /// </summary>
        [XmlElement (ElementName = "VWGAT3" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGAT3 { get; set; }

        /// <summary>
        /// VWGBPOINTCLOUDNAME
        /// </summary>
        [XmlElement (ElementName = "VWGBPOINTCLOUDNAME" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// VWGBALIGNMENTTYPE
        /// </summary>
        [XmlElement (ElementName = "VWGBALIGNMENTTYPE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "_" )]
        public string VWGBALIGNMENTTYPE { get; set; }

        /// <summary>
        /// VWGBCOUNTER
        /// </summary>
        [XmlElement (ElementName = "VWGBCOUNTER" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWGBCOUNTER { get; set; }

        /// <summary>
        /// VWGBERULESTRING
        /// </summary>
        [XmlElement (ElementName = "VWGBERULESTRING" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "_" )]
        public string VWGBERULESTRING { get; set; }

        /// <summary>
        /// VWGBHOLE_CHECKDISTANCESTAMPED
        /// </summary>
        [XmlElement (ElementName = "VWGBHOLE_CHECKDISTANCESTAMPED" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 2 )]
        public double VWGBHOLE_CHECKDISTANCESTAMPED { get; set; }

        /// <summary>
        /// VWGBHOLE_CHECKSTAMPED
        /// </summary>
        [XmlElement (ElementName = "VWGBHOLE_CHECKSTAMPED" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( true )]
        public bool VWGBHOLE_CHECKSTAMPED { get; set; }

        /// <summary>
        /// VWGBHOLE_SEARCH
        /// </summary>
        [XmlElement (ElementName = "VWGBHOLE_SEARCH" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWGBHOLE_SEARCH { get; set; }

        /// <summary>
        /// VWGBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED
        /// </summary>
        [XmlElement (ElementName = "VWGBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( true )]
        public bool VWGBHOLE_SHOWERRORMESSAGEIFNOTSTAMPED { get; set; }

        /// <summary>
        /// VWGBISDIMENSIOND
        /// </summary>
        [XmlElement (ElementName = "VWGBISDIMENSIOND" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGBISDIMENSIOND { get; set; }

        /// <summary>
        /// VWGBISDIMENSIONRT
        /// </summary>
        [XmlElement (ElementName = "VWGBISDIMENSIONRT" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGBISDIMENSIONRT { get; set; }

        /// <summary>
        /// VWGBISDIMENSIONX
        /// </summary>
        [XmlElement (ElementName = "VWGBISDIMENSIONX" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGBISDIMENSIONX { get; set; }

        /// <summary>
        /// VWGBISDIMENSIONY
        /// </summary>
        [XmlElement (ElementName = "VWGBISDIMENSIONY" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGBISDIMENSIONY { get; set; }

        /// <summary>
        /// VWGBISDIMENSIONZ
        /// </summary>
        [XmlElement (ElementName = "VWGBISDIMENSIONZ" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGBISDIMENSIONZ { get; set; }

        /// <summary>
        /// VWGBLONGDEPTH
        /// </summary>
        [XmlElement (ElementName = "VWGBLONGDEPTH" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.3 )]
        public double VWGBLONGDEPTH { get; set; }

        /// <summary>
        /// VWGBLONGSPACER
        /// </summary>
        [XmlElement (ElementName = "VWGBLONGSPACER" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 5 )]
        public double VWGBLONGSPACER { get; set; }

        /// <summary>
        /// VWGBMEASUREMENTTYPE
        /// </summary>
        [XmlElement (ElementName = "VWGBMEASUREMENTTYPE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "M" )]
        public string VWGBMEASUREMENTTYPE { get; set; }

        /// <summary>
        /// VWGBMINUSTOL_D
        /// </summary>
        [XmlElement (ElementName = "VWGBMINUSTOL_D" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGBMINUSTOL_D { get; set; }

        /// <summary>
        /// VWGBMINUSTOL_RT
        /// </summary>
        [XmlElement (ElementName = "VWGBMINUSTOL_RT" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGBMINUSTOL_RT { get; set; }

        /// <summary>
        /// VWGBMINUSTOL_X
        /// </summary>
        [XmlElement (ElementName = "VWGBMINUSTOL_X" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGBMINUSTOL_X { get; set; }

        /// <summary>
        /// VWGBMINUSTOL_Y
        /// </summary>
        [XmlElement (ElementName = "VWGBMINUSTOL_Y" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGBMINUSTOL_Y { get; set; }

        /// <summary>
        /// VWGBMINUSTOL_Z
        /// </summary>
        [XmlElement (ElementName = "VWGBMINUSTOL_Z" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -0.5 )]
        public double VWGBMINUSTOL_Z { get; set; }

        /// <summary>
        /// VWGBNAMINGRULETYPE
        /// </summary>
        [XmlElement (ElementName = "VWGBNAMINGRULETYPE" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWGBNAMINGRULETYPE { get; set; }

        /// <summary>
        /// VWGBPLUSTOL_D
        /// </summary>
        [XmlElement (ElementName = "VWGBPLUSTOL_D" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGBPLUSTOL_D { get; set; }

        /// <summary>
        /// VWGBPLUSTOL_RT
        /// </summary>
        [XmlElement (ElementName = "VWGBPLUSTOL_RT" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGBPLUSTOL_RT { get; set; }

        /// <summary>
        /// VWGBPLUSTOL_X
        /// </summary>
        [XmlElement (ElementName = "VWGBPLUSTOL_X" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGBPLUSTOL_X { get; set; }

        /// <summary>
        /// VWGBPLUSTOL_Y
        /// </summary>
        [XmlElement (ElementName = "VWGBPLUSTOL_Y" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGBPLUSTOL_Y { get; set; }

        /// <summary>
        /// VWGBPLUSTOL_Z
        /// </summary>
        [XmlElement (ElementName = "VWGBPLUSTOL_Z" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.5 )]
        public double VWGBPLUSTOL_Z { get; set; }

        /// <summary>
        /// VWGBRELATIVEMEASUREFEATURE
        /// </summary>
        [XmlElement (ElementName = "VWGBRELATIVEMEASUREFEATURE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBRELATIVEMEASUREFEATURE { get; set; }

        /// <summary>
        /// VWGBRELATIVEMEASUREFEATUREX
        /// </summary>
        [XmlElement (ElementName = "VWGBRELATIVEMEASUREFEATUREX" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBRELATIVEMEASUREFEATUREX { get; set; }

        /// <summary>
        /// VWGBRELATIVEMEASUREFEATUREY
        /// </summary>
        [XmlElement (ElementName = "VWGBRELATIVEMEASUREFEATUREY" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBRELATIVEMEASUREFEATUREY { get; set; }

        /// <summary>
        /// VWGBRELATIVEMEASUREFEATUREZ
        /// </summary>
        [XmlElement (ElementName = "VWGBRELATIVEMEASUREFEATUREZ" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBRELATIVEMEASUREFEATUREZ { get; set; }

        /// <summary>
        /// VWGBTHICKNESSTOGGLE
        /// </summary>
        [XmlElement (ElementName = "VWGBTHICKNESSTOGGLE" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 0 )]
        public int VWGBTHICKNESSTOGGLE { get; set; }

        /// <summary>
        /// VWGBTHICKNESS
        /// </summary>
        [XmlElement (ElementName = "VWGBTHICKNESS" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.0 )]
        public double VWGBTHICKNESS { get; set; }

        /// <summary>
        /// VWGBSYMMETRICAL
        /// </summary>
        [XmlElement (ElementName = "VWGBSYMMETRICAL" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGBSYMMETRICAL { get; set; }

        /// <summary>
        /// VWGBSAFEDISTANCE
        /// </summary>
        [XmlElement (ElementName = "VWGBSAFEDISTANCE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 9 )]
        public double VWGBSAFEDISTANCE { get; set; }

        /// <summary>
        /// VWGBSHORTDEPTH
        /// </summary>
        [XmlElement (ElementName = "VWGBSHORTDEPTH" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.3 )]
        public double VWGBSHORTDEPTH { get; set; }

        /// <summary>
        /// VWGBSHORTSPACER
        /// </summary>
        [XmlElement (ElementName = "VWGBSHORTSPACER" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 3 )]
        public double VWGBSHORTSPACER { get; set; }

        /// <summary>
        /// VWGBSTARTANGLE
        /// </summary>
        [XmlElement (ElementName = "VWGBSTARTANGLE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( -30 )]
        public double VWGBSTARTANGLE { get; set; }

        /// <summary>
        /// VWGBT1
        /// </summary>
        [XmlElement (ElementName = "VWGBT1" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBT1 { get; set; }

        /// <summary>
        /// VWGBT2
        /// </summary>
        [XmlElement (ElementName = "VWGBT2" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBT2 { get; set; }

        /// <summary>
        /// VWGBT3
        /// </summary>
        [XmlElement (ElementName = "VWGBT3" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGBT3 { get; set; }

        /// <summary>
        /// VWGDPOINTCLOUDNAME
        /// </summary>
        [XmlElement (ElementName = "VWGDPOINTCLOUDNAME" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "" )]
        public string VWGDPOINTCLOUDNAME { get; set; }

        /// <summary>
        /// VWGDSMOOTHINGFACTOR
        /// </summary>
        [XmlElement (ElementName = "VWGDSMOOTHINGFACTOR" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.007 )]
        public double VWGDSMOOTHINGFACTOR { get; set; }

        /// <summary>
        /// VWGDMAXDISTBETWEENPOINTS
        /// </summary>
        [XmlElement (ElementName = "VWGDMAXDISTBETWEENPOINTS" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 1.0 )]
        public double VWGDMAXDISTBETWEENPOINTS { get; set; }

        /// <summary>
        /// VWGDMAXAVGDISTANCE
        /// </summary>
        [XmlElement (ElementName = "VWGDMAXAVGDISTANCE" , DataType = "double" , IsNullable = false)]
        [DefaultValue ( 0.3 )]
        public double VWGDMAXAVGDISTANCE { get; set; }

        /// <summary>
        /// VWGDFORCECOMPUTATION
        /// </summary>
        [XmlElement (ElementName = "VWGDFORCECOMPUTATION" , DataType = "boolean" , IsNullable = false)]
        [DefaultValue ( false )]
        public bool VWGDFORCECOMPUTATION { get; set; }

        /// <summary>
        /// VWGDALIGNMENTTYPE
        /// </summary>
        [XmlElement (ElementName = "VWGDALIGNMENTTYPE" , DataType = "string" , IsNullable = false)]
        [DefaultValue ( "_" )]
        public string VWGDALIGNMENTTYPE { get; set; }

        /// <summary>
        /// VWGDCOUNTER
        /// </summary>
        [XmlElement (ElementName = "VWGDCOUNTER" , DataType = "int" , IsNullable = false)]
        [DefaultValue ( 1 )]
        public int VWGDCOUNTER { get; set; }
    }
}
