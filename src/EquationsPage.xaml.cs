/*
 * Routes two buttons to sub-pages, pushing a newly built page onto the navigation stack on every
 * click.
 */
using MathTools.Pages;
using MathTools.Styles;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools
{
    public partial class EquationsPage : ContentPage
    {
        public EquationsPage()
        {
            // Loads the XAML and assigns the named SolveSystem and Simplify controls, so it must
            // run before the handlers below are attached.
            InitializeComponent();

            SolveSystem.Clicked += (s, e) =>
            {
                Navigation.PushAsync(new SystemOfEquationsPage());
            };

            Simplify.Clicked += (s, e) =>
            {
                Navigation.PushAsync(new SimplfyEquationPage());
            };
        }
    }
}
