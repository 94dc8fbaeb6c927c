// Stand-in for Prism's PrismApplication (Prism.DryIoc.Forms), which NuGet does not serve here:
// only what App calls. Like Prism's, its constructor registers the pages, then runs
// OnInitialized, before the derived constructor's body runs.
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.DryIoc
{
    public abstract class PrismApplication : Application
    {
        protected PrismApplication()
        {
            var registry = new ContainerRegistry();
            RegisterTypes(registry);
            NavigationService = new NavigationService(this, registry);
            OnInitialized();
        }

        protected NavigationService NavigationService { get; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}
