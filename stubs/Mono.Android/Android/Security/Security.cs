// Stand-in for Android's Android.Security (Mono.Android): KeyPairGeneratorSpec's names only; the key store itself is
// the secure-storage plugin's stand-in.
namespace Android.Security
{
    public static class KeyStoreNames
    {
        public const string AndroidKeyStore = "AndroidKeyStore";
    }
}
