/*
 * Declares a public struct holding a presentation's title, path, category and two date strings.
 */
namespace WelteVan.Lite
{
    public struct PresenationsInfo
    {
        public string presentationTitle;
        public string presentationPath;
        public string category;
        public string dateOfPublish;
        public string dateOfLastAccessed;
    }
}
