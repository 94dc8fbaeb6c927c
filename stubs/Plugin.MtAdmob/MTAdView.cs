// Stand-in for the ad plug-in's banner view: no ad network is here, so it shows nothing.
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public string AdsId { get; set; }
    }
}
