using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Windows.Media;

namespace LusterCarLibrary
{
    /// <summary>
    /// たまーに使うかも知れないもの、をまとめたクラス。
    /// </summary>
    public class AlwaysUse
    {
        /// <summary>
        /// ページ遷移の時に渡された値。
        /// 時には受け取られる値。
        /// </summary>
        public static IDictionary<string, string> Query;

        /// <summary>
        /// ネットワークが使えるかを確認。
        /// </summary>
        /// <returns>できたらtrue</returns>
        public static bool Network()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// ページ遷移の時に渡された値を受け取る。
        /// </summary>
        /// <param name="name">変数の名前。</param>
        /// <returns>名前が正しかったら変数の値</returns>
        public static string NavigetaToString(string name)
        {
            // Query must be assigned before this call, otherwise a null reference is thrown.
            // The lookup result overwrites name; on a miss TryGetValue sets it to null, so an
            // unknown name returns null, not the name itself.
            Query.TryGetValue(name, out name);
            return name;
        }

        /// <summary>
        /// カラーブラシをわかりやすく作る。
        /// </summary>
        /// <param name="color">色の名前。</param>
        /// <returns>ブラシ。</returns>
        public static Brush getBrush(string color)
        {
            byte R = 0;
            byte G = 0;
            byte B = 0;
            // Only the all-lowercase and capitalised spellings match; any other name or case falls
            // through to black.
            if (color == "Red" || color == "red")
            {
                R = 255;
                G = 0;
                B = 0;
            }
            else if (color == "green" || color == "Green")
            {
                R = 0;
                G = 255;
                B = 0;
            }
            else if (color == "blue" || color == "Blue")
            {
                R = 0;
                G = 0;
                B = 255;
            }
            else if (color == "white" || color == "White")
            {
                R = 255;
                G = 255;
                B = 255;
            }
            else if (color == "black" || color == "Black")
            {
                R = 0;
                G = 0;
                B = 0;
            }

            // Alpha is fixed at 255, so every brush is fully opaque; for example "Blue" gives 255,
            // 0, 0, 255.
            return new SolidColorBrush(Color.FromArgb(255, R, G, B));
        }
    }
}
