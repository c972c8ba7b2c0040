using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Exceptions;
using System.Xml;
using System.Reflection;
using Autodesk.Windows;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using System.Xml.XPath;
using ViewHelpers;
using StringTables;


namespace GaldeNia
{
    internal class App : IExternalApplication
    {
        private string tabName = StringTable.DecodedString5();
        #region Functions
        static String GetSettings(String setting)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.DecodedString0());
                string val = doc[StringTable.DecodedString1()][setting].InnerText;
                return val;
            }
            catch (Exception ex)
            {
                TaskDialog.Show(StringTable.DecodedString2(), StringTable.DecodedString3() + ex.Message);
                return null;
            }
        }

        private static void CreateRibbonButton(UIControlledApplication application)
        {
            RibbonControl ribbon = Autodesk.Windows.ComponentManager.Ribbon;
            bool flag = false;
            string enableDisableEraseTab = GetSettings(StringTable.DecodedString4());
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                if (tab.Id == enableDisableEraseTab)
                {
                    flag = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringTable.DecodedString5());

                    string exePath = Assembly.GetExecutingAssembly().Location;

                    // Enable한다리
                    PushButtonData butt1Data = new PushButtonData(StringTable.DecodedString6(), StringTable.DecodedString7(), exePath, StringTable.DecodedString8());
                    BitmapImage butt1Img = new BitmapImage(new Uri(StringTable.DecodedString9()));
                    butt1Data.Image = butt1Img;
                    butt1Data.ToolTip = StringTable.DecodedString10();
                    ContextualHelp contxtHelp1 = new ContextualHelp(ContextualHelpType.Url, StringTable.DecodedString11());
                    butt1Data.SetContextualHelp(contxtHelp1);

                    // Disable한다리
                    PushButtonData butt2Data = new PushButtonData(StringTable.DecodedString12(), StringTable.DecodedString13(), exePath, StringTable.DecodedString14());
                    BitmapImage butt2Img = new BitmapImage(new Uri(StringTable.DecodedString15()));
                    butt2Data.Image = butt2Img;
                    butt2Data.ToolTip = StringTable.DecodedString16();
                    butt2Data.SetContextualHelp(contxtHelp1);

                    // Erase한다리
                    PushButtonData butt3Data = new PushButtonData(StringTable.DecodedString17(), StringTable.DecodedString18(), exePath, StringTable.DecodedString19());
                    BitmapImage butt3Img = new BitmapImage(new Uri(StringTable.DecodedString20()));
                    butt3Data.Image = butt3Img;
                    butt3Data.ToolTip = StringTable.DecodedString21();
                    butt3Data.SetContextualHelp(contxtHelp1);

                    panel.AddStackedItems(butt1Data as RibbonItemData, butt2Data as RibbonItemData, butt3Data as RibbonItemData);
                }
            }
            if (!flag)
            {
                TaskDialog.Show(StringTable.DecodedString2(), StringTable.DecodedString22());
            }
        }
        #endregion

        public Result OnStartup(UIControlledApplication application)
        {
            CreateRibbonButton(application); 
            application.ControlledApplication.ApplicationInitialized += OnApplicationInitialized;
            return Result.Succeeded;
        }

        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            string barNewTabName = GetSettings(StringTable.DecodedString4());     //Name of our active Tab
            string barNewPanelName = GetSettings(StringTable.DecodedString23());     //Name of our active Panel

            PanelHighlightMover(StringTable.DecodedString24(), tabName, barNewTabName, barNewPanelName);
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        private void PanelHighlightMover(string oldTabName, string oldPanelName, string newTabName, string newPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel foundPanel = null;
                RibbonTab foundTab = null;
                bool flag = false;

                RibbonTabCollection tabCol = Autodesk.Windows.ComponentManager.Ribbon.Tabs;
                foreach (RibbonTab tab in tabCol)
                {
                    if (tab.Id.Equals(oldTabName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel poten in tab.Panels)
                        {
                            if (poten.Source.AutomationName.Equals(oldPanelName, StringComparison.OrdinalIgnoreCase))
                            {
                                foundPanel = poten;
                                foundTab = tab;

                                flag = true;
                                break;
                            }
                        }
                        if (flag) break;
                    }
                }

                if (foundPanel != null)
                {
                    foreach (RibbonTab tab in tabCol)
                    {
                        if (tab.Id.Equals(newTabName, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (Autodesk.Windows.RibbonPanel poten in tab.Panels)
                            {
                                if (poten.Source.AutomationName.Equals(newPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    foreach (Autodesk.Windows.RibbonItem found in foundPanel.Source.Items)
                                    {
                                        poten.Source.Items.Add(found);
                                    }
                                    foundTab.Panels.Remove(foundPanel);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class Command_Enable : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                UIApplication uIApplication = commandData.Application;
                Document document = uIApplication.ActiveUIDocument.Document;

                string applicationName = StringTable.DecodedString25();
                new UsageLogger(applicationName, uIApplication.Application.Username);

                #region Collection
                List<View> views = new List<View>();
                List<ViewSheet> viewsheets = new List<ViewSheet>();
                ViewGatherer.Gather(document, views, viewsheets);
                LineStyleCollector methods = new LineStyleCollector(document);

                List<ElementId> pLines = methods.Elements().Select(p => p.Id).ToList();
                #endregion

                #region modeSEL
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.DecodedString26());
                string mode = doc[StringTable.DecodedString1()][StringTable.DecodedString27()].InnerText;
                bool sheetMode;
                if (mode == StringTable.DecodedString28())
                    sheetMode = true;
                else
                    sheetMode = false;
                #endregion

                using (Autodesk.Revit.DB.Transaction ts = new Autodesk.Revit.DB.Transaction(uIApplication.ActiveUIDocument.Document))
                {
                    ts.Start(StringTable.DecodedString29());
                    List<ElementId> elementsToHide = new List<ElementId>();

                    if (sheetMode == false)
                    {
                        foreach (View v in views)
                        {
                            elementsToHide = new List<ElementId>();
                            foreach (Autodesk.Revit.DB.ElementId id in pLines)
                            {
                                if (document.GetElement(id).CanBeHidden(v))
                                    elementsToHide.Add(id);
                            }
                            if (elementsToHide.Count > 0)
                            {
                                v.HideElements(elementsToHide);
                            }
                            elementsToHide.Clear();
                        }
                    }
                    else
                    {
                        View av = document.ActiveView;

                        elementsToHide = new List<ElementId>();
                        foreach (Autodesk.Revit.DB.ElementId id in pLines)
                        {
                            if (document.GetElement(id).CanBeHidden(av))
                                elementsToHide.Add(id);
                        }
                        if (elementsToHide.Count > 0)
                        {
                            av.HideElements(elementsToHide);
                        }
                        elementsToHide.Clear();
                    }
                    ts.Commit();
                }

            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            catch (Exception e)
            {
                message = e.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class Command_Disable : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                UIApplication uIApplication = commandData.Application;
                Document document = uIApplication.ActiveUIDocument.Document;

                string applicationName = StringTable.DecodedString30();
                new UsageLogger(applicationName, uIApplication.Application.Username);

                #region Collection
                List<View> views = new List<View>();
                List<ViewSheet> viewsheets = new List<ViewSheet>();
                ViewGatherer.Gather(document, views, viewsheets);

                LineStyleCollector methods = new LineStyleCollector(document);
                List<ElementId> pLines = methods.Elements().Select(p => p.Id).ToList();
                #endregion

                #region modeSEL
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.DecodedString26());
                string mode = doc[StringTable.DecodedString1()][StringTable.DecodedString27()].InnerText;
                bool sheetMode;
                if (mode == StringTable.DecodedString28())
                    sheetMode = true;
                else
                    sheetMode = false;
                #endregion

                using (Autodesk.Revit.DB.Transaction ts = new Autodesk.Revit.DB.Transaction(uIApplication.ActiveUIDocument.Document))
                {
                    ts.Start(StringTable.DecodedString31());
                    List<ElementId> elementsToHide = new List<ElementId>();

                    if (sheetMode == false)
                    {
                        foreach (View v in views)
                        {
                            elementsToHide = new List<ElementId>();
                            foreach (Autodesk.Revit.DB.ElementId id in pLines)
                            {
                                if (document.GetElement(id).CanBeHidden(v))
                                    elementsToHide.Add(id);
                            }
                            if (elementsToHide.Count > 0)
                            {
                                v.UnhideElements(elementsToHide);
                            }
                            elementsToHide.Clear();
                        }
                    }
                    else
                    {
                        View av = document.ActiveView;

                        elementsToHide = new List<ElementId>();
                        foreach (Autodesk.Revit.DB.ElementId id in pLines)
                        {
                            if (document.GetElement(id).CanBeHidden(av))
                                elementsToHide.Add(id);
                        }
                        if (elementsToHide.Count > 0)
                        {
                            av.UnhideElements(elementsToHide);
                        }
                        elementsToHide.Clear();
                    }
                    ts.Commit();
                }

            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            catch (Exception e)
            {
                message = e.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }

    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class Command_Erase : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                UIApplication uIApplication = commandData.Application;
                Document document = uIApplication.ActiveUIDocument.Document;

                string applicationName = StringTable.DecodedString32();
                new UsageLogger(applicationName, uIApplication.Application.Username);

                //Get PlotLines
                LineStyleCollector methods = new LineStyleCollector(document);

                #region modeSEL
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.DecodedString26());
                string mode = doc[StringTable.DecodedString1()][StringTable.DecodedString27()].InnerText;
                bool sheetMode;
                if (mode == StringTable.DecodedString28())
                    sheetMode = true;
                else
                    sheetMode = false;
                string line;
                line = StringTable.DecodedString33();
                line = doc[StringTable.DecodedString1()][StringTable.DecodedString34()].InnerText;
                #endregion

                using (Autodesk.Revit.DB.Transaction ts = new Autodesk.Revit.DB.Transaction(uIApplication.ActiveUIDocument.Document))
                {
                    ts.Start(StringTable.DecodedString35());

                    if (sheetMode == false)
                    {
                        foreach (Element el in methods.Elements())
                        {
                            document.Delete(el.Id);
                        }
                        TaskDialog.Show(StringTable.DecodedString36(), methods.Elements().Count.ToString() + StringTable.DecodedString37());
                    }
                    else
                    {
                        View av = document.ActiveView;
                        FilteredElementCollector collector = new FilteredElementCollector(document, av.Id);
                        collector.OfClass(typeof(CurveElement));
                        int errs = 0;

                        foreach (CurveElement el in collector.ToElements())
                        {
                            ElementId ptId = el.LineStyle.Id;
                            if (document.GetElement(ptId).Name == line)
                            {
                                document.Delete(el.Id);
                                errs++;
                            }
                        }
                        TaskDialog.Show(StringTable.DecodedString36(), errs.ToString() + StringTable.DecodedString37());
                    }

                    ts.Commit();
                }

            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            catch (Exception e)
            {
                message = e.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
