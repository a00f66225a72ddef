namespace XSystem.Drawing
{
    /// <summary>
    /// The rounding of a control's corners.
    /// </summary>
    public class CornersInfo
    {
        public CornersInfo(float radius)
        {
            Radius = radius;
        }

        public float Radius { get; set; }
    }
}
