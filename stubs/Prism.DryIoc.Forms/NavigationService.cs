// Stand-in for Prism's navigation service: an absolute path such as "/A/NavigationPage/B"
// creates each segment's registered page, a NavigationPage hosting the page after it, and makes
// the first page the MainPage, pushing the rest modally onto it. A segment that nothing
// registered fails the whole navigation: nothing changes and nothing is thrown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Ioc;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class NavigationService
    {
        readonly Application application;
        readonly ContainerRegistry registry;

        internal NavigationService(Application application, ContainerRegistry registry)
        {
            this.application = application;
            this.registry = registry;
        }

        public async Task NavigateAsync(string path)
        {
            var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0 || !segments.All(registry.Pages.ContainsKey))
                return;

            var pages = new List<Page>();
            for (int i = 0; i < segments.Length; i++)
            {
                if (registry.Pages[segments[i]] == typeof(NavigationPage) && i + 1 < segments.Length)
                    pages.Add(new NavigationPage(Create(segments[++i])));
                else
                    pages.Add(Create(segments[i]));
            }

            application.MainPage = pages[0];
            foreach (var page in pages.Skip(1))
                await application.MainPage.Navigation.PushModalAsync(page);
        }

        Page Create(string segment) => (Page)Activator.CreateInstance(registry.Pages[segment]);
    }
}
