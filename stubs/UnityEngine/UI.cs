// Stand-in for Unity (not Unity): the UI components, pointer events and ad service that the scripts use.
// Nothing is drawn, and there is no ad network.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(0, 0, 0, 1);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Behaviour
    {
        float current, max = 1;
        public float maxValue { get => max; set { max = value; current = Math.Clamp(current, 0, max); } }
        public float value { get => current; set => current = Math.Clamp(value, 0, max); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;
        static string readyPlacement;
        static ShowResult readyResult;

        public static void Initialize(string gameId, bool testMode) => initialized = gameId != null;

        // The stand-in's own: a test's call that makes an ad ready, with the result it will report.
        public static void MakeReady(string placement, ShowResult result)
        {
            readyPlacement = placement;
            readyResult = result;
        }

        public static bool IsReady(string placementId) => initialized && readyPlacement == placementId;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!IsReady(placementId)) return;
            readyPlacement = null;
            showOptions?.resultCallback?.Invoke(readyResult);
        }

        internal static void Reset()
        {
            initialized = false;
            readyPlacement = null;
        }
    }
}
