/*
 * Reads the external URL settings XML, finds the button entry whose key matches
 * StringTable.GetOne(), and opens that entry's path through the Windows shell from a Revit
 * command. The file is loaded again on every run, so edits to it take effect without restarting.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using App.Strings;

namespace VelvaLio
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command_URL_1 : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            new Support.UsageLogger(StringTable.GetToolName1(), uiApp.Application.Username);

            //初始化参数
            string filePath = StringTable.GetEmptyText();

            //读取XML文件，得到打开文件列表
            XmlDocument docFileOptions = new XmlDocument();
            docFileOptions.Load(StringTable.GetExternalUrlSettingsPath());
            // The root and buttons elements must exist, because the XmlNode indexer returns null
            // for a missing child and the chained lookup would then throw.
            XmlNodeList FileOptions = docFileOptions[StringTable.GetSettingsRoot()][StringTable.GetButtonsElement()].ChildNodes;

            foreach (XmlNode xnode in FileOptions)
            {
                // The loop does not stop at a match, so when several entries share the key the
                // last one wins. With no match, filePath keeps its initial value.
                if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetOne())) //在所有节点选取包含指定参数的节点
                {
                    //从节点得到文件路径
                    filePath = xnode[StringTable.GetPathElement()].InnerText;
                }
            }

            //按选择的参数打开对应文件
            ProcessStartInfo info = new ProcessStartInfo
            {
                FileName = filePath,
                UseShellExecute = true,
            };
            // UseShellExecute lets the shell open the path with its associated program, so a web
            // address opens in the default browser.
            Process.Start(info);
            return Result.Succeeded;
        }
    }
}
