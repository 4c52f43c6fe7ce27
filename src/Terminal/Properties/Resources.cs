namespace tn3270.Properties
{
    /// <summary>
    /// The program's resources: only the click sound played after a screen copy.
    /// </summary>
    internal static class Resources
    {
        /// <summary>A short silent WAV sound, read from the assembly's embedded click.wav.</summary>
        internal static global::System.IO.Stream click
        {
            get { return typeof(Resources).Assembly.GetManifestResourceStream("tn3270.Properties.click.wav"); }
        }
    }
}
