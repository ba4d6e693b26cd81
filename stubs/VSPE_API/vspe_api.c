/*
 * Stand-in for VSPE_API.dll, the native API of a Windows virtual serial port driver, which cannot
 * be had here. It exports the functions that VirtualSerialPortEmulator imports, with their
 * signatures, and does no emulation: the driver is never activated, so activation is refused
 * whatever the key, and everything that needs an activated driver fails.
 * Strings stay owned by the library, as the caller copies them and frees none.
 */

static int activated = 0;

int vspe_activate(const char *key)
{
    (void)key;
    return activated;
}

const char *vspe_get_activation_error(void)
{
    return "VSPE_API stand-in: activation refused, the driver is not activated";
}

int vspe_initialize(void) { return activated; }
int vspe_loadConfiguration(const char *name) { (void)name; return activated; }
int vspe_destroyAllDevices(void) { return activated; }
int vspe_startEmulation(void) { return activated; }
int vspe_stopEmulation(void) { return activated; }
void vspe_release(void) { }

const char *vspe_getVersionInformation(void)
{
    return "VSPE_API stand-in 1.0";
}

int vspe_getDevicesCount(void) { return 0; }
int vspe_getDeviceIdByIdx(int idx) { (void)idx; return -1; }
int vspe_getDeviceIdByComPortIndex(int comPortIdx) { (void)comPortIdx; return -1; }

int vspe_getDeviceInfo(int deviceId, const char *name, const char *initString, int ok, int used)
{
    (void)deviceId; (void)name; (void)initString; (void)ok; (void)used;
    return 0;
}
