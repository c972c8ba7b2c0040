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

        public bool IsVisible { get; set; } = true;

        public bool IsEnabled { get; set; } = true;
    }

    public class RibbonButton : RibbonItem { }

    public class RibbonTab
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public bool IsVisible { get; set; } = true;

        public RibbonPanelCollection Panels { get; } = new RibbonPanelCollection();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; } = new RibbonPanelSource();

        public bool IsVisible { get; set; } = true;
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

        public void CreateRibbonTab(string tabName)
        {
            if (Autodesk.Windows.ComponentManager.Ribbon.FindTab(tabName) != null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The tab " + tabName + " already exists.");
            Autodesk.Windows.ComponentManager.Ribbon.Tabs.Add(new Autodesk.Windows.RibbonTab { Id = tabName, Name = tabName, Title = tabName });
        }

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

        public List<RibbonPanel> GetRibbonPanels(string tabName) =>
            (Autodesk.Windows.ComponentManager.Ribbon.FindTab(tabName)?.Panels ?? new Autodesk.Windows.RibbonPanelCollection())
                .Select(p => new RibbonPanel(p)).ToList();
    }

    public class RibbonPanel
    {
        private readonly Autodesk.Windows.RibbonPanel panel;

        internal RibbonPanel(Autodesk.Windows.RibbonPanel panel) { this.panel = panel; }

        public string Name => panel.Source.Name;

        public string Title
        {
            get => panel.Source.Title;
            set => panel.Source.Title = value;
        }

        public RibbonItem AddItem(RibbonItemData itemData) => Add(itemData);

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2) =>
            new List<RibbonItem> { Add(item1), Add(item2) };

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3) =>
            new List<RibbonItem> { Add(item1), Add(item2), Add(item3) };

        public void AddSeparator() { }

        private RibbonItem Add(RibbonItemData data)
        {
            panel.Source.Items.Add(new Autodesk.Windows.RibbonButton { Id = data.Name, Name = data.Name, Text = data.Text, ToolTip = data.ToolTip });
            return data is PushButtonData ? new PushButton(data) : new RibbonItem(data);
        }
    }

    public enum ContextualHelpType { None, Url, ChmFile, ContextId, Help }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }

        public string HelpPath { get; }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }

        public string Name { get; }

        public string Text { get; set; }

        public string ToolTip { get; set; }

        public string LongDescription { get; set; }

        public object ToolTipImage { get; set; }

        public ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp help) { ContextualHelp = help; }
    }

    public class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }

        public object Image { get; set; }

        public object LargeImage { get; set; }
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }

        public string ClassName { get; set; }

        public string AvailabilityClassName { get; set; }
    }

    public class RibbonItem
    {
        internal RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
            ItemText = data.Text;
            ToolTip = data.ToolTip;
        }

        public string Name { get; }

        public string ItemText { get; set; }

        public string ToolTip { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(RibbonItemData data) : base(data) { }

        public object Image { get; set; }

        public object LargeImage { get; set; }
    }
}
