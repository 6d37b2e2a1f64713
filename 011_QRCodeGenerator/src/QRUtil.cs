/*
 * Reads text and an output path from the command line, turns the text into a 512-pixel square QR
 * matrix with ZXing's QRCodeWriter, and saves it as a PNG. getQrCode returns the matrix as rows of
 * sbyte cells, and encode2Png copies them in row order into one palette index per pixel.
 * saveQrCode ties them together and embeds a PNG text Comment, which Main leaves empty.
 */
using System;
using System.Collections;
using com.google.zxing.qrcode.decoder;
using com.google.zxing.common;
using com.google.zxing.qrcode;
using com.google.zxing;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace QRCodeGenerator {
  class QRUtil {

    private static readonly BitmapPalette palette = new BitmapPalette(new[] { Colors.Black, Colors.White, Colors.Red });

    static int Main(string[] args) {
      if (args.Length < 2) {
        return 1; //RETURN 1
      }
      string txt = args[0];
      string dstfile = args[1];
      saveQrCode(txt, 512, dstfile, "");
      return 0;
    }

    public static void saveQrCode(string txt, int qrsize, string dstfile, string metadata) {
      sbyte[][] imgNew = getQrCode(txt, qrsize);

      BitmapMetadata md = new BitmapMetadata("png");
      md.SetQuery("/tEXt/{str=Comment}", metadata);
      BitmapEncoder enc = new PngBitmapEncoder();

      encode2Png(qrsize, imgNew, dstfile, md, enc);
    }

    private static void encode2Png(int sz, sbyte[][] imgNew, string fname, BitmapMetadata metadata, BitmapEncoder enc, int dpi = 72) {
      var width = sz;
      var height = sz;
      var pixelFormat = PixelFormats.Indexed8;

      // Indexed8 uses 8 bits per pixel, so stride equals width: for 512 that is 512 bytes per row
      // and a 262144-byte buffer.
      int stride = width * pixelFormat.BitsPerPixel / 8;
      byte[] buffer = new byte[height * stride];
      int index = 0;
      // Filling relies on the matrix having sz rows of sz cells, matching the buffer size.
      for (var i = 0; i <= imgNew.Length - 1; i++) {
        for (var ii = 0; ii <= imgNew[i].Length - 1; ii++) {
          // A zero cell maps to palette index 0 (black), and any other value maps to index 1
          // (white).
          buffer[index++] = (byte)(imgNew[i][ii] == 0 ? 0 : 1);
        }
      }
      var bitmap = BitmapSource.Create(width, height, dpi, dpi, pixelFormat, palette, buffer, stride);
      enc.Frames.Add(BitmapFrame.Create(bitmap, null, metadata, null));
      // FileMode.Create replaces any existing file at this path.
      using (FileStream stream = new FileStream(fname, FileMode.Create, FileAccess.Write)) {
        enc.Save(stream);
      }

    }

    public static sbyte[][] getQrCode(string txt, int sz) {
      QRCodeWriter qw = new QRCodeWriter();
      Hashtable ht = new Hashtable();
      // The hints set error correction level M and UTF-8, so non-ASCII text can be encoded.
      ht.Add(com.google.zxing.EncodeHintType.ERROR_CORRECTION, com.google.zxing.qrcode.decoder.ErrorCorrectionLevel.M);
      ht.Add(com.google.zxing.EncodeHintType.CHARACTER_SET, "UTF-8");
      ht.Add("Version", "7");
      var m = qw.encode(txt, BarcodeFormat.QR_CODE, sz, sz, ht);
      return m.Array;

    }

  }
}
