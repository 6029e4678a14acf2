namespace Documentation.Controls
{
    /// <summary>
    /// A picture with numbered markers on it, as the app's Annotation control keeps it, to be
    /// rendered into the document at most MaxWidth by MaxHeight.
    /// </summary>
    public class Annotation
    {
        #region Properties
        public int MaxWidth { get; set; }

        public int MaxHeight { get; set; }

        /// <summary>
        /// The picture's file in the job.
        /// </summary>
        public string LocalImage { get; set; }

        public string RemoteImage { get; set; }

        /// <summary>
        /// The picture's file in the configuration package.
        /// </summary>
        public string ImageLocation { get; set; }

        /// <summary>
        /// The picture the markers are drawn on.
        /// </summary>
        public byte[] ImageData { get; set; }

        public AnnotationMarker[] AnnotationMarkers { get; set; }
        #endregion

        /// <summary>
        /// A marker at X, Y in the picture's pixels, showing Id.
        /// </summary>
        public class AnnotationMarker
        {
            public string Id { get; set; }

            public double X { get; set; }

            public double Y { get; set; }

            public string BackgroundColor { get; set; }

            public string TextColor { get; set; }
        }
    }
}
