// Stand-in for the Xamarin.Forms.Bootstrap.Icons package, which no registry here serves: just the
// IconSource that GalleriesPage.xaml uses. The icon font is not shipped, so the glyph is the icon's
// name; Size and Color are those of Xamarin.Forms' FontImageSource.
using Xamarin.Forms;

namespace Xamarin.Forms.Bootstrap.Icons
{
    public enum Icons
    {
        LockFill
    }

    public class IconSource : FontImageSource
    {
        private Icons _icon;

        public Icons Icon
        {
            get => _icon;
            set
            {
                _icon = value;
                Glyph = value.ToString();
            }
        }
    }
}
