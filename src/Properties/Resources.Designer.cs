namespace CYNOLOR.Properties
{
    internal class Resources
    {
        internal static global::System.Resources.ResourceManager ResourceManager { get; } =
            new global::System.Resources.ResourceManager("CYNOLOR.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap lpr => (System.Drawing.Bitmap)ResourceManager.GetObject("lpr");

        internal static System.Drawing.Bitmap ov => (System.Drawing.Bitmap)ResourceManager.GetObject("ov");
    }
}
