namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// The selection-hint picture of a contour page, with the commands that take the CAD slice
    /// from another feature or from the last one.
    /// </summary>
    public class ViewModel_PictureView_CADSelectFeature : ViewModel_PictureView
    {
        public ViewModel_PictureView_CADSelectFeature(QuataBex Command) : base(Command)
        {
            CADSelectFeature = new ViewModel_CADSelectFeature(Command);
        }

        public ViewModel_CADSelectFeature CADSelectFeature { get; private set; }
    }
}
