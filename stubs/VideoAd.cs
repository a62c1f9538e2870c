// Stand-in for the video-ad service. VIDEO_AD in the environment: unset, no video to show; "watched", a video
// is there and the viewer watches it to the end; "skipped", a video is there and is skipped.
using System;

namespace PriveLio.Promotion
{
    public class VideoAd
    {
        public bool IsReward;

        public static VideoAd Create(string network, string zoneId) { return new VideoAd(); }

        private static string Video { get { return Environment.GetEnvironmentVariable("VIDEO_AD"); } }

        public bool IsAvailable() { return Video == "watched" || Video == "skipped"; }

        public void Show(Action<bool> onFinished) { onFinished(Video == "watched"); }
    }

    public static class AdColonyHelper
    {
        public static string rewardZoneId = "reward-zone";
    }
}
