/*
 * Exposes the static VspeApi native calls as instance methods, passing arguments and boolean
 * results straight through and copying returned ANSI string pointers into managed strings. Dispose
 * stops emulation and then releases the library, at most once per object.
 */
using System;
using System.Runtime.InteropServices;

namespace VirtualSerialPortEmulator;

public class VspeApiWrapper : IDisposable
{
    public bool Activate(string key)
    {
        return VspeApi.vspe_activate(key);
    }
    /// <summary>
    /// The library keeps the text's buffer, so it is copied and not freed.
    /// </summary>
    public string GetActivationError()
    {
        return Marshal.PtrToStringAnsi(VspeApi.vspe_get_activation_error());
    }
    public bool Initialize()
    {
        return VspeApi.vspe_initialize();
    }
    public bool StartEmulation()
    {
        return VspeApi.vspe_startEmulation();
    }
    public bool StopEmulation()
    {
        return VspeApi.vspe_stopEmulation();
    }
    public bool LoadConfiguration(string name)
    {
        return VspeApi.vspe_loadConfiguration(name);
    }
    public bool DestroyAllDevices()
    {
        return VspeApi.vspe_destroyAllDevices();
    }
    public string GetVersionInformation()
    {
        // Marshal.PtrToStringAnsi returns null when the native call returns a null pointer.
        return Marshal.PtrToStringAnsi(VspeApi.vspe_getVersionInformation());
    }
    public bool GetDeviceCount(out int count)
    {
        // count is whatever vspe_getDevicesCount returns, unchecked here.
        count = VspeApi.vspe_getDevicesCount();
        return true; // 假設總是成功
    }
    #region IDisposable Support
    /// <summary>
    /// Set after the first release so later Dispose calls do nothing.
    /// </summary>
    private bool disposedValue = false; // 偵測冗餘的呼叫

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            // Emulation is stopped before vspe_release, and its result is ignored; both steps run
            // whether disposing is true or false.
            StopEmulation();
            VspeApi.vspe_release();
            disposedValue = true;
        }
    }

    // Dispose() 方法的程式碼已新增至此
    public void Dispose()
    {
        // 請勿變更此程式碼。將清除程式碼放在上方 Dispose(bool disposing) 方法內。
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
