/*
 * Splits a multi-page TIFF into one file per page, joins page files back into a multi-page TIFF,
 * removes a page or re-encodes a file by splitting and rejoining, and extracts one page as an
 * image. The file-name constructor loads the source image once and counts its frames.
 * SplitTiffImage, GetSpecificPage, RemoveAPage and ConvertTiffFormat all read that loaded image,
 * so they need that constructor; the last two also need TempWorkingDir set first, because the
 * split pages are written there. The ArrayList overload of JoinTiffImages passes every page
 * through WaterMarkTheImage, which stamps text over the page only when clsGeneral.ProductLicensed
 * is false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

namespace ScanBurstPlus
{
    public class TiffManager : IDisposable
    {
        /// <summary>
        /// Full path of the source file; GetFileNameStartString takes the base name for split page
        /// files from it.
        /// </summary>
        private string _ImageFileName;
        /// <summary>
        /// Frame count of the loaded image, set once by GetPageNumber; SplitTiffImage writes this
        /// many files.
        /// </summary>
        private int _PageNumber;
        /// <summary>
        /// Source image loaded by the file-name constructor and freed in Dispose; it stays null
        /// after the parameterless constructor.
        /// </summary>
        private Image image;
        /// <summary>
        /// Folder that RemoveAPage and ConvertTiffFormat split pages into; it must be set before
        /// either is called.
        /// </summary>
        private string _TempWorkingDir;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="imageFileName"></param>
        public TiffManager(string imageFileName)
        {
            // Watermark color, font and text are set up first, so WaterMarkTheImage works with
            // either constructor.
            myWatermarkColor = System.Drawing.Color.SteelBlue;
            // The field initializer runs before this body, so the year and suffix are appended
            // once per instance.
            WaterMarkText = WaterMarkText + DateTime.Now.Year.ToString() + ", All Rights Reserved.";
            myFont = new Font(FontFamily.GenericSansSerif, 30, FontStyle.Regular, GraphicsUnit.Point);

            _ImageFileName = imageFileName;
            // GDI+ keeps the file open until the image is disposed, so the source file stays
            // locked until Dispose runs.
            image = Image.FromFile(_ImageFileName);
            GetPageNumber();
        }

        public TiffManager()
        {
            myWatermarkColor = System.Drawing.Color.SteelBlue;
            WaterMarkText = WaterMarkText + DateTime.Now.Year.ToString() + ", All Rights Reserved.";
            myFont = new Font(FontFamily.GenericSansSerif, 30, FontStyle.Regular, GraphicsUnit.Point);
        }

        private void GetPageNumber()
        {
            // Counts frames along the image's first frame dimension, which for a TIFF is the page
            // dimension.
            Guid objGuid = image.FrameDimensionsList[0];
            FrameDimension frameDimensions = new FrameDimension(objGuid);
            _PageNumber = image.GetFrameCount(frameDimensions);
        }

        /// <summary>
        /// Returns the given bitmap itself when licensed; otherwise it draws the page onto a new
        /// bitmap of the same size, draws the text over it, disposes the input and returns the new
        /// bitmap. In both cases callers use only the returned object.
        /// </summary>
        private Bitmap WaterMarkTheImage(Image PICC)
        {
            // Alpha of 127 out of 255 draws the text at about half opacity.
            int _waterMarkTransparency = 127;
            if(clsGeneral.ProductLicensed)
            {
                Bitmap original2 = (Bitmap)PICC;
                return original2;
            }
            else
            {
                Bitmap original1 = (Bitmap)PICC;
                
                Bitmap bmap = new Bitmap(original1.Width, original1.Height);
                Graphics graphicsp = Graphics.FromImage(bmap);
                Brush aBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(_waterMarkTransparency, myWatermarkColor));
                // Draw the watermark to get size of the watermark
                SizeF textSize = graphicsp.MeasureString(WaterMarkText, myFont);
                // Set positions picture box and position for watermark text.
                int pictPositionX = (int)(PICC.Width - textSize.Width) / 2;
                // The cast applies to the difference before the integer division: a
                // 1000-pixel-wide page with text 600.4 wide gives (int)399.6 = 399, then 399 / 2 =
                // 199.
                int pictPositionY = (int)(PICC.Height - textSize.Height) / 2;

                // Draw the image into Graphics
                graphicsp.DrawImage(original1, 0, 0, original1.Width, original1.Height);

                // Draw the watermark - again - onto the graphic
                graphicsp.DrawString(WaterMarkText, myFont, aBrush , new Point(pictPositionX, pictPositionY));
                
                // The input is disposed here, so it must not be used after this call.
                original1.Dispose();

                return bmap;
            }
        }
   
        /// <summary>
        /// Uses _ImageFileName rather than its argument. For "C:\scans\batch7.tif" the last
        /// backslash is at 8 and the dot at 15, so Substring(9, 6) returns "batch7".
        /// </summary>
        private string GetFileNameStartString(string strFullName)
        {
            int dotIndex = _ImageFileName.LastIndexOf(".");
            int backslashIndex = _ImageFileName.LastIndexOf(@"\");
            return _ImageFileName.Substring(backslashIndex + 1, dotIndex - backslashIndex - 1);
        }

        /// <summary>
        /// To split a TIFF iamge to multi TIFF of page.
        /// </summary>
        /// <param name="outPutDirectory"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public ArrayList SplitTiffImage(string outPutDirectory, System.Drawing.Imaging.EncoderValue format)
        {
            // Page files are named base name plus zero-based page index, e.g. outdir\batch70.TIF,
            // outdir\batch71.TIF.
            string strFilePath = outPutDirectory + "\\" + GetFileNameStartString(_ImageFileName);
            ArrayList arrImageFileName = new ArrayList();
            try
            {
                Guid objGuid = image.FrameDimensionsList[0];
                System.Drawing.Imaging.FrameDimension frameDimensions = new FrameDimension(objGuid);

                System.Drawing.Imaging.Encoder whichParameter;
                whichParameter = System.Drawing.Imaging.Encoder.Compression;

                int index = 0;
                // index and i advance together, so frame i is selected and written to the file
                // numbered i.
                for (int i = 0; i < _PageNumber; i++)
                {
                    image.SelectActiveFrame(frameDimensions, index);
                    
                    System.Drawing.Imaging.EncoderParameters encoderParams =
                                  new System.Drawing.Imaging.EncoderParameters(1);
                    // The compression value passed in is applied to every page file.
                    encoderParams.Param[0] =
                                 new System.Drawing.Imaging.EncoderParameter(whichParameter, (long)format);

                    System.Drawing.Imaging.ImageCodecInfo encoderInfo =
                                 GetEncoderInfo("image/tiff");
             
                    string strTempFileName = string.Format("{0}{1}.TIF",strFilePath,i.ToString());
                    image.Save(strTempFileName, encoderInfo, encoderParams);
                    // Paths are added in page order, which is the order the join methods later
                    // rebuild.
                    arrImageFileName.Add(strTempFileName);
                    index++;
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            return arrImageFileName;
        }

        /// <summary>
        /// To join some TIFF images to a multi-page tiff.
        /// </summary>
        /// <param name="imageFiles"></param>
        /// <param name="outFile"></param>
        /// <param name="compressEncoder"></param>
        public void JoinTiffImages(string[] imageFiles, string outFile, System.Drawing.Imaging.EncoderValue compressEncoder)
        {
            try
            {
                // A single file is copied as is, replacing any existing output; it is not
                // re-encoded with compressEncoder.
                if (imageFiles.Length == 1)
                {
                    System.IO.File.Copy(imageFiles[0], outFile,true);
                    return;
                }

                System.Drawing.Imaging.Encoder enc = System.Drawing.Imaging.Encoder.SaveFlag;
                
                System.Drawing.Imaging.EncoderParameters ep = new EncoderParameters(2);
                // The first Save must carry MultiFrame so the following SaveAdd calls append pages
                // to the same file.
                ep.Param[0] = new EncoderParameter(enc, (long)EncoderValue.MultiFrame);
                ep.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)compressEncoder);

                System.Drawing.Bitmap pages = null;
                int frame = 0;

                ImageCodecInfo info = GetEncoderInfo("image/tiff");
                
                foreach (string strTempFileName in imageFiles)
                {
                    if (frame == 0)
                    {
                        // The first page's bitmap becomes the container that the other pages are
                        // added to, so it stays open until the flush.
                        pages = (System.Drawing.Bitmap)Bitmap.FromFile(strTempFileName);

                        //save the first frame
                        pages.Save(outFile, info, ep);
                    }
                    else
                    {
                        //save the intermediate frames
                        ep.Param[0] = new EncoderParameter(enc, (long)EncoderValue.FrameDimensionPage);
                        System.Drawing.Bitmap page = (System.Drawing.Bitmap)Bitmap.FromFile(strTempFileName);
                        pages.SaveAdd(page, ep);
                        page.Dispose();
                    }

                    // On the last file, Flush closes the multi-frame file and the container is
                    // disposed. An empty array runs no iteration and writes nothing.
                    if (frame == imageFiles.Length - 1)
                    {
                        //flush and close.
                        ep.Param[0] = new EncoderParameter(enc, (long)EncoderValue.Flush);
                        pages.SaveAdd(ep);
                        pages.Dispose();
                    }
                    frame++;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        

        /// <summary>
        /// To join some TIFF images into one multi-page TIFF image.
        /// </summary>
        /// <param name="imageFiles"></param>
        /// <param name="outFile"></param>
        /// <param name="compressEncoder"></param>
        public void JoinTiffImages(ArrayList imageFiles, string outFile, System.Drawing.Imaging.EncoderValue compressEncoder)
        {
            try
            {
                Image myImage;

                // A single page is watermarked and saved as plain TIFF, without the compression
                // parameter.
                if (imageFiles.Count == 1)
                {
                    myImage = Image.FromFile((string)imageFiles[0]);
                    myImage = WaterMarkTheImage(myImage);
                    myImage.Save(outFile, ImageFormat.Tiff);
                    myImage.Dispose();
                    return;
                }

                System.Drawing.Imaging.Encoder enc = System.Drawing.Imaging.Encoder.SaveFlag;

                System.Drawing.Imaging.EncoderParameters ep = new EncoderParameters(2);
                ep.Param[0] = new EncoderParameter(enc, (long)EncoderValue.MultiFrame);
                ep.Param[1] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)compressEncoder);

                System.Drawing.Bitmap pages = null;
                int frame = 0;

                ImageCodecInfo info = GetEncoderInfo("image/tiff");

                foreach (string strTempFileName in imageFiles)
                {
                    if (frame == 0)
                    {
                        myImage = Image.FromFile(strTempFileName);
                        myImage = WaterMarkTheImage(myImage);

                        // The first watermarked page is kept open as the container for every later
                        // SaveAdd.
                        pages = (System.Drawing.Bitmap)myImage;

                        //save the first frame
                        pages.Save(outFile, info, ep);
                    }
                    else
                    {
                        //save the intermediate frames
                        ep.Param[0] = new EncoderParameter(enc, (long)EncoderValue.FrameDimensionPage);
                        myImage = Image.FromFile(strTempFileName);
                        myImage = WaterMarkTheImage(myImage);

                        Bitmap page = (System.Drawing.Bitmap)myImage;
                        pages.SaveAdd(page, ep);

                        page.Dispose();
                    }

                    // This comparison also holds for the first file when it is the last, but Count
                    // 1 already returned above, so at least two pages reach here.
                    if (frame == imageFiles.Count - 1)
                    {
                        //flush and close.
                        ep.Param[0] = new EncoderParameter(enc, (long)EncoderValue.Flush);
                        pages.SaveAdd(ep);
                        pages.Dispose();
                    }
                    frame++;
                }
            }
            catch (Exception exp)
            {
                // Unlike the array overload, errors are shown through clsGeneral.ShowError and not
                // thrown to the caller.
                clsGeneral.ShowError(exp.ToString()+" "+exp.Message);
            }
        }

        /// <summary>
        ///  Removes a page.
        /// </summary>
        public void RemoveAPage(int pageNumber, System.Drawing.Imaging.EncoderValue compressEncoder,string strFileName)
        {
            try
            {   
                // Splits into TempWorkingDir, then rejoins the list without the chosen page into
                // strFileName.
                ArrayList arr = SplitTiffImage(this._TempWorkingDir, compressEncoder);

                //delete a page.
                string strTempFileName = string.Format("{0}\\{1}{2}.TIF", this._TempWorkingDir, GetFileNameStartString(_ImageFileName),pageNumber);
                // The name is built the same way SplitTiffImage builds it, so pageNumber is
                // zero-based; a number matching no page removes nothing and every page is
                // rejoined.
                arr.Remove(strTempFileName);

                JoinTiffImages(arr, strFileName, compressEncoder);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type matches exactly, otherwise throws.
        /// </summary>
        private System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == mimeType) return encoders[i];
            }
            throw new Exception(mimeType + " mime type not found in ImageCodecInfo");
        }

        /// <summary>
        /// Get a speficial page with a page number.
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <returns></returns>
        public System.Drawing.Image GetSpecificPage(int pageNumber)
        {
            System.IO.MemoryStream ms = null;
            Image img = null;
            try
            {
                ms = new System.IO.MemoryStream();
                Guid objGuid = image.FrameDimensionsList[0];
                System.Drawing.Imaging.FrameDimension frameDimensions = new FrameDimension(objGuid);
                
                // pageNumber is zero-based; a value outside the frame count throws, and the catch
                // below frees what was created before rethrowing.
                image.SelectActiveFrame(frameDimensions, pageNumber);
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                // On success the stream is left open because GDI+ needs the stream of an image
                // loaded from it for that image's lifetime; the caller owns the returned image.
                img = Image.FromStream(ms);
                return img;
            }
            catch (System.Exception)
            {
                if (ms != null)
                    ms.Close();
                if (img != null)
                    img.Dispose();
                throw;
            }
        }

        public void ConvertTiffFormat(string strNewImageFileName, System.Drawing.Imaging.EncoderValue compressEncoder)
        {
            // Re-encodes by splitting every page with the new compression and joining them into
            // the new file.
            ArrayList arrayList = SplitTiffImage(this._TempWorkingDir, compressEncoder);
            JoinTiffImages(
                arrayList,
                strNewImageFileName,
                compressEncoder
                );
        }

        /// <summary>
        /// Gets or sets the Image File Path and Name
        /// </summary>
        public string ImageFileName
        {
            get { return _ImageFileName; }
            set
            {
                // Only the stored name changes; the loaded image is not reloaded, but later split
                // page names follow the new name.
                _ImageFileName = value;
            }
        }

        public string TempWorkingDir
        {
            get
            {
                return _TempWorkingDir;
            }
            set
            {
                _TempWorkingDir = value;
            }
        }

        /// <summary>
        /// Gets the Page Number of the image.
        /// </summary>
        public int PageNumber
        {
            get
            {
                return _PageNumber;
            }
        }

        
        #region IDisposable Members
        /// <summary>
        /// Dispose memory
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Errors here, such as the null image left by the parameterless constructor, are
                // ignored.
                image.Dispose();
            }
            catch
            {
            }
            finally
            {
                // A collection is forced so GDI+ memory from page bitmaps is reclaimed straight
                // away.
                GC.Collect();
            }
        }

        private Color myWatermarkColor;
        private Font myFont;

        private string WaterMarkText = "FenlaZo ScanBurstPlus ";
        #endregion
    }

}
