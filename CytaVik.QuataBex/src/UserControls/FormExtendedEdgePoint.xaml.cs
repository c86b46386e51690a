using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CytaVik.QuataBex;
using CytaVik.QuataBex.UserControls;

namespace CytaVik.QuataBex.UserControls {
    public partial class FormExtendedEdgePoint : UserControl {

        public FormExtendedEdgePoint() {
            // InitializeComponent loads the XAML and assigns the x:Name fields FeatureID,
            // DefinitionPointsGroupBox and PDPLabel, so they are null if read before this call.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FeatureParametersGB.xaml
    /// </summary>
    public partial class FeatureParametersGB : UserControl {

        public FeatureParametersGB() {
            // GB is the only panel here with a Start Angle box (tbStartAngle). Like the others,
            // bResetMP and the tb fields are set only by this call.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FeatureParametersIH.xaml
    /// </summary>
    public partial class FeatureParametersIH : UserControl {

        public FeatureParametersIH() {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FeatureParametersEH.xaml
    /// </summary>
    public partial class FeatureParametersEH : UserControl {

        public FeatureParametersEH() {
            // EH has tbDistanceFromCorner where IH, DH and IG have tbDistanceFromRadialRunout, so
            // code reading the fifth box must choose the name per panel.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FeatureParametersDH.xaml
    /// </summary>
    public partial class FeatureParametersDH : UserControl {

        public FeatureParametersDH() {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FeatureParametersGA.xaml
    /// </summary>
    public partial class FeatureParametersGA : UserControl {

        public FeatureParametersGA() {
            // GA, like GD, has only the four spacer and depth boxes, with no distance or angle
            // field.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FeatureParametersGD.xaml
    /// </summary>
    public partial class FeatureParametersGD : UserControl {

        public FeatureParametersGD() {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FeatureParametersIG.xaml
    /// </summary>
    public partial class FeatureParametersIG : UserControl {

        public FeatureParametersIG() {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for FlushAndGapControl.xaml
    /// </summary>
    public partial class FlushAndGapControl : UserControl {

        public FlushAndGapControl() {
            // IsChecked on CheckBox_DimInfo and CheckBox_GraphAnalysis is a nullable bool.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Interaction logic for OpticalParameterDistance.xaml
    /// </summary>
    public partial class OpticalParameterDistance : UserControl {

        public OpticalParameterDistance() {
            InitializeComponent();
        }
    }
    /// <summary>
    /// Interaction logic for StandarPartControl.xaml
    /// </summary>
    public partial class StandardPartControl : UserControl {

        public StandardPartControl() {
            // This class loads StandarPartControl.xaml through its x:Class value, not its file
            // name, so renaming the file leaves the binding intact.
            InitializeComponent();
        }
    }

}
