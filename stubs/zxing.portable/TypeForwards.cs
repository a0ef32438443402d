// Stand-in for the zxing.portable assembly that the XAML names: its types are those of ZXing.Net.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(ZXing.Common.EncodingOptions))]
[assembly: TypeForwardedTo(typeof(ZXing.BarcodeFormat))]
