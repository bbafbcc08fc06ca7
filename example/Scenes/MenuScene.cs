using UnityEngine;
namespace Example { public static class MenuScene { public static void Build() { Kit.Camera(); } } }
