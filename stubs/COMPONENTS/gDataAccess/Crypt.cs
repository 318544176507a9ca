// Stand-in for COMPONENTS, the generator maker's runtime library, which can't be had.
namespace gDataAccess
{
    /// <summary>
    /// The maker's cipher of stored texts. Its algorithm can't be had, and no page of this project stores
    /// ciphered texts (no combo turns AutoCryptDecript on): the text is returned as it is.
    /// </summary>
    public static class Crypt
    {
        public static string Decripta(string Text)
        {
            return Text;
        }
    }
}
