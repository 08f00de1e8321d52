/*
 * Which part of the Options window opens first: the index of its tree's root node.
 */
namespace WelteVan.Lite
{
    internal class ProfileManagerTabs
    {
        /// <summary>Presenter profiles, the first root node.</summary>
        internal const short PresenterTab = 0;
    }
}
