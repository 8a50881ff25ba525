/*
 * Builds default paths for product, bubble, user photo and photo files by appending fixed file
 * names to the current process directory.
 */
namespace Norsalia.ManageOne
{
    public class MyStrings
    {
        public static string DefaultBubble;
        public static string DefaultPhoto;
        public static string DefaultProduct;
        public static string DefaultUserPhoto;

        /// <summary>
        /// Runs once, before any field is first read. The fields stay public and writable, so later
        /// code can replace these defaults.
        /// </summary>
        static MyStrings()
        {
            DefaultProduct = Norsalia.Utils.FileHelper.CurrentProcessDirectory + @"Product.zip";
            DefaultBubble = Norsalia.Utils.FileHelper.CurrentProcessDirectory + @"Bubble.xml";
            DefaultUserPhoto = Norsalia.Utils.FileHelper.CurrentProcessDirectory + @"Profile.Zip";
            DefaultPhoto = Norsalia.Utils.FileHelper.CurrentProcessDirectory + @"Photo.Zip";
        }
    }
}
