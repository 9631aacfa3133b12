namespace UnityEngine {
	static class Physics {
		internal static void Clear () { }
		internal static void Step (float seconds) { }
	}
}
