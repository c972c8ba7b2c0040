/*
 * A Revit application hook: startup builds the ribbon through OnCreateRibbon and reports success,
 * while shutdown does nothing but report success.
 */
using Autodesk.Revit.UI;

#region Namespaces

#endregion

namespace WeldaLio
{
    partial class App : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication app)
        {
            OnCreateRibbon(app);
                        
            return Result.Succeeded;
        }


        public Result OnShutdown(UIControlledApplication app)
        {
                        
            return Result.Succeeded;
        }
    }
}
