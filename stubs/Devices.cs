// Stand-ins for the handheld terminals' own libraries: the Windows CE input panel, the Cipherlab
// system API, the Datalogic laser scanner and device API, and the Symbol terminal information.
// None of these devices is attached here, so every call reports that and throws.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled
        {
            get { throw new NotSupportedException("No input panel is attached"); }
            set { throw new NotSupportedException("No input panel is attached"); }
        }
    }
}

namespace Cipherlab.SystemAPI
{
    public class Member
    {
        public struct SysInfo
        {
            public string SerialNum;
        }

        public static int GetSysInfo(ref SysInfo info)
        {
            throw new NotSupportedException("No Cipherlab terminal is attached");
        }
    }
}

namespace Symbol.ResourceCoordination
{
    public class TerminalInfo
    {
        public string ESN
        {
            get { throw new NotSupportedException("No Symbol terminal is attached"); }
        }
    }
}

namespace datalogic.device
{
    public static class Device
    {
        public static string GetSerialNumber()
        {
            throw new NotSupportedException("No Datalogic terminal is attached");
        }
    }
}

namespace datalogic.datacapture
{
    public class Laser : IDisposable
    {
        public Laser()
        {
            throw new NotSupportedException("No Datalogic laser scanner is attached");
        }

        public bool ApplyDesignTimeConfiguration { get; set; }
        public string Configuration { get; set; }
        public bool ScannerEnabled { get; set; }
        public IDisposable DLScanner { get { return this; } }

        public void Init() { }
        public void DeInit() { }
        public void Dispose() { }
    }
}

namespace datalogic.pdc
{
    public class DLScannerSetup
    {
        public DLScannerSetup()
        {
            throw new NotSupportedException("No Datalogic scanner is attached");
        }

        public void setParameter(int parameter, int value) { }
        public void save() { }
    }
}
