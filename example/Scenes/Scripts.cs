using UnityEngine;
namespace Example { public static class Scripts { public static void Load(string className) { Engine.RegisterScene(-1, () => Kit.Camera()); Engine.LoadScene(-1); } } }
