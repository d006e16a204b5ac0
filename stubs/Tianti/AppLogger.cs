// Stand-in for the analytics SDK (Tianti.AppLogger): each event is printed with Debug.Log, nothing is sent.
using UnityEngine;

namespace Tianti
{
    public static class AppLogger
    {
        public static void init(string appKey, string channel) => Debug.Log("[Analytics] init appKey=" + appKey + " channel=" + channel);
        public static void onSubStart(string sub) => Debug.Log("[Analytics] onSubStart " + sub);
        public static void onSubEnd(string sub) => Debug.Log("[Analytics] onSubEnd " + sub);
        public static void onPassFail(bool value) => Debug.Log("[Analytics] onPassFail " + value);
    }
}
