// Stand-in for the ThoughtWorks.QRCode library: only the encoder options the label editor
// passes to BarcodeLib's QR encoding (stubs/BarcodeLib), which draws the code.
namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { BYTE }

        public enum ERROR_CORRECTION { L }
    }
}
