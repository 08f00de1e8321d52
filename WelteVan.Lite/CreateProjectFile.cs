/*
 * Declares CreateProjectFile, which has only an empty parameterless constructor and no state.
 */
namespace WelteVan.Lite
{
    class CreateProjectFile
    {
        public CreateProjectFile()
        {
            
        }
    }
}
