/*
 * Static helpers over the application's isolated storage: getData loads an XML file named by a
 * path without extension and returns its Item children, while saveSet and readSet put and get
 * strings in the application settings. Both store objects are created once and shared by every
 * call.
 */
using System.IO.IsolatedStorage;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;

namespace LusterCarLibrary
{
    /// <summary>
    /// IsolatedStorageを平たくする。
    /// </summary>
    public class Isolated
    {
        // 固有ストレージのファイルを取ったり。
        // 固有ストレージのいわゆるセッティングフォルダ的に保存したりするためのオブジェクト。
        private static IsolatedStorageFile iso = IsolatedStorageFile.GetUserStoreForApplication();
        private static IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

        /// <summary>
        /// ファイルがあれば開く。
        /// </summary>
        /// <param name="name">開くファイルのパスとファイル名（拡張子なし）</param>
        /// <returns>中身。XElementが入る。XElementの扱いはLINQで。</returns>
        public static IEnumerable<XElement> getData(string name)
        {
            IEnumerable<XElement> ret = null;
            // When the file is absent the result stays null, not an empty sequence.
            if (iso.FileExists(name + ".xml"))
            {
                using (IsolatedStorageFileStream openfile = iso.OpenFile(name + ".xml", FileMode.OpenOrCreate, FileAccess.Read))
                {
                    XElement datafile = XElement.Load(openfile);
                    // XElement.Load reads the whole tree before the stream closes, so enumerating
                    // these elements later still works.
                    ret = datafile.Elements("Item");
                }
            }
            return ret;
        }

        /// <summary>
        /// 設定フォルダに何かを保存する。
        /// </summary>
        /// <param name="setname">保存先の名前。</param>
        /// <param name="set">保存する値。</param>
        public static void saveSet(string setname, string set)
        {
            settings[setname] = set;
        }

        /// <summary>
        /// 設定フォルダを読む。
        /// </summary>
        /// <param name="setname">フォルダの名前。</param>
        /// <returns>読まれた値。読めた時だけ。読めなかったら""。</returns>
        public static string readSet(string setname)
        {
            string ret = "";
            if (settings.Contains(setname))
            {
                // Settings hold objects, so ToString gives text; a missing key leaves the empty
                // string.
                ret = settings[setname].ToString();
            }
            return ret;
        }
    }
}
