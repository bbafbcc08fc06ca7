using UnityEngine;
namespace Example { public static class FinalScene { public static void Build() { Kit.Camera(); } } }
