// Namespaces the scripts name in their using lines, which need a type to exist.
namespace UnityStandardAssets.CrossPlatformInput { public static class CrossPlatformInputManager { } }
namespace UnityEngine.Networking { public class UnityWebRequest { } }
