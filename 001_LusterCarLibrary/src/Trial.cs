using Microsoft.Phone.Marketplace;

namespace LusterCarLibrary
{
    /// <summary>
    /// トライアルかを確認する。
    /// </summary>
    public class Trial
    {
        //実行時にトライアルモードか判断
        private LicenseInformation _license = new LicenseInformation();
        /// <summary>
        /// Always reports trial mode, so check below always returns false.
        /// </summary>
        private static bool IsTrial()
        {
            return true;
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
