using Xamarin.Forms;

namespace MathTools.Controls
{
    /// <summary>
    /// An Entry with a clear background, which the platform renderers draw.
    /// </summary>
    public class ClearEntry : Entry
    {
    }
}
