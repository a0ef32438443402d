// Stand-in for ZXing.Net.Mobile's camera scanner: Scan hands over to the camera that the platform
// stand-in sets, which answers what the camera read, or null when the user cancels.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }
    }

    public class MobileBarcodeScanner
    {
        public static Func<MobileBarcodeScanningOptions, Task<Result>> Camera;

        public Task<Result> Scan(MobileBarcodeScanningOptions options) => Camera(options);
    }
}
