/*
 * Empty abstract base type whose protected constructor lets only derived types create instances.
 */
namespace XrayCore.Core.Navigation
{
    public abstract class NavigationBundle
    {
        protected NavigationBundle()
        {

        }
    }
}
