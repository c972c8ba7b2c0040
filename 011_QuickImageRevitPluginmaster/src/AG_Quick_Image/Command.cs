/*
 * Implements the ribbon command that exports an image of the active view into a folder named in a
 * settings file, then opens the image with the shell. Execute first builds a UsageLogger, whose
 * constructor records the call in a per-user tally, and then hands the document to Quickimage.
 * Quickimage builds a file path from the view name and a cleaned timestamp, exports inside a
 * transaction it rolls back, then applies the image extension and launches the file.
 * GetFreshestImageFileFromTempFolder and SetIsometricBackground are separate helpers: the first
 * creates a 3D view and exports it to the temp folder, the second sets a 3D view's rendering
 * background.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.Exceptions;
using AG_Quick_Image;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Strings;
using UsageTracking;

namespace AG_Quick_Image
{
    /// <summary>
    /// Manual mode lets the command open its own Transaction, which Quickimage does around the
    /// export.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    internal class Command : IExternalCommand
    {
        /// <summary>
        /// A parameter id cast from a raw integer. GetFreshestImageFileFromTempFolder looks it up
        /// on the 3D view it creates.
        /// </summary>
        private const BuiltInParameter ViewBackgroundParameter = (BuiltInParameter)(-1005165);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uIApp = commandData.Application;
            Document doc = uIApp.ActiveUIDocument.Document;
            
            // The logger does all its work in the constructor. Exceptions from it, such as one
            // from XmlDocument.Load when the config file is missing, are thrown here, outside
            // Quickimage's try block, so they never reach its error dialogs.
            new UsageLogger(StringTable.ProductName(),
                uIApp.Application.Username);
            
            return Quickimage(doc);
        }
        
        /// <summary>
        /// Switches the view's rendering background style to a solid color and sets that color to
        /// (255, 0, 0). The changed background settings are written back through
        /// SetBackgroundSettings first and SetRenderingSettings second, which is what makes them
        /// take effect on the view.
        /// </summary>
        private void SetIsometricBackground(View3D view3D)
        {
            RenderingSettings settings = view3D.GetRenderingSettings();
            settings.BackgroundStyle = BackgroundStyle.Color;
            ColorBackgroundSettings backgroundSettings = (ColorBackgroundSettings)settings.GetBackgroundSettings();
            backgroundSettings.Color = new Color(255, 0, 0);
            settings.SetBackgroundSettings(backgroundSettings);
            view3D.SetRenderingSettings(settings);
}

        /// <summary>
        /// Exports one image into the system temp folder under a random name and returns the path
        /// of the file found there. It returns null if the temp path cannot be combined, and an
        /// empty string if the name is rejected, the export throws or no file is found. Creating
        /// the view needs an open transaction on document, and this method does not start one.
        /// </summary>
        private static string GetFreshestImageFileFromTempFolder(Document document)
        {
            //  Get a new file name to export to, and pass to the export options
            var imageFileName = Path.ChangeExtension(Path.GetRandomFileName(),
            StringTable.ImageFileExtension());
            try
            {
                imageFileName = Path.Combine(Path.GetTempPath(), imageFileName);
            }
            catch
            {
                return null;
            }

            //  Make new view
            IList<ElementId> viewSheetIdList = new List<ElementId>();
            try
            {
                var viewFamilyType = new FilteredElementCollector(document)
                    .OfClass(typeof(ViewFamilyType))
                    .OfType<ViewFamilyType>()
                    .FirstOrDefault(v => v.ViewFamily == ViewFamily.ThreeDimensional);
                // Uses the first 3D view family type found. If there is none, no view is made and
                // the export falls back to the current view's visible region.
                var threeD = viewFamilyType != null ? View3D.CreateIsometric(document, viewFamilyType.Id) : null;
                if (threeD != null)
                {
                    Color top = new Color(255,255,255);
                    Color bot = new Color(255,255,255);
                    // Both colors are white (255, 255, 255), so the gradient renders as plain
                    // white. top is passed as the first two arguments.
                    ViewDisplayBackground vdb = ViewDisplayBackground.CreateGradient(top, top, bot);
                    threeD.SetBackground(vdb);
                    viewSheetIdList.Add(threeD.Id);
                    Parameter viewbgParam = threeD.get_Parameter(ViewBackgroundParameter);
                    viewbgParam.Set(6);
                    
                }
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException exception)
            {
                // No 3D view template?
            }
            

            //  Setup image export options
            var exOptions = new ImageExportOptions()
            {
                FilePath = imageFileName,
                FitDirection = FitDirectionType.Horizontal,
                HLRandWFViewsFileType = ImageFileType.PNG,
                ImageResolution = ImageResolution.DPI_72,
                ShouldCreateWebSite = false,
            };

            // A created view is exported by its id as a set of views. Without one, the export
            // takes whatever is visible in the active view.
            if (viewSheetIdList.Count > 0)
            {
                exOptions.SetViewsAndSheets(viewSheetIdList);
                exOptions.ExportRange = ExportRange.SetOfViews;
            }
            else
            {
                exOptions.ExportRange = ExportRange.VisibleRegionOfCurrentView;
            }

            exOptions.ZoomType = ZoomFitType.FitToPage;

            //  Export the png view "sheet"
            exOptions.ViewName = StringTable.ExportViewName();
            // Checking the name first turns an invalid path into an empty-string result instead of
            // an exception from ExportImage.
            if (ImageExportOptions.IsValidFileName(imageFileName))
            {
                try
                {
                    document.ExportImage(exOptions);
                }
                catch
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }

            //  Find the exported file
            var tempPreImages = Directory.GetFiles(Path.GetTempPath(),
            Path.GetFileNameWithoutExtension(imageFileName) + StringTable.ImageFileSearchPattern());
            if (tempPreImages.Length == 0)
            {
                return string.Empty;
            }

            return tempPreImages[0];
        }

        /// <summary>
        /// Returns Succeeded after opening the image, or Failed after showing a dialog. Only
        /// Revit's FileNotFoundException gets the file-not-found message. A missing settings file
        /// makes XmlDocument.Load throw System.IO.FileNotFoundException, which reaches the general
        /// handler instead.
        /// </summary>
        private static Result Quickimage(Document doc)
        {
            try
            {
                string file_path;
                using (Transaction trans = new Transaction(doc))
                {
                    trans.Start(StringTable.TransactionName());
                    
                    string desktopPath =
                        Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    View view = doc.ActiveView;
                    DateTime now = DateTime.Now;
                    // DateTime.ToString follows the current culture, and the Kind name is appended
                    // after it. Any character not covered by the four replacements below stays in
                    // the file name.
                    string timestamp = now.ToString() + now.Kind.ToString();
                    timestamp =
                        timestamp.Replace(StringTable.TimestampDateSeparator(), StringTable.TimestampReplacement())
                        .Replace(StringTable.TimestampSpace(), StringTable.TimestampReplacement())
                        .Replace(StringTable.TimestampTimeSeparator(), StringTable.TimestampReplacement())
                        .Replace(StringTable.TimestampLocalKind(), StringTable.TimestampEmpty());

                    XmlDocument settings = new XmlDocument();
                    settings.Load(StringTable.SettingsFilePath());
                    XmlNode location = settings[StringTable.RootElementName()][StringTable.FolderSettingKey()];
                    // The setting is lower-cased before the comparison, so the match only works if
                    // DesktopKeyword is itself lower-case. Any other text is used as a folder path
                    // exactly as written.
                    if (location.InnerText.ToLower() == StringTable.DesktopKeyword())
                    {
                        // The path has no extension at this point; view.Name is used unchanged.
                        file_path = Path.Combine(desktopPath, view.Name + timestamp);
                    }
                    else
                    {
                        file_path = Path.Combine(location.InnerText, view.Name + timestamp);
                    }

                    // With a horizontal fit, PixelSize 3840 sets the image width in pixels. The
                    // visible region of the active view is exported, and both hidden-line or
                    // wireframe views and shadow views are written as PNG.
                    ImageExportOptions options = new ImageExportOptions()
                    {
                        ZoomType = ZoomFitType.FitToPage,
                        PixelSize = 3840,
                        ImageResolution = ImageResolution.DPI_600,
                        FitDirection = FitDirectionType.Horizontal,
                        ExportRange = ExportRange.VisibleRegionOfCurrentView,
                        HLRandWFViewsFileType = ImageFileType.PNG,
                        FilePath = file_path,
                        ShadowViewsFileType = ImageFileType.PNG
                    };
                    doc.ExportImage(options);
                    // Rolling back returns the model to its state before the transaction. The
                    // image already written to disk stays.
                    trans.RollBack();
                }

                // The export path had no extension, so the table's image extension is applied to
                // get the name of the file to open.
                file_path = Path.ChangeExtension(file_path, StringTable.ImageFileExtension());
                // UseShellExecute opens the file with whatever program the system associates with
                // its extension.
                Process.Start(new ProcessStartInfo {FileName = file_path, UseShellExecute = true});
                return Result.Succeeded;
            }
            catch (Autodesk.Revit.Exceptions.FileNotFoundException error)
            {
                TaskDialog.Show(StringTable.ErrorTitle(), StringTable.FileNotFoundMessagePrefix() + error.Message);
                return Result.Failed;
            }
            catch (Exception error)
            {
                TaskDialog.Show(StringTable.ErrorTitle(), StringTable.ExceptionMessagePrefix() + error.Message);
                return Result.Failed;
            }
        }
    }
    
    
}
