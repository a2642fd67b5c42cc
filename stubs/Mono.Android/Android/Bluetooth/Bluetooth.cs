// Stand-in for Android's Android.Bluetooth (Mono.Android): the app imports the namespace only; the device has no
// Bluetooth adapter (DefaultAdapter is null, as on a device without Bluetooth).
namespace Android.Bluetooth
{
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        BluetoothAdapter() { }
        public static BluetoothAdapter DefaultAdapter => null;
    }

    public sealed class BluetoothManager : Java.Lang.Object
    {
        internal BluetoothManager() { }
        public BluetoothAdapter Adapter => null;
    }
}
