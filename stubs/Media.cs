// Stand-in for the phone's Silverlight brush, colour and bitmap image (System.Windows.Media and
// System.Windows.Media.Imaging): each holds the values it is given; nothing is drawn.
namespace System.Windows.Media
{
    public abstract class Brush
    {
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public sealed class BitmapImage
    {
        public Uri UriSource { get; set; }
    }
}
