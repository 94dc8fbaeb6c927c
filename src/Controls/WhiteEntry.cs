using Xamarin.Forms;

namespace MathTools.Controls
{
    /// <summary>
    /// An Entry whose white look comes from the platform renderers.
    /// </summary>
    public class WhiteEntry : Entry
    {
    }
}
