namespace JaldaDex
{
    /// <summary>
    /// Applies the program's language, kept in the data folder, to the calling thread.
    /// </summary>
    public static class Language
    {
        public static void Apply()
        {
            EdiVoteLanguage.Apply(Config.DataDirectory);
        }
    }
}
