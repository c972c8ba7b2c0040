// Stand-in for Autodesk Revit's ribbon: AdWindows' Autodesk.Windows (the ribbon's tabs, panels and
// items, read from the session) and RevitAPIUI's UIControlledApplication, ribbon panels and button
// data, which add panels to the Add-Ins tab. Not Autodesk's code.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; internal set; } = new RibbonControl();
    }

    public class RibbonControl
    {
        public RibbonTabCollection Tabs { get; } = new RibbonTabCollection();

        public RibbonTab FindTab(string id) => Tabs.FirstOrDefault(t => t.Id == id);
    }

    public class RibbonItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public object ToolTip { get; set; }
    }

    public class RibbonButton : RibbonItem { }

    public class RibbonTab
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public RibbonPanelCollection Panels { get; } = new RibbonPanelCollection();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; } = new RibbonPanelSource();
    }

    public class RibbonPanelSource
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public string AutomationName { get; set; }

        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
    }

    public class RibbonTabCollection : ObservableCollection<RibbonTab> { }

    public class RibbonPanelCollection : ObservableCollection<RibbonPanel> { }

    public class RibbonItemCollection : ObservableCollection<RibbonItem> { }
}

namespace Autodesk.Revit.UI
{
    public class UIControlledApplication
    {
        internal const string AddInsTab = "Add-Ins";

        internal UIControlledApplication(ControlledApplication controlledApplication)
        {
            ControlledApplication = controlledApplication;
        }

        public ControlledApplication ControlledApplication { get; }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(AddInsTab, panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            var tab = Autodesk.Windows.ComponentManager.Ribbon.FindTab(tabName)
                ?? throw new Autodesk.Revit.Exceptions.ArgumentException("The tab " + tabName + " does not exist.");
            var panel = new Autodesk.Windows.RibbonPanel();
            panel.Source.Id = panel.Source.Name = panel.Source.Title = panel.Source.AutomationName = panelName;
            tab.Panels.Add(panel);
            return new RibbonPanel(panel);
        }
    }

    public class RibbonPanel
    {
        private readonly Autodesk.Windows.RibbonPanel panel;

        internal RibbonPanel(Autodesk.Windows.RibbonPanel panel) { this.panel = panel; }

        public RibbonItem AddItem(RibbonItemData itemData) => Add(itemData);

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3) =>
            new List<RibbonItem> { Add(item1), Add(item2), Add(item3) };

        private RibbonItem Add(RibbonItemData data)
        {
            panel.Source.Items.Add(new Autodesk.Windows.RibbonButton { Id = data.Name, Name = data.Name, Text = data.Text, ToolTip = data.ToolTip });
            return new RibbonItem();
        }
    }

    public enum ContextualHelpType { None, Url, ChmFile, ContextId, Help }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }

        public string Name { get; }

        public string Text { get; set; }

        public string ToolTip { get; set; }

        public void SetContextualHelp(ContextualHelp help) { }
    }

    public class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }

        public object Image { get; set; }

        public object LargeImage { get; set; }
    }

    // The button that runs the command className of assemblyName when clicked.
    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }

        public string ClassName { get; set; }
    }

    public class RibbonItem
    {
        internal RibbonItem() { }
    }
}
