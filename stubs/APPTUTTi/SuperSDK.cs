// Stands in for the APPTUTTi ad and billing SDK, which can't be had here: it shows no ad and takes
// no payment.
using System;

namespace APPTUTTi
{
    public class SuperSDK
    {
        public static readonly SuperSDK Instance = new SuperSDK();

        public int interstitialRequests;

        // Every payment answers unpaid, unless a test's own call sets this.
        public bool paysForTest;

        public void Pay(int productIndex, Action<int> onPaid, Action<string> onFail)
        {
            if (paysForTest)
            {
                onPaid(productIndex);
            }
            else
            {
                onFail("unpaid: there is no billing service here");
            }
        }

        public void ShowInterstitial()
        {
            interstitialRequests++;
        }
    }
}
