/*
 * Wraps a relative path in a BitmapImage through its UriSource; an absolute path string makes the
 * Uri constructor throw.
 */
using System;
using System.Windows.Media.Imaging;

namespace LusterCarLibrary
{
    public class ChangeImage
    {
        /// <summary>
        /// 相対パスから絵を使いやすいようにする。
        /// </summary>
        /// <param name="uri">パス。</param>
        /// <returns>絵。</returns>
        public static BitmapImage changeImage(string uri)
        {
            BitmapImage ret = new BitmapImage();
            ret.UriSource = new Uri(uri, UriKind.Relative);
            return ret;
        }
    }
}
