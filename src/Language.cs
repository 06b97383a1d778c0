namespace WelsaDex
{
    public static class Language
    {
        /// <summary>
        /// The flag image for a language code, null for a code the program has no flag for.
        /// </summary>
        public static System.Drawing.Image Image(string code)
        {
            return Properties.Resources.ResourceManager.GetObject("Flag_" + code) as System.Drawing.Image;
        }
    }
}
