// Stand-ins for the tween package (DG.Tweening: animation is a renderer's part, so a component only
// marks itself playing or paused) and the ad service (UnityEngine.Advertisements: no video plays;
// Show answers Finished unless a test sets another result).
using System;

namespace DG.Tweening
{
    public class DOTweenAnimation : UnityEngine.MonoBehaviour
    {
        public bool isPlaying;
        public void DOPlay() => isPlaying = true;
        public void DOPause() => isPlaying = false;
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;
        public static void Show(string placementId, ShowOptions options) => options.resultCallback(result);
    }
}
