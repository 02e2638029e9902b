/*
 * Turns user-selected image and PDF paths into base64 data-URL content items for a ScamGuard
 * request, with per-file and whole-batch limits. Each path is first checked for existence and a
 * supported extension, then sorted into images or PDFs while raw byte totals are added up. If a
 * batch limit is exceeded, a single failure ends the stream. Otherwise images, then PDFs, are
 * encoded one at a time, and images are downscaled to JPEG when their sides exceed the limits. The
 * stateless helpers are shared by the async streaming path and the synchronous reprocessing path.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PelvaZo.Services;
using PelvaZo.Services.Dto.ScamGuard;

namespace PelvaZo.Data.Services.ScamGuard;

public static class ScamGuardFileAttachmentProcessor
{
    /// <summary>
    /// Pixel limits that are checked against an image's longer and shorter side, whatever its
    /// orientation.
    /// </summary>
    private const int MAX_IMAGE_LONG_SIDE = 2048;
    private const int MAX_IMAGE_SHORT_SIDE = 768;
    /// <summary>
    /// The size limits hold byte counts, such as 50 × 1024 × 1024 = 52,428,800, which is why the
    /// error messages divide by 1024 twice to show megabytes.
    /// </summary>
    private const long MAX_TOTAL_PAYLOAD_SIZE_MB = 50L * 1024 * 1024; // 50 MB total limit for API request
    private const long MAX_FILE_SIZE_MB = 10L * 1024 * 1024;         // 10 MB maximum file size
    private const long MAX_TOTAL_PDF_SIZE_MB = 32L * 1024 * 1024;    // 32 MB total PDF size limit
    private const int MAX_IMAGE_COUNT = 500;                     // maximum number of images

    /// <summary>
    /// Streams one result per rejected file as soon as it is found, then either one batch-level
    /// failure or one result per accepted file. Consumers must expect failures interleaved with
    /// successes, and a FilePath of null on batch failures.
    /// </summary>
    public static async IAsyncEnumerable<FileProcessingResult> ProcessFilesAsync(string[] filePaths)
    {
        if (filePaths == null || filePaths.Length == 0)
            yield break;

        var allFiles = new List<string>();
        var images = new List<string>();
        var pdfs = new List<string>();
        long totalPayloadSize = 0;
        long totalPdfSize = 0;

        foreach (var filePath in filePaths)
        {
            var validation = ValidateFile(filePath);
            if (!validation.Success)
            {
                yield return validation;
                continue;
            }

            var ext = Path.GetExtension(filePath).ToLowerInvariant();
            var fileInfo = new FileInfo(filePath);

            // The per-file limit applies to images and PDFs alike here and is measured on disk,
            // before any resizing or base64 growth.
            if (fileInfo.Length > MAX_FILE_SIZE_MB)
            {
                yield return new FileProcessingResult
                {
                    FilePath = filePath,
                    Success = false,
                    ErrorMessage = string.Format(TranslationService.GetValue("FileTooLargeTemplate"), $"{MAX_FILE_SIZE_MB / 1024 / 1024} MB")
                };
                continue;
            }

            // Any supported extension other than .pdf is treated as an image, because ValidateFile
            // has already limited extensions to the MIME map keys.
            if (ext == ".pdf")
            {
                pdfs.Add(filePath);
                totalPdfSize += fileInfo.Length;
            }
            else
            {
                images.Add(filePath);
            }

            allFiles.Add(filePath);
            // Totals use original file sizes, so a large photo that will later be shrunk still
            // counts at full size against the payload limit.
            totalPayloadSize += fileInfo.Length;
        }

        // Batch checks run only after every file has been seen, so per-file failures already
        // yielded stay in the stream ahead of this one.
        if (images.Count > MAX_IMAGE_COUNT)
        {
            yield return new FileProcessingResult
            {
                Success = false,
                ErrorMessage = string.Format(TranslationService.GetValue("TooManyImagesTemplate"), MAX_IMAGE_COUNT)
            };
            yield break;
        }

        if (totalPayloadSize > MAX_TOTAL_PAYLOAD_SIZE_MB)
        {
            yield return new FileProcessingResult
            {
                Success = false,
                ErrorMessage = string.Format(TranslationService.GetValue("TotalFileSizeTooLargeTemplate"), $"{MAX_TOTAL_PAYLOAD_SIZE_MB / 1024 / 1024} MB")
            };
            yield break;
        }        if (totalPdfSize > MAX_TOTAL_PDF_SIZE_MB)
        {
            // PDFs have their own aggregate cap, below the overall payload cap, so a batch of four
            // 9 MB PDFs (36 MB) is refused even though each file passes the 10 MB check.
            yield return new FileProcessingResult
            {
                Success = false,
                ErrorMessage = string.Format(TranslationService.GetValue("TotalPDFSizeTooLargeTemplate"), $"{MAX_TOTAL_PDF_SIZE_MB / 1024 / 1024} MB")
            };
            yield break;
        }

        // Images are emitted before PDFs regardless of the order the caller passed them in.
        foreach (var filePath in images.Concat(pdfs))
        {
            yield return await ProcessFileAsync(filePath);
        }

    }

    private static async Task<FileProcessingResult> ProcessFileAsync(string filePath)
    {
        // Runs the decoding and encoding on the thread pool so the awaiting caller is not blocked
        // while large files are read and converted.
        return await Task.Run(() => ProcessFile(filePath));
    }

    /// <summary>
    /// Dispatches on extension and turns any exception into a failed result tagged with the path,
    /// so callers never see a throw from one file.
    /// </summary>
    private static FileProcessingResult ProcessFile(string filePath)
    {
        try
        {
            var extension = Path.GetExtension(filePath).ToLowerInvariant();

            // Handle PDF files separately
            if (extension == ".pdf")
            {
                return ProcessPdfFile(filePath);
            }

            // Handle image files
            return ProcessImageFile(filePath);
        }
        catch (Exception ex)
        {
            return new FileProcessingResult
            {
                FilePath = filePath,
                Success = false,
                ErrorMessage = ex.Message
            };
        }
    }

    /// <summary>
    /// Extension matching is case-insensitive, so "Scan.PNG" passes. A path without an extension
    /// yields "", which is not a map key and is reported as unsupported.
    /// </summary>
    private static FileProcessingResult ValidateFile(string filePath)
    {
        if (!File.Exists(filePath))
        {
            return new FileProcessingResult
            {
                FilePath = filePath,
                Success = false,
                ErrorMessage = TranslationService.GetValue("FileNotFound")
            };
        }

        var extension = Path.GetExtension(filePath).ToLowerInvariant();
        if (!s_mimeTypeMap.ContainsKey(extension))
        {
            return new FileProcessingResult
            {
                FilePath = filePath,
                Success = false,
                ErrorMessage = TranslationService.GetValue("UnsupportedFileType")
            };
        }

        return new FileProcessingResult { FilePath = filePath, Success = true };
    }    private static FileProcessingResult ProcessImageFile(string imagePath)
    {
        try
        {
            // Check if image needs processing (resizing)
            var needsProcessing = ShouldProcessImage(imagePath);
            var extension = Path.GetExtension(imagePath).ToLowerInvariant();
            var mimeType = s_mimeTypeMap[extension];

            byte[] imageData;
            string finalMimeType = mimeType;

            if (needsProcessing)
            {
                // Resize and encode as JPEG for consistency
                imageData = ResizeAndEncodeImage(imagePath);
                // The declared MIME type must follow the re-encoded bytes, so a resized PNG or
                // WebP is labelled image/jpeg rather than with its original type.
                finalMimeType = "image/jpeg";
            }
            else
            {
                // Just encode the original
                imageData = File.ReadAllBytes(imagePath);
            }

            var base64String = Convert.ToBase64String(imageData);
            // Base64 grows the data by about a third. For example, a 3 MB image becomes roughly a
            // 4 MB string before the data-URL prefix is added.
            var dataUrl = $"data:{finalMimeType};base64,{base64String}";            return new FileProcessingResult
            {
                FilePath = imagePath,
                Success = true,
                ContentItem = new InputImageContent
                {
                    ImageUrl = dataUrl,
                    OriginalFilePath = imagePath
                }
            };
        }
        catch (Exception ex)
        {
            return new FileProcessingResult
            {
                FilePath = imagePath,
                Success = false,
                ErrorMessage = ex.Message
            };
        }
    }    private static FileProcessingResult ProcessPdfFile(string pdfPath)
    {
        try
        {
            // Read PDF file directly as binary data
            var pdfBytes = File.ReadAllBytes(pdfPath);
            var base64String = Convert.ToBase64String(pdfBytes);
            var dataUrl = $"data:application/pdf;base64,{base64String}";

            return new FileProcessingResult
            {
                FilePath = pdfPath,
                Success = true,
                ContentItem = new InputFileContent
                {
                    FileData = dataUrl,
                    Filename = Path.GetFileName(pdfPath),
                    OriginalFilePath = pdfPath
                }
            };
        }
        catch (Exception ex)
        {
            return new FileProcessingResult
            {
                FilePath = pdfPath,
                Success = false,
                ErrorMessage = ex.Message
            };
        }
    }

    /// <summary>
    /// OnLoad decodes the file fully at EndInit, so size errors surface inside this try. Any
    /// failure returns true, which sends the file down the resize path, whose own exception then
    /// becomes an error result in ProcessImageFile.
    /// </summary>
    private static bool ShouldProcessImage(string imagePath)
    {
        try
        {
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = new Uri(imagePath, UriKind.Absolute);
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.EndInit();

            var maxSide = Math.Max(bitmapImage.PixelWidth, bitmapImage.PixelHeight);
            var minSide = Math.Min(bitmapImage.PixelWidth, bitmapImage.PixelHeight);

            // Process if either constraint is violated
            return maxSide > MAX_IMAGE_LONG_SIDE || minSide > MAX_IMAGE_SHORT_SIDE;
        }
        catch
        {
            // If we can't read the image properties, assume it needs processing
            return true;
        }
    }

    private static byte[] ResizeAndEncodeImage(string imagePath)
    {
        var bitmapImage = new BitmapImage();
        bitmapImage.BeginInit();
        bitmapImage.UriSource = new Uri(imagePath, UriKind.Absolute);
        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
        bitmapImage.EndInit();

        // Must use the same limits as ShouldProcessImage, so an image flagged for processing
        // always gets dimensions inside both bounds.
        var (newWidth, newHeight) = CalculateNewDimensions(bitmapImage.PixelWidth, bitmapImage.PixelHeight);

        var drawingVisual = new DrawingVisual();
        using (var drawingContext = drawingVisual.RenderOpen())
        {
            // The target below is created at 96 DPI, where one device-independent unit equals one
            // pixel, so this rectangle exactly fills the newWidth × newHeight bitmap.
            drawingContext.DrawImage(bitmapImage, new Rect(0, 0, newWidth, newHeight));
        }

        var renderTargetBitmap = new RenderTargetBitmap(
            newWidth, newHeight, 96, 96, PixelFormats.Pbgra32);
        renderTargetBitmap.Render(drawingVisual);

        // Encode as JPG for consistency
        var encoder = new JpegBitmapEncoder { QualityLevel = 85 };
        encoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));

        using var stream = new MemoryStream();
        encoder.Save(stream);
        return stream.ToArray();
    }

    /// <summary>
    /// Scales to satisfy both the long-side and short-side limits at once while keeping the aspect
    /// ratio. For 4000×3000, the long-side scale is 2048/4000 = 0.512 and the short-side scale is
    /// 768/3000 = 0.256. The smaller scale wins, giving 1024×768. For 3000×500, the scale is
    /// 0.6827, giving 2048×341.
    /// </summary>
    private static (int width, int height) CalculateNewDimensions(int originalWidth, int originalHeight)
    {
        var maxSide = Math.Max(originalWidth, originalHeight);
        var minSide = Math.Min(originalWidth, originalHeight);

        // Check if already within limits
        if (maxSide <= MAX_IMAGE_LONG_SIDE && minSide <= MAX_IMAGE_SHORT_SIDE)
        {
            return (originalWidth, originalHeight);
        }

        var aspectRatio = (double)originalWidth / originalHeight;

        // Calculate scale factors for each constraint
        var maxSideScale = (double)MAX_IMAGE_LONG_SIDE / maxSide;
        var minSideScale = (double)MAX_IMAGE_SHORT_SIDE / minSide;

        // Use the smaller scale to ensure both constraints are satisfied
        var scale = Math.Min(maxSideScale, minSideScale);

        var newWidth = (int)Math.Round(originalWidth * scale);
        // Height is derived from the rounded width rather than scaled separately, so the ratio
        // stays tied to the width actually used.
        var newHeight = (int)Math.Round(newWidth / aspectRatio);

        // Verify the result is within bounds
        var resultMaxSide = Math.Max(newWidth, newHeight);
        // Deriving one side from a rounded other side can push the long side slightly past 2048.
        // In that case the long side is clamped to exactly 2048 and the other side is recomputed
        // from the aspect ratio.
        if (resultMaxSide > MAX_IMAGE_LONG_SIDE)
        {
            if (newWidth > newHeight)
            {
                newWidth = MAX_IMAGE_LONG_SIDE;
                newHeight = (int)Math.Round(newWidth / aspectRatio);
            }
            else
            {
                newHeight = MAX_IMAGE_LONG_SIDE;
                newWidth = (int)Math.Round(newHeight * aspectRatio);
            }
        }

        return (newWidth, newHeight);
    }

    /// <summary>
    /// Serves as both the allow-list for ValidateFile and the source of data-URL MIME types. Adding
    /// an extension here makes it accepted and, unless it is .pdf, processed as an image.
    /// </summary>
    private static readonly Dictionary<string, string> s_mimeTypeMap = new()
    {
        { ".png", "image/png" },
        { ".jpg", "image/jpeg" },
        { ".jpeg", "image/jpeg" },
        { ".webp", "image/webp" },
        { ".gif", "image/gif" },
        { ".pdf", "application/pdf" }
    };

    public static string GetMimeType(string filePath)
    {
        var extension = Path.GetExtension(filePath).ToLowerInvariant();
        // Unknown extensions fall back to the generic binary type instead of failing.
        return s_mimeTypeMap.TryGetValue(extension, out var mimeType) ? mimeType : "application/octet-stream";
    }

    /// <summary>
    /// Synchronous variant that returns only successful results. Invalid files are dropped without
    /// an error, and any batch limit breach returns an empty list, so callers cannot tell "nothing
    /// valid" apart from "over a limit".
    /// </summary>
    public static List<FileProcessingResult> ReprocessFilesIfValid(string[] filePaths)
    {
        var results = new List<FileProcessingResult>();
        if (filePaths == null || filePaths.Length == 0)
            return results;

        var images = new List<string>();
        var pdfs = new List<string>();
        long totalPayloadSize = 0;
        long totalPdfSize = 0;

        foreach (var filePath in filePaths)
        {
            var validation = ValidateFile(filePath);
            if (!validation.Success)
                continue; // Skip invalid files silently since this is reprocessing

            var ext = Path.GetExtension(filePath).ToLowerInvariant();
            var fileInfo = new FileInfo(filePath);
            
            if (ext == ".pdf")
            {
                // Unlike ProcessFilesAsync, the per-file size limit is applied only to PDFs here,
                // so large images are still accepted and resized later.
                if (fileInfo.Length > MAX_FILE_SIZE_MB)
                    continue; // Skip oversized PDFs silently

                pdfs.Add(filePath);
                totalPdfSize += fileInfo.Length;
            }
            else
            {
                images.Add(filePath);
            }
            totalPayloadSize += fileInfo.Length;
        }

        if (images.Count > MAX_IMAGE_COUNT ||
            totalPayloadSize > MAX_TOTAL_PAYLOAD_SIZE_MB ||
            totalPdfSize > MAX_TOTAL_PDF_SIZE_MB)
        {
            return new List<FileProcessingResult>(); // Return empty list if any limit is exceeded
        }

        foreach (var filePath in images.Concat(pdfs))
        {
            // Use synchronous processing for reprocessing
            var result = ProcessFile(filePath);
            if (result.Success)
                results.Add(result);
        }

        return results;
    }
}

/// <summary>
/// On success ContentItem holds an InputImageContent or InputFileContent. On failure it stays null
/// and ErrorMessage carries either a translated message or the caught exception's text.
/// </summary>
public class FileProcessingResult
{
    public string FilePath { get; set; }
    public bool Success { get; set; }
    public string ErrorMessage { get; set; }
    public IInputContent ContentItem { get; set; }
}
