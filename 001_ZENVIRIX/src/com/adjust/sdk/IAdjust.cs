/*
 * Contract for an Adjust SDK backend: start, pause and resume, enable and offline switches, event
 * tracking, device token and referrer, and advertising-ID lookups, the Google one returned through
 * a callback.
 */
using System;
using UnityEngine;

namespace com.adjust.sdk
{
    public interface IAdjust
    {
        bool isEnabled();
        void onPause();
        void onResume();
        void sendFirstPackages();
        void setEnabled(bool enabled);
        void setOfflineMode(bool enabled);
        void setDeviceToken(string deviceToken);
        void start(AdjustConfig adjustConfig);
        void trackEvent(com.adjust.sdk.AdjustEvent adjustEvent);
        string getIdfa();
        void setReferrer(string referrer);
        void getGoogleAdId(Action<String> onDeviceIdsRead);
    }
}
