// Stand-in for the com.google.zxing types that 011 (QRCodeGenerator) calls, in the form of the old
// zxing C# port (Java-style static fields, Hashtable hints, ByteMatrix.Array as sbyte[row][col]).
// The encoding itself is handed on to ZXing.Net.
using System.Collections;
using System.Collections.Generic;

namespace com.google.zxing
{
	public sealed class BarcodeFormat
	{
		public static readonly BarcodeFormat QR_CODE = new BarcodeFormat(ZXing.BarcodeFormat.QR_CODE);

		internal readonly ZXing.BarcodeFormat Value;

		private BarcodeFormat(ZXing.BarcodeFormat value)
		{
			Value = value;
		}
	}

	public sealed class EncodeHintType
	{
		public static readonly EncodeHintType ERROR_CORRECTION = new EncodeHintType(ZXing.EncodeHintType.ERROR_CORRECTION);
		public static readonly EncodeHintType CHARACTER_SET = new EncodeHintType(ZXing.EncodeHintType.CHARACTER_SET);

		internal readonly ZXing.EncodeHintType Value;

		private EncodeHintType(ZXing.EncodeHintType value)
		{
			Value = value;
		}
	}
}

namespace com.google.zxing.qrcode.decoder
{
	public sealed class ErrorCorrectionLevel
	{
		public static readonly ErrorCorrectionLevel M = new ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel.M);

		internal readonly ZXing.QrCode.Internal.ErrorCorrectionLevel Value;

		private ErrorCorrectionLevel(ZXing.QrCode.Internal.ErrorCorrectionLevel value)
		{
			Value = value;
		}
	}
}

namespace com.google.zxing.common
{
	public sealed class ByteMatrix
	{
		// Rows of the image, top to bottom: 0 for a dark module, -1 for a light one.
		public sbyte[][] Array { get; }

		internal ByteMatrix(ZXing.Common.BitMatrix bits)
		{
			Array = new sbyte[bits.Height][];
			for (int y = 0; y < bits.Height; y++)
			{
				Array[y] = new sbyte[bits.Width];
				for (int x = 0; x < bits.Width; x++)
					Array[y][x] = bits[x, y] ? (sbyte)0 : (sbyte)-1;
			}
		}
	}
}

namespace com.google.zxing.qrcode
{
	using com.google.zxing.common;
	using com.google.zxing.qrcode.decoder;

	public sealed class QRCodeWriter
	{
		// Hints keyed by EncodeHintType are passed on; other keys are ignored.
		public ByteMatrix encode(string contents, BarcodeFormat format, int width, int height, Hashtable hints)
		{
			var zxingHints = new Dictionary<ZXing.EncodeHintType, object>();
			if (hints != null)
				foreach (DictionaryEntry hint in hints)
				{
					if (hint.Key is EncodeHintType key)
						zxingHints[key.Value] = hint.Value is ErrorCorrectionLevel level ? level.Value : hint.Value;
				}
			return new ByteMatrix(new ZXing.QrCode.QRCodeWriter().encode(contents, format.Value, width, height, zxingHints));
		}
	}
}
