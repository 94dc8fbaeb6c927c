/*
 * Resource dictionary whose entries are loaded from its paired XAML when it is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MathTools.Styles
{
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            InitializeComponent();
        }
    }
}
