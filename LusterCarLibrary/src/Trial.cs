using Microsoft.Phone.Marketplace;

namespace LusterCarLibrary
{
    /// <summary>
    /// トライアルかを確認する。
    /// </summary>
    public class Trial
    {
        //実行時にトライアルモードか判断
        private static LicenseInformation _license = new LicenseInformation();
        /// <summary>
        /// Asks the store licence, so check below returns false while the app is a trial.
        /// </summary>
        private static bool IsTrial()
        {
            return _license.IsTrial();
        }
        /// <summary>
        /// トライアルモードを確認します。
        /// </summary>
        /// <returns>そのまま続けていいならtrue。</returns>
        public static bool check()
        {
            // The result is the inverse of IsTrial: true only when not a trial.
            bool ret = false;
            if (IsTrial())
            {
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }
    }
}
