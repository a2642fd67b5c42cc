/* Stand-in for the rugged device's native library zyapi_common (its GPIO lines), which Helpers/Biorugged calls through
   DllImport before it looks for the scanner: the pins keep the direction and level set; no hardware is behind them.
   Only the calls the app makes. */
static int directions[256], levels[256];

int setGpioDir(int pin, int dir)
{
    if (pin < 0 || pin > 255) return -1;
    directions[pin] = dir;
    return 0;
}

int setGpioOut(int pin, int pout)
{
    if (pin < 0 || pin > 255 || !directions[pin]) return -1;
    levels[pin] = pout;
    return 0;
}
