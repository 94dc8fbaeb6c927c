using MathTools.Services;
using MathTools.Views;
using Prism.DryIoc;
using Prism.Ioc;

namespace MathTools
{
    public partial class App : PrismApplication
    {
        public App(IPlatformInitializer initializer = null) : base(initializer) { }

        /// <summary>
        /// Runs once the container is ready; App's XAML loads before the first page is built.
        /// </summary>
        protected override void OnInitialized()
        {
            InitializeComponent();
            MainPage = new MainPage();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Register is transient, so each resolve of IDataStore gets a new MockDataStore with
            // no shared state.
            containerRegistry.Register<IDataStore, MockDataStore>();
        }
    }
}
