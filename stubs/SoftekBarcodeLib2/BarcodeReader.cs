// Stand-in for the commercial SoftekBarcodeLib2 barcode reader, which cannot be had here.
// It keeps the members ScanBurstPlus's ProcessEngine uses and hands the reading to ZXing.Net.
// Settings that ZXing has no counterpart for (NoiseReduction, QuietZoneSize, LineJump,
// ScanDirection, SkewTolerance, ColorThreshold) are only kept: they change nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;

namespace SoftekBarcodeLib2
{
    public class BarcodeReader
    {
        // Barcode types read: 1 on, 0 off. Code25 is read as Interleaved 2 of 5 (ITF).
        public int ReadCode128 { get; set; }
        public int ReadCode39 { get; set; }
        public int ReadCode25 { get; set; }
        public int ReadEAN13 { get; set; }
        public int ReadEAN8 { get; set; }
        public int ReadUPCA { get; set; }
        public int ReadUPCE { get; set; }
        public int ReadCodabar { get; set; }
        public int ReadPDF417 { get; set; }

        // 1 reads every barcode on the page, otherwise only the first one found.
        public int MultipleRead { get; set; }

        public int NoiseReduction { get; set; }
        public int QuietZoneSize { get; set; }
        public int LineJump { get; set; }
        public int ScanDirection { get; set; }
        public int SkewTolerance { get; set; }
        public int ColorThreshold { get; set; }

        // Texts shorter than MinLength or longer than MaxLength are dropped; MaxLength 0 sets no
        // upper limit.
        public int MinLength { get; set; }
        public int MaxLength { get; set; }

        private List<string> _barStrings = new List<string>();

        /// <summary>
        /// Reads the barcodes on the bitmap. Returns how many were found (their texts through
        /// GetBarString(1..n)), or -1 when the bitmap could not be read.
        /// </summary>
        public int ScanBarCodeFromBitmap(Bitmap bitmap)
        {
            _barStrings.Clear();

            List<BarcodeFormat> formats = new List<BarcodeFormat>();
            if (ReadCode128 == 1) formats.Add(BarcodeFormat.CODE_128);
            if (ReadCode39 == 1) formats.Add(BarcodeFormat.CODE_39);
            if (ReadCode25 == 1) formats.Add(BarcodeFormat.ITF);
            if (ReadEAN13 == 1) formats.Add(BarcodeFormat.EAN_13);
            if (ReadEAN8 == 1) formats.Add(BarcodeFormat.EAN_8);
            if (ReadUPCA == 1) formats.Add(BarcodeFormat.UPC_A);
            if (ReadUPCE == 1) formats.Add(BarcodeFormat.UPC_E);
            if (ReadCodabar == 1) formats.Add(BarcodeFormat.CODABAR);
            if (ReadPDF417 == 1) formats.Add(BarcodeFormat.PDF_417);

            // ZXing reads every type when given none, so no type asked means nothing to find.
            if (formats.Count == 0)
            {
                return 0;
            }

            ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
            reader.Options.PossibleFormats = formats;
            // Also tries the page turned by 90 degrees, for barcodes printed top to bottom.
            reader.Options.TryHarder = true;

            Result[] results;
            try
            {
                if (MultipleRead == 1)
                {
                    results = reader.DecodeMultiple(bitmap);
                }
                else
                {
                    Result result = reader.Decode(bitmap);
                    results = result == null ? null : new Result[] { result };
                }
            }
            catch (Exception)
            {
                return -1;
            }

            if (results != null)
            {
                foreach (Result result in results)
                {
                    if (result.Text.Length < MinLength || (MaxLength > 0 && result.Text.Length > MaxLength))
                    {
                        continue;
                    }
                    _barStrings.Add(result.Text);
                }
            }
            return _barStrings.Count;
        }

        /// <summary>
        /// Text of the index-th barcode found by the last scan, counting from 1.
        /// </summary>
        public string GetBarString(int index)
        {
            return _barStrings[index - 1];
        }
    }
}
