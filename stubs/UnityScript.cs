// Stand-in for UnityScript's builtins, which ship with the Unity engine: only parseInt(float).
namespace UnityScript.Lang {
    public static class UnityBuiltins {
        public static int parseInt(float value) => (int)value;
    }
}
