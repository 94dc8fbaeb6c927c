// Stand-in for Prism's container registry: it keeps the pages registered for navigation,
// each under its class name.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void RegisterForNavigation<T>() where T : Page;
    }

    class ContainerRegistry : IContainerRegistry
    {
        public Dictionary<string, Type> Pages { get; } = new Dictionary<string, Type>();

        public void RegisterForNavigation<T>() where T : Page
        {
            Pages[typeof(T).Name] = typeof(T);
        }
    }
}
