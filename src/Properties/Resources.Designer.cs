namespace KompletacjaMELRATRA.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("KompletacjaMELRATRA.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap klawiatura2 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("klawiatura2"); } }
        internal static System.Drawing.Bitmap _0101 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_0101"); } }
        internal static System.Drawing.Bitmap _0102 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_0102"); } }
        internal static System.Drawing.Bitmap _0103 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_0103"); } }
        internal static System.Drawing.Bitmap _0104 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_0104"); } }
    }
}
