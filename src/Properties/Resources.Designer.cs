namespace CYNOLOR.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("CYNOLOR.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap lpr
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lpr"))); }
        }

        internal static System.Drawing.Bitmap ov
        {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ov"))); }
        }
    }
}
