/*
 * Sets up the application's page structure through Prism. The constructor puts MainPage inside a
 * NavigationPage with a custom bar color and white bar text and makes it the root page.
 * RegisterTypes binds each page type to a navigation name so Prism can resolve pages from URI
 * segments. OnInitialized then navigates to the absolute URI /NavigationPage/MainPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.DryIoc;
using Prism.Ioc;

namespace MathTools
{
    public partial class App : PrismApplication
    {
        public App()
        {
            InitializeComponent();

            // The NavigationPage supplies the title bar and the back stack that later pages are
            // pushed onto.
            var navPage = new NavigationPage(new MainPage());
            navPage.BarBackgroundColor = Color.FromHex("#A23850");
            navPage.BarTextColor = Color.White;
            MainPage = navPage;
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Register navigation services
            containerRegistry.RegisterForNavigation<MainPage>();
            // Each page is keyed by its class name, so the segment "FactorPage" in a URI resolves
            // to this type; a page missing here cannot be reached by name.
            containerRegistry.RegisterForNavigation<FactorPage>();
            containerRegistry.RegisterForNavigation<PrimesPage>();
            containerRegistry.RegisterForNavigation<EquationsPage>();
            containerRegistry.RegisterForNavigation<MatricesPage>();
            containerRegistry.RegisterForNavigation<CalculatorPage>();
            containerRegistry.RegisterForNavigation<NumbersPage>();
            containerRegistry.RegisterForNavigation<RandomPage>();
            
            // Register additional calculator pages
            containerRegistry.RegisterForNavigation<NavigationPage>();
            // These pages are keyed by their bare class name, such as "GCDPage", without the Pages
            // namespace prefix.
            containerRegistry.RegisterForNavigation<Pages.PrimeFactorizationPage>();
            containerRegistry.RegisterForNavigation<Pages.GCDPage>();
            containerRegistry.RegisterForNavigation<Pages.FindAllFactorsPage>();
            containerRegistry.RegisterForNavigation<Pages.nthPrimePage>();
            containerRegistry.RegisterForNavigation<Pages.ListPrimesPage>();
            containerRegistry.RegisterForNavigation<Pages.SystemOfEquationsPage>();
            containerRegistry.RegisterForNavigation<Pages.SimplfyEquationPage>();
            containerRegistry.RegisterForNavigation<Pages.MatrixMultiplicationPage>();
            containerRegistry.RegisterForNavigation<Pages.MatrixMultiplicationSelectionPage>();
            containerRegistry.RegisterForNavigation<Pages.MatrixInversePage>();
            containerRegistry.RegisterForNavigation<Pages.MatrixDeterminantPage>();
            containerRegistry.RegisterForNavigation<Pages.SimpleCalculatorPage>();
            containerRegistry.RegisterForNavigation<Pages.AdvancedCalculatorPage>();
            containerRegistry.RegisterForNavigation<Pages.FractionToDecimalPage>();
            containerRegistry.RegisterForNavigation<Pages.DecimalToFractionPage>();
            containerRegistry.RegisterForNavigation<Pages.FractionSimplifierPage>();
            containerRegistry.RegisterForNavigation<Pages.FractionArithmeticPage>();
            containerRegistry.RegisterForNavigation<Pages.ProAccessFeaturePage>();
        }

        /// <summary>
        /// The start, sleep and resume hooks are empty, so no state is saved or restored.
        /// </summary>
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        protected override void OnInitialized()
        {
            InitializeComponent();

            // The leading slash makes this navigation absolute, so it replaces the root page
            // rather than pushing onto the current stack.
            NavigationService.NavigateAsync("/NavigationPage/MainPage");
        }
    }
}
